/*
 * Drink category entity. The Bevanda collection is the inverse side of Bevanda.TipoBevanda.
 */
namespace DataAccessLayer.Objects
{
    public class TipoBevanda
    {
        /// <summary>
        /// Starting with an empty list lets new categories add drinks without a null check.
        /// </summary>
        public TipoBevanda() => Bevanda = new List<Bevanda>();

        public string? Id { get; set; }
        public string? IdUtente { get; set; }
        public string? Descrizione { get; set; }            
        public string? DataUltimaModifica { get; set; }

        public virtual ICollection<Bevanda> Bevanda { get; set; }
    }
}
