/*
 * Entity with a paid flag, linked to a user and to a Conto through IdConto.
 */
using DataAccessLayerProxy.Objects.Base;

namespace DataAccessLayerProxy.Objects
{
    public class Coperto : Entity
    {
        public Guid IdUtente { get; set; }

        public bool Pagato { get; set; }

        public Guid IdConto { get; set; }
    }
}
