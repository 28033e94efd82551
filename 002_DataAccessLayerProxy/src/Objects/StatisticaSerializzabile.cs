/*
 * Serializable form of Statistica. The constructor flattens chart series into MyPoint lists and
 * turns the consumption dictionaries into lists of OggettoConsumabile. GetStatistica reverses both
 * steps, so a Statistica can be converted, sent and rebuilt with the same totals, points and
 * quantities.
 */
using OxyPlot;

namespace DataAccessLayerProxy.Objects;
public class StatisticaSerializzabile
{
    public decimal Incassi { get; set; }
    public decimal Sconti { get; set; }
    public int NumeroContiSaldati { get; set; }
    public int NumeroCoperti { get; set; }
    public int NumeroComande { get; set; }
    public List<OggettoConsumabile> PortateConsumate { get; set; }
    public List<OggettoConsumabile> BevandeConsumate { get; set; }
    public List<MyPoint> PuntiStatisticheCoperti { get; set; }
    public List<MyPoint> PuntiIncassiMensili { get; set; }

    public List<MyPoint> PuntiTavoli { get; set; }
    public List<MyPoint> PuntiAsporto { get; set; }
    public List<MyPoint> PuntiBanco { get; set; }

    public StatisticaSerializzabile()
    {

    }

    /// <summary>
    /// Each Guid-to-quantity dictionary entry becomes one OggettoConsumabile with the key as id and
    /// the value as quantity. For example, an entry mapping a dish id to 3 becomes an item with
    /// that id and quantity 3.
    /// </summary>
    public StatisticaSerializzabile(Statistica statistica)
    {
        Incassi = statistica.Incassi;
        Sconti = statistica.Sconti;
        NumeroContiSaldati = statistica.NumeroContiSaldati;
        NumeroCoperti = statistica.NumeroCoperti;
        NumeroComande = statistica.NumeroComande;
        PuntiStatisticheCoperti = MyPoint.GetListMyPoint(statistica.PuntiStatisticheCoperti);
        PuntiIncassiMensili = MyPoint.GetListMyPoint(statistica.PuntiIncassiMensili);
        PuntiTavoli = MyPoint.GetListMyPoint(statistica.PuntiTavoli);
        PuntiAsporto = MyPoint.GetListMyPoint(statistica.PuntiAsporto);
        PuntiBanco = MyPoint.GetListMyPoint(statistica.PuntiBanco);

        PortateConsumate = new List<OggettoConsumabile>();
        BevandeConsumate = new List<OggettoConsumabile>();

        foreach (var portata in statistica.PortateConsumate)
        {
            PortateConsumate.Add(new OggettoConsumabile(portata.Key, portata.Value));
        }

        foreach (var bevanda in statistica.BevandeConsumate)
        {
            BevandeConsumate.Add(new OggettoConsumabile(bevanda.Key, bevanda.Value));
        }
    }

    public Statistica GetStatistica()
    {
        // The dictionaries start empty and are filled from the lists below.
        Statistica statistica = new Statistica
        {
            Incassi = Incassi,
            Sconti = Sconti,
            NumeroContiSaldati = NumeroContiSaldati,
            NumeroCoperti = NumeroCoperti,
            NumeroComande = NumeroComande,
            PuntiStatisticheCoperti = MyPoint.GetListDataPoint(PuntiStatisticheCoperti),
            PuntiIncassiMensili = MyPoint.GetListDataPoint(PuntiIncassiMensili),
            PuntiTavoli = MyPoint.GetListDataPoint(PuntiTavoli),
            PuntiAsporto = MyPoint.GetListDataPoint(PuntiAsporto),
            PuntiBanco = MyPoint.GetListDataPoint(PuntiBanco),
            PortateConsumate = new Dictionary<Guid, int>(),
            BevandeConsumate = new Dictionary<Guid, int>()
        };

        foreach (var portata in PortateConsumate)
        {
            // Dictionary.Add throws on a repeated key, so each id must appear at most once in
            // PortateConsumate; the same holds for BevandeConsumate below.
            statistica.PortateConsumate.Add(portata.Id, portata.Quantita);
        }

        foreach (var bevanda in BevandeConsumate)
        {
            statistica.BevandeConsumate.Add(bevanda.Id, bevanda.Quantita);
        }

        return statistica;
    }
}
