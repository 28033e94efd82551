/*
 * Pairs a TavoliAsporti value with a list of Comanda objects in two public fields, neither
 * initialized here.
 */
namespace DataAccessLayerProxy.Objects
{
    public class ComandeTavoliAsporti
    {
        public TavoliAsporti TavoliAsporti;
        public List<Comanda> Comande;
    }
}
