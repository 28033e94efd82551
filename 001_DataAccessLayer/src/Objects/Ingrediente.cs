/*
 * Entity for an ingredient row with cost and flags. It has no relation to other entities in this
 * context.
 */
namespace DataAccessLayer.Objects
{
    public class Ingrediente
    {
        public string? Id { get; set; }
        public string? IdUtente { get; set; }
        public string? Descrizione {  get; set; }
        public string? Foto { get; set; }
        public double Costo { get; set; }
        public long Attivo { get; set; }
        public long VisibileACliente {  get; set; }
        public string? DataUltimaModifica {  get; set; }
    }
}
