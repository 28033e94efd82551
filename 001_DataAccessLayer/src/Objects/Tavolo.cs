/*
 * Entity for a table row: a display name and an integer table number, plus an active flag and
 * modification stamp.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace DataAccessLayer.Objects
{
    public class Tavolo
    {
        public string? Id { get; set; }
        public string? IdUtente { get; set; }
        public string? Nome {  get; set; }
        public int NumeroTavolo {  get; set; }
        public long Attivo {  get; set; }
        public string? DataUltimaModifica {  get; set; }
    }
}
