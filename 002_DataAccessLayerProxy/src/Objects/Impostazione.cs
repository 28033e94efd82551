/*
 * Name and value pair stored as strings and scoped to a user through IdUtente.
 */
using DataAccessLayerProxy.Objects.Base;

namespace DataAccessLayerProxy.Objects
{
    public class Impostazione : Entity
    {
        public Guid IdUtente { get; set; }

        public string Nome { get; set; }

        public string Valore { get; set; }
    }
}
