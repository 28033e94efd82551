// Stand-in for the program's server: the catalogue (tables, dish and drink types, dishes, drinks,
// ingredients), the stock, the catalogue sync and the settings.
using DataAccessLayer.Objects;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Objects.Base;
using static Server.Programma;
using Bevanda = DataAccessLayerProxy.Objects.Bevanda;
using Ingrediente = DataAccessLayerProxy.Objects.Ingrediente;
using Portata = DataAccessLayerProxy.Objects.Portata;
using Tavolo = DataAccessLayerProxy.Objects.Tavolo;
using TipoBevanda = DataAccessLayerProxy.Objects.TipoBevanda;
using TipoPortata = DataAccessLayerProxy.Objects.TipoPortata;

namespace Server;

public static class Catalogo
{
    public static void Mappa(WebApplication app, Archivio archivio)
    {
        MappaElenco(app, "tavolo", archivio.Tavoli, o => o.IdUtente, o => o, id => archivio.Conti.Any(o => o.IdTavolo == id && o.DataSaldato == null));
        MappaElenco(app, "tipoportata", archivio.TipiPortata, o => o.IdUtente, o => o);
        MappaElenco(app, "portata", archivio.Portate, o => o.IdUtente, archivio.ConTipo);
        MappaElenco(app, "tipobevanda", archivio.TipiBevanda, o => o.IdUtente, o => o);
        MappaElenco(app, "bevanda", archivio.Bevande, o => o.IdUtente, archivio.ConTipo);
        MappaElenco(app, "ingrediente", archivio.Ingredienti, o => o.IdUtente, o => o);

        app.MapGet("tavolo/numero/{idUtente:guid}/{numero:int}", (Guid idUtente, int numero) =>
            archivio.Tavoli.Find(o => o.IdUtente == idUtente && o.NumeroTavolo == numero) is Tavolo tavolo ? Scrivi(tavolo) : Results.NotFound());

        app.MapGet("portata/magazzino/{idUtente:guid}", (Guid idUtente) =>
            Scrivi(archivio.Portate.Where(o => o.IdUtente == idUtente && o.GestisciInMagazzino).Select(archivio.ConTipo).ToList()));
        app.MapGet("bevanda/magazzino/{idUtente:guid}", (Guid idUtente) =>
            Scrivi(archivio.Bevande.Where(o => o.IdUtente == idUtente && o.GestisciInMagazzino).Select(archivio.ConTipo).ToList()));

        // Load (scarico false) adds the quantity, unload subtracts it; the date moves on so that
        // the sync carries the new stock.
        app.MapGet("operazionemagazzinoportata/{id:guid}/{scarico:bool}/{quantita:int}", (Guid id, bool scarico, int quantita) =>
        {
            Portata portata = archivio.Portate.Find(o => o.Id == id);
            if (portata == null)
                return Results.NotFound();
            portata.GiacenzaMagazzino += scarico ? -quantita : quantita;
            portata.DataUltimaModifica = DataSuccessiva(portata.DataUltimaModifica);
            return Results.Ok();
        });
        app.MapGet("operazionemagazzinobevanda/{id:guid}/{scarico:bool}/{quantita:int}", (Guid id, bool scarico, int quantita) =>
        {
            Bevanda bevanda = archivio.Bevande.Find(o => o.Id == id);
            if (bevanda == null)
                return Results.NotFound();
            bevanda.GiacenzaMagazzino += scarico ? -quantita : quantita;
            bevanda.DataUltimaModifica = DataSuccessiva(bevanda.DataUltimaModifica);
            return Results.Ok();
        });

        app.MapGet("sync/{idUtente:guid}", (Guid idUtente) => Scrivi(new SyncAllObject
        {
            TipiPortata = Coppie(archivio.TipiPortata.Where(o => o.IdUtente == idUtente)),
            Portate = Coppie(archivio.Portate.Where(o => o.IdUtente == idUtente)),
            TipiBevanda = Coppie(archivio.TipiBevanda.Where(o => o.IdUtente == idUtente)),
            Bevande = Coppie(archivio.Bevande.Where(o => o.IdUtente == idUtente)),
            Ingredienti = Coppie(archivio.Ingredienti.Where(o => o.IdUtente == idUtente)),
            Tavoli = Coppie(archivio.Tavoli.Where(o => o.IdUtente == idUtente))
        }));

        app.MapGet("impostazione/{idUtente:guid}", (Guid idUtente) => Scrivi(archivio.Impostazioni.Where(o => o.IdUtente == idUtente).ToList()));
        app.MapPost("impostazione/", async (HttpRequest request) =>
        {
            foreach (Impostazione impostazione in await Leggi<List<Impostazione>>(request))
                Archivio.Salva(archivio.Impostazioni, impostazione);
            return Results.Ok();
        });
    }

    /// <summary>
    /// PUT adds, POST modifies, DELETE removes (Conflict when the item is in use), GET lists a
    /// user's items (inactive ones included) and POST filtered gets them by Id.
    /// </summary>
    private static void MappaElenco<T>(WebApplication app, string nome, List<T> elenco, Func<T, Guid> utente, Func<T, T> completa, Func<Guid, bool> inUso = null) where T : Entity
    {
        async Task<IResult> salva(HttpRequest request)
        {
            Archivio.Salva(elenco, await Leggi<T>(request));
            return Results.Ok();
        }
        app.MapPut(nome + "/", salva);
        app.MapPost(nome + "/", salva);
        app.MapDelete(nome + "/{id:guid}", (Guid id) =>
        {
            if (inUso?.Invoke(id) == true)
                return Results.Conflict();
            elenco.RemoveAll(o => o.Id == id);
            return Results.Ok();
        });
        app.MapGet(nome + "/{idUtente:guid}", (Guid idUtente) => Scrivi(elenco.Where(o => utente(o) == idUtente).Select(completa).ToList()));
        app.MapPost(nome + "/filtered", async (HttpRequest request) =>
        {
            List<Guid> ids = await Leggi<List<Guid>>(request);
            return Scrivi(elenco.Where(o => ids.Contains(o.Id)).Select(completa).ToList());
        });
    }

    /// <summary>
    /// The dates go out exactly as they were sent, so the client compares them with its own.
    /// </summary>
    private static List<UpdatableObject> Coppie(IEnumerable<Entity> elenco) => elenco.Select(o => new UpdatableObject(o.Id, o.DataUltimaModifica)).ToList();

    /// <summary>
    /// Now to the second, and always at least a second after the previous date, so that the
    /// client, which compares whole seconds, sees the change.
    /// </summary>
    private static DateTime DataSuccessiva(DateTime precedente)
    {
        DateTime adesso = DateTime.Now;
        adesso = adesso.AddTicks(-(adesso.Ticks % TimeSpan.TicksPerSecond));
        return adesso > precedente ? adesso : precedente.AddSeconds(1);
    }
}
