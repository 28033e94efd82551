/*
 * Aggregate statistics: totals for takings, discounts and counts, consumption counts per id, and
 * OxyPlot DataPoint series. Three of the takings totals are not stored; each is summed from the Y
 * values of its series on every read.
 */
using OxyPlot;

namespace DataAccessLayerProxy.Objects
{
    public class Statistica
    {
        public decimal Incassi { get; set; }

        public decimal Sconti { get; set; }

        public int NumeroContiSaldati { get; set; }

        public int NumeroCoperti { get; set; }

        public int NumeroComande { get; set; }

        public Dictionary<Guid, int> PortateConsumate { get; set; }

        public Dictionary<Guid, int> BevandeConsumate { get; set; }

        public List<DataPoint> PuntiStatisticheCoperti { get; set; }

        public List<DataPoint> PuntiIncassiMensili { get; set; }

        public List<DataPoint> PuntiTavoli { get; set; }

        public List<DataPoint> PuntiAsporto { get; set; }

        public List<DataPoint> PuntiBanco { get; set; }

        /// <summary>
        /// Sums the double Y values and converts the result to decimal, so points with Y 10.5 and
        /// 4.5 give 15. An unset list makes Sum throw ArgumentNullException.
        /// </summary>
        public decimal IncassiAsporto => Convert.ToDecimal(PuntiAsporto.Sum(o => o.Y));

        public decimal IncassiTavoli => Convert.ToDecimal(PuntiTavoli.Sum(o => o.Y));

        public decimal IncassiBanco => Convert.ToDecimal(PuntiBanco.Sum(o => o.Y));
    }
}
