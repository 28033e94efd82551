/*
 * Entity tying a Conto to a timestamp, a Cameriere name and two printed flags, and owning the
 * ConsegnaBevanda and ConsegnaPortata lists that belong to it.
 */
using DataAccessLayerProxy.Objects.Base;

namespace DataAccessLayerProxy.Objects
{
    public class Comanda : Entity
    {
        /// <summary>
        /// Both lists start empty, so callers can add lines without a null check.
        /// </summary>
        public Comanda()
        {
            ConsegneBevanda = new();
            ConsegnePortata = new();
        }

        public Guid IdUtente { get; set; }

        public Guid IdConto { get; set; }

        public virtual Conto Conto { get; set; }

        public DateTime Data { get; set; }

        public string Cameriere { get; set; }

        public bool ComandeBevandeStampate { get; set; }

        public bool ComandePortateStampate { get; set; }

        public virtual List<ConsegnaBevanda> ConsegneBevanda { get; set; }

        public virtual List<ConsegnaPortata> ConsegnePortata { get; set; }
    }
}
