// Stand-in for the program's server: the orders as the kitchen and the bar see them, printed
// flags, dispatch and the removal of a row.
using DataAccessLayerProxy.Objects;
using static Server.Programma;

namespace Server;

public static class Comande
{
    public static void Mappa(WebApplication app, Archivio archivio)
    {
        Func<Comanda, bool> portate = o => o.ConsegnePortata.Count != 0;
        Func<Comanda, bool> bevande = o => o.ConsegneBevanda.Count != 0;
        Func<Comanda, bool> tutte = o => true;
        MappaAttesa(app, archivio, "contoaperto", tutte);
        MappaAttesa(app, archivio, "contoapertoportate", portate);
        MappaAttesa(app, archivio, "contoapertobevande", bevande);

        // 1 dishes printed, 2 drinks printed, 3 both; a flag once set stays set.
        app.MapGet("comanda/stampata/{id:guid}/{stampata:int}", (Guid id, int stampata) =>
        {
            foreach (Comanda comanda in TutteLeComande(archivio).Where(o => o.Id == id))
            {
                comanda.ComandePortateStampate |= stampata is 1 or 3;
                comanda.ComandeBevandeStampate |= stampata is 2 or 3;
            }
            return Results.Ok();
        });

        // The order's undelivered rows of that kind are delivered on that date.
        app.MapGet("comanda/evadiportate/{id:guid}/{data}", (Guid id, string data) =>
        {
            foreach (ConsegnaPortata riga in TutteLeComande(archivio).Where(o => o.Id == id).SelectMany(o => o.ConsegnePortata).Where(o => o.DataConsegna == null))
                riga.DataConsegna = Conti.Data(data);
            return Results.Ok();
        });
        app.MapGet("comanda/evadibevande/{id:guid}/{data}", (Guid id, string data) =>
        {
            foreach (ConsegnaBevanda riga in TutteLeComande(archivio).Where(o => o.Id == id).SelectMany(o => o.ConsegneBevanda).Where(o => o.DataConsegna == null))
                riga.DataConsegna = Conti.Data(data);
            return Results.Ok();
        });

        app.MapGet("consegnaportata/{id:guid}/{data}", (Guid id, string data) =>
        {
            foreach (ConsegnaPortata riga in TutteLeComande(archivio).SelectMany(o => o.ConsegnePortata).Where(o => o.Id == id))
                riga.DataConsegna = Conti.Data(data);
            return Results.Ok();
        });
        app.MapGet("consegnabevanda/{id:guid}/{data}", (Guid id, string data) =>
        {
            foreach (ConsegnaBevanda riga in TutteLeComande(archivio).SelectMany(o => o.ConsegneBevanda).Where(o => o.Id == id))
                riga.DataConsegna = Conti.Data(data);
            return Results.Ok();
        });
        app.MapDelete("consegnaportata/{id:guid}", (Guid id) =>
        {
            TutteLeComande(archivio).ToList().ForEach(o => o.ConsegnePortata.RemoveAll(r => r.Id == id));
            return Results.Ok();
        });
        app.MapDelete("consegnabevanda/{id:guid}", (Guid id) =>
        {
            TutteLeComande(archivio).ToList().ForEach(o => o.ConsegneBevanda.RemoveAll(r => r.Id == id));
            return Results.Ok();
        });
    }

    private static IEnumerable<Comanda> TutteLeComande(Archivio archivio) => archivio.Conti.SelectMany(o => o.Comande);

    /// <summary>
    /// A station sends the Ids of the orders it holds. It gets the orders of open bills that it
    /// does not hold, each with its bill, and, as bare Ids, the held orders that have left (bill
    /// settled, order gone), which it drops. The …tavoliasporti form adds the open tables and
    /// takeaways.
    /// </summary>
    private static void MappaAttesa(WebApplication app, Archivio archivio, string nome, Func<Comanda, bool> filtro)
    {
        List<Comanda> attesa(Guid idUtente, List<Guid> ids)
        {
            var aperte = Conti.Aperti(archivio, idUtente).SelectMany(conto => conto.Comande.Where(filtro).Select(comanda => (conto, comanda))).ToList();
            var nuove = aperte.Where(o => !ids.Contains(o.comanda.Id)).OrderBy(o => o.comanda.Data).Select(o => ConConto(archivio, o.comanda, o.conto));
            var uscite = ids.Where(id => !aperte.Any(o => o.comanda.Id == id)).Select(id => new Comanda { Id = id });
            return nuove.Concat(uscite).ToList();
        }
        app.MapPost("comanda/" + nome + "/{idUtente:guid}", async (Guid idUtente, HttpRequest request) =>
            Scrivi(attesa(idUtente, await Leggi<List<Guid>>(request))));
        app.MapPost("comanda/" + nome + "tavoliasporti/{idUtente:guid}", async (Guid idUtente, HttpRequest request) =>
            Scrivi(new ComandeTavoliAsporti { Comande = attesa(idUtente, await Leggi<List<Guid>>(request)), TavoliAsporti = Conti.TavoliAsporti(archivio, idUtente) }));
    }

    private static Comanda ConConto(Archivio archivio, Comanda comanda, Conto conto) => new()
    {
        Id = comanda.Id,
        IdUtente = comanda.IdUtente,
        IdConto = comanda.IdConto,
        Data = comanda.Data,
        Cameriere = comanda.Cameriere,
        ComandeBevandeStampate = comanda.ComandeBevandeStampate,
        ComandePortateStampate = comanda.ComandePortateStampate,
        DataUltimaModifica = comanda.DataUltimaModifica,
        ConsegneBevanda = comanda.ConsegneBevanda,
        ConsegnePortata = comanda.ConsegnePortata,
        Conto = Conti.Vista(archivio, conto, false)
    };
}
