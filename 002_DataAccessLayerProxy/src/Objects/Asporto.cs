/*
 * Plain data entity with a recipient name, a time stored as text, a phone number and an address,
 * tied to a Conto through IdConto.
 */
using DataAccessLayerProxy.Objects.Base;

namespace DataAccessLayerProxy.Objects
{
    public class Asporto : Entity
    {
        public Guid IdUtente { get; set; }

        public string NominativoDestinatario { get; set; }

        public string Ora { get; set; }

        public string Telefono { get; set; }

        public string Indirizzo { get; set; }

        public Guid IdConto { get; set; }

        public virtual Conto Conto { get; set; }
    }
}
