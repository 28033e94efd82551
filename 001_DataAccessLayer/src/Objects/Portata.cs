/*
 * Entity for a dish row, linked to its TipoPortata category through IdTipoPortata. It carries
 * cost, visibility flags and stock quantity with an alert threshold.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace DataAccessLayer.Objects
{
    public class Portata
    {
        public string? Id { get; set; }
        public string? IdUtente { get; set; }
        public string? Nome {  get; set; }
        public string? Descrizione { get; set; }
        public string? Foto { get; set; }
        public double Costo { get; set; }
        public long Attivo { get; set; }
        public long VisibileACliente { get; set; }
        public long GestisciInMagazzino { get; set; }
        public long GiacenzaMagazzino { get; set; }
        public long SogliaAlertMagazzino { get; set; }
        
        /// <summary>
        /// The attribute names the navigation property below, so EF Core uses this column as that
        /// relation's foreign key.
        /// </summary>
        [ForeignKey("TipoPortata")]
        public string? IdTipoPortata { get; set; }
        /// <summary>
        /// Kept as text. DateUtility converts strings in the yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        public string? DataUltimaModifica {  get; set; }

        public virtual TipoPortata TipoPortata { get; set; } = null!;
    }
}
