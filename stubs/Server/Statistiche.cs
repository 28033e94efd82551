// Stand-in for the program's server: the statistics, computed from the bills settled in the day,
// month or year, and their removal.
using DataAccessLayerProxy.Objects;
using OxyPlot;
using static Server.Programma;

namespace Server;

public static class Statistiche
{
    /// <summary>
    /// A settled bill with its channel and the amount it was settled for.
    /// </summary>
    private record Saldato(Conto Conto, string Canale, decimal Importo);

    private const string Tavoli = "Tavoli", Asporto = "Asporto", Banco = "Banco";

    public static void Mappa(WebApplication app, Archivio archivio)
    {
        app.MapGet("conto/statistichegiornaliere/{idUtente:guid}/{anno:int}/{mese:int}/{giorno:int}", (Guid idUtente, int anno, int mese, int giorno) =>
        {
            DateTime data = new(anno, mese, giorno);
            List<Saldato> saldati = Saldati(archivio, idUtente, o => o.Date == data);
            return Scrivi(new StatisticaGiornalieraSerializzabile(new StatisticaGiornaliera
            {
                Sconti = saldati.Sum(o => o.Conto.Sconto ?? 0),
                IncassiTavoli = Incassi(saldati, Tavoli),
                IncassiAsporto = Incassi(saldati, Asporto),
                IncassiBanco = Incassi(saldati, Banco),
                NumeroConti = saldati.Count,
                NumeroCoperti = saldati.Sum(o => o.Conto.Coperti.Count),
                NumeroComande = saldati.Sum(o => o.Conto.Comande.Count),
                PortateConsumate = Consumate(saldati, c => c.ConsegnePortata.Select(o => o.IdPortata)),
                BevandeConsumate = Consumate(saldati, c => c.ConsegneBevanda.Select(o => o.IdBevanda))
            }));
        });

        // One point per day of the month.
        app.MapGet("conto/statistichemensili/{idUtente:guid}/{anno:int}/{mese:int}", (Guid idUtente, int anno, int mese) =>
            Scrivi(new StatisticaSerializzabile(Statistica(
                Saldati(archivio, idUtente, o => o.Year == anno && o.Month == mese),
                DateTime.DaysInMonth(anno, mese), o => o.Day))));

        // One point per month.
        app.MapGet("conto/statisticheannuali/{idUtente:guid}/{anno:int}", (Guid idUtente, int anno) =>
            Scrivi(new StatisticaSerializzabile(Statistica(
                Saldati(archivio, idUtente, o => o.Year == anno), 12, o => o.Month))));

        app.MapDelete("conto/statistiche/{idUtente:guid}", (Guid idUtente) =>
        {
            foreach (Conto conto in archivio.Conti.Where(o => o.IdUtente == idUtente && o.DataSaldato != null).ToList())
            {
                archivio.Conti.Remove(conto);
                archivio.Asporti.RemoveAll(o => o.IdConto == conto.Id);
                archivio.Importi.Remove(conto.Id);
            }
            return Results.Ok();
        });
    }

    /// <summary>
    /// The user's bills settled on a date that passes the filter. The channel: tables, the counter
    /// (takeaways named "-banco-"), or the other takeaways.
    /// </summary>
    private static List<Saldato> Saldati(Archivio archivio, Guid idUtente, Func<DateTime, bool> periodo) =>
        archivio.Conti.Where(o => o.IdUtente == idUtente && o.DataSaldato is DateTime data && periodo(data))
            .Select(o => new Saldato(o,
                o.IdTavolo != null ? Tavoli : Conti.AsportoDelConto(archivio, o)?.NominativoDestinatario == Conti.Banco ? Banco : Asporto,
                archivio.Importi.GetValueOrDefault(o.Id)))
            .ToList();

    private static decimal Incassi(IEnumerable<Saldato> saldati, string canale) => saldati.Where(o => o.Canale == canale).Sum(o => o.Importo);

    private static Dictionary<Guid, int> Consumate(IEnumerable<Saldato> saldati, Func<Comanda, IEnumerable<Guid>> righe) =>
        saldati.SelectMany(o => o.Conto.Comande).SelectMany(righe).GroupBy(o => o).ToDictionary(o => o.Key, o => o.Count());

    /// <summary>
    /// Totals over the period, and in every point list one point per step 1…punti, zeros
    /// included; passo gives the step of a settlement date.
    /// </summary>
    private static Statistica Statistica(List<Saldato> saldati, int punti, Func<DateTime, int> passo)
    {
        List<DataPoint> Punti(Func<IEnumerable<Saldato>, double> valore) =>
            Enumerable.Range(1, punti).Select(x => new DataPoint(x, valore(saldati.Where(o => passo(o.Conto.DataSaldato!.Value) == x)))).ToList();

        return new Statistica
        {
            Incassi = saldati.Sum(o => o.Importo),
            Sconti = saldati.Sum(o => o.Conto.Sconto ?? 0),
            NumeroContiSaldati = saldati.Count,
            NumeroCoperti = saldati.Sum(o => o.Conto.Coperti.Count),
            NumeroComande = saldati.Sum(o => o.Conto.Comande.Count),
            PortateConsumate = Consumate(saldati, c => c.ConsegnePortata.Select(o => o.IdPortata)),
            BevandeConsumate = Consumate(saldati, c => c.ConsegneBevanda.Select(o => o.IdBevanda)),
            PuntiIncassiMensili = Punti(s => (double)s.Sum(o => o.Importo)),
            PuntiTavoli = Punti(s => (double)Incassi(s, Tavoli)),
            PuntiAsporto = Punti(s => (double)Incassi(s, Asporto)),
            PuntiBanco = Punti(s => (double)Incassi(s, Banco)),
            PuntiStatisticheCoperti = Punti(s => s.Sum(o => o.Conto.Coperti.Count))
        };
    }
}
