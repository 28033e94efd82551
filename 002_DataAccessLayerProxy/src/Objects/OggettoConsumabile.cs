/*
 * Pairs a Guid with a quantity, so an entry of a Guid-to-count dictionary can be held as a list
 * element.
 */
namespace DataAccessLayerProxy.Objects
{
    public class OggettoConsumabile
    {
        public Guid Id { get; set; }

        public int Quantita { get; set; }

        public OggettoConsumabile() { }

        public OggettoConsumabile(Guid Id, int Quantita)
        {
            this.Id = Id;
            this.Quantita = Quantita;
        }
    }
}
