/*
 * Per-day totals with consumption counts keyed by Guid; StatisticaGiornalieraSerializzabile
 * converts this type to and from a list-based form.
 */
namespace DataAccessLayerProxy.Objects
{
    public class StatisticaGiornaliera
    {
        public decimal Sconti { get; set; }

        public decimal IncassiTavoli { get; set; }

        public decimal IncassiAsporto { get; set; }

        public decimal IncassiBanco { get; set; }

        public int NumeroConti { get; set; }

        public int NumeroCoperti { get; set; }

        public int NumeroComande { get; set; }

        /// <summary>
        /// Maps each id to its counted quantity and stays null unless set.
        /// </summary>
        public Dictionary<Guid, int> PortateConsumate { get; set; }

        public Dictionary<Guid, int> BevandeConsumate { get; set; }
    }
}
