/*
 * Bundles lists of updatable records grouped by kind: dish types, dishes, drink types, drinks,
 * ingredients and tables.
 */
using DataAccessLayer.Objects;

namespace DataAccessLayerProxy.Objects;

public class SyncAllObject
{
    public List<UpdatableObject> TipiPortata { get; set; }
    public List<UpdatableObject> Portate { get; set; }
    public List<UpdatableObject> TipiBevanda { get; set; }
    public List<UpdatableObject> Bevande { get; set; }
    public List<UpdatableObject> Ingredienti { get; set; }
    public List<UpdatableObject> Tavoli { get; set; }
}
