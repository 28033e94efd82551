/*
 * Dish category entity. The Portata collection is the inverse side of Portata.TipoPortata.
 */
namespace DataAccessLayer.Objects
{
    public class TipoPortata
    {
        /// <summary>
        /// Starting with an empty list lets new dishes be added without a null check.
        /// </summary>
        public TipoPortata() => Portata = new List<Portata>();

        public string? Id { get; set; }
        public string? IdUtente { get; set; }
        public string? Descrizione { get; set; }
        public string? DataUltimaModifica { get; set; }

        public virtual ICollection<Portata> Portata { get; set; }
    }
}
