using DataAccessLayerProxy.Objects;
using static Proxy.Tests.StandIn;

namespace Proxy.Tests;

public class CatalogoTests
{
    /// <summary>
    /// Fixed last-modified date for every object these tests create. The stock test expects a later
    /// date after a stock move, and the sync test expects this exact date back unchanged.
    /// </summary>
    private static readonly DateTime Data = new(2024, 3, 1, 12, 0, 0);

    /// <summary>
    /// Creates a dish type named "Primi" and one dish of that type costing 8 for the given user,
    /// and saves both. The type is added before the dish.
    /// </summary>
    private static (TipoPortata tipo, Portata portata) NuovaPortata(Guid idUtente, string nome, bool magazzino = false)
    {
        var tipo = new TipoPortata { IdUtente = idUtente, Descrizione = "Primi", DataUltimaModifica = Data };
        // The dish uses tipo.Id before either object has been added, so Ids must already be set
        // when the objects are constructed.
        var portata = new Portata { IdUtente = idUtente, Nome = nome, IdTipoPortata = tipo.Id, Costo = 8, GestisciInMagazzino = magazzino, DataUltimaModifica = Data };
        Dati.TipoPortataManager.Add(tipo);
        Dati.PortataManager.Add(portata);
        return (tipo, portata);
    }

    [Fact]
    public void MenuItemAddedModifiedRemovedShowsInGetAll()
    {
        Guid idUtente = Guid.NewGuid();
        var (tipo, portata) = NuovaPortata(idUtente, "Carbonara");

        portata.Nome = "Amatriciana";
        portata.Attivo = false;
        Dati.PortataManager.Modify(portata);
        // The dish is still returned after being made inactive, and its TipoPortata is filled in,
        // so GetAll brings the type along with the dish.
        Portata letta = Assert.Single(Dati.PortataManager.GetAll(idUtente));
        Assert.Equal("Amatriciana", letta.Nome);
        Assert.False(letta.Attivo);
        Assert.Equal("Primi", letta.TipoPortata.Descrizione);

        Dati.PortataManager.Remove(portata.Id);
        Assert.Empty(Dati.PortataManager.GetAll(idUtente));
        // Removing the dish leaves its type in place.
        Assert.Equal(tipo.Id, Assert.Single(Dati.TipoPortataManager.GetAll(idUtente)).Id);
    }

    [Fact]
    public void GetByIdsGivesOnlyThoseItems()
    {
        Guid idUtente = Guid.NewGuid();
        // Three tables numbered 1, 2 and 3, added one at a time.
        var tavoli = Enumerable.Range(1, 3).Select(n => new Tavolo { IdUtente = idUtente, NumeroTavolo = n, DataUltimaModifica = Data }).ToList();
        tavoli.ForEach(Dati.TavoloManager.Add);

        var letti = Dati.TavoloManager.Get(new List<Guid> { tavoli[0].Id, tavoli[2].Id });

        // Asking for the first and third Ids gives tables 1 and 3. The results are sorted before
        // comparing, so the order Get returns them in does not matter.
        Assert.Equal(new[] { 1, 3 }, letti.Select(o => o.NumeroTavolo).OrderBy(o => o));
        Assert.Equal(tavoli[1].Id, Dati.TavoloManager.GetByNumero(idUtente, 2).Id);
        // A table number that does not exist gives null rather than throwing.
        Assert.Null(Dati.TavoloManager.GetByNumero(idUtente, 9));
    }

    [Fact]
    public void StockLoadAndUnloadMoveStockAndSyncDate()
    {
        Guid idUtente = Guid.NewGuid();
        var tipo = new TipoBevanda { IdUtente = idUtente, Descrizione = "Birre", DataUltimaModifica = Data };
        var bevanda = new Bevanda { IdUtente = idUtente, Nome = "Bionda", IdTipoBevanda = tipo.Id, GestisciInMagazzino = true, GiacenzaMagazzino = 10, DataUltimaModifica = Data };
        Dati.TipoBevandaManager.Add(tipo);
        Dati.BevandaManager.Add(bevanda);

        // Worked trace: stock starts at 10, the call with false adds 5 to make 15, and the call
        // with true removes 8 to leave 7. So true means unload and false means load.
        Dati.OperazioneMagazzinoBevandaManager.EffettuaCaricoScarico(bevanda.Id, false, 5);
        Dati.OperazioneMagazzinoBevandaManager.EffettuaCaricoScarico(bevanda.Id, true, 8);

        Bevanda letta = Assert.Single(Dati.BevandaManager.GetAllMagazzino(idUtente));
        Assert.Equal(7, letta.GiacenzaMagazzino);
        Assert.True(letta.DataUltimaModifica > Data);
        // The date returned by sync matches the date on the stored drink, so a stock move updates
        // the date that sync reports.
        Assert.Equal(letta.DataUltimaModifica, Assert.Single(Dati.SyncManager.Sync(idUtente).Bevande).DataUltimaModifica);
    }

    [Fact]
    public void SyncListsEveryItemOfTheUserAndOnlyTheirs()
    {
        Guid idUtente = Guid.NewGuid();
        var (tipo, portata) = NuovaPortata(idUtente, "Lasagne");
        // The ingredient is inactive, yet sync still lists it below.
        var ingrediente = new Ingrediente { IdUtente = idUtente, Descrizione = "Funghi", Attivo = false, DataUltimaModifica = Data };
        Dati.IngredienteManager.Add(ingrediente);
        Dati.TavoloManager.Add(new Tavolo { IdUtente = idUtente, NumeroTavolo = 1, DataUltimaModifica = Data });
        // A dish and type for a different random user, which this user's sync must not include.
        NuovaPortata(Guid.NewGuid(), "Di un altro");

        SyncAllObject sync = Dati.SyncManager.Sync(idUtente);

        Assert.Equal(tipo.Id, Assert.Single(sync.TipiPortata).Id);
        Assert.Equal(portata.Id, Assert.Single(sync.Portate).Id);
        Assert.Equal(ingrediente.Id, Assert.Single(sync.Ingredienti).Id);
        Assert.Single(sync.Tavoli);
        Assert.Empty(sync.TipiBevanda);
        Assert.Empty(sync.Bevande);
        Assert.Equal(Data, sync.Portate[0].DataUltimaModifica);
    }

    [Fact]
    public void SettingsModifiedAreReadBack()
    {
        Guid idUtente = Guid.NewGuid();
        var impostazione = new Impostazione { IdUtente = idUtente, Nome = "TastieraSuSchermo", Valore = "False" };
        // Modify is the only call used, for the first write and for the change alike. Because this
        // id has no registered account, exactly one setting is read back.
        Dati.ImpostazioneManager.Modify(new List<Impostazione> { impostazione });

        impostazione.Valore = "True";
        Dati.ImpostazioneManager.Modify(new List<Impostazione> { impostazione });

        Assert.Equal("True", Assert.Single(Dati.ImpostazioneManager.GetAll(idUtente)).Valore);
    }

    [Fact]
    public void LocalMethodsReadTheLocalDatabase()
    {
        var tipo = new TipoPortata { IdUtente = Guid.NewGuid(), Descrizione = "Dolci", DataUltimaModifica = Data };
        var portata = new Portata { IdUtente = tipo.IdUtente, Nome = "Tiramisu", IdTipoPortata = tipo.Id, DataUltimaModifica = Data };
        var spenta = new Portata { IdUtente = tipo.IdUtente, Nome = "Panna cotta", IdTipoPortata = tipo.Id, Attivo = false, DataUltimaModifica = Data };
        // These go straight into the local database through the non-proxy managers, after
        // converting each object with GetLocal.
        DataAccessLayer.Managers.TipoPortataManager.Add(tipo.GetLocal());
        DataAccessLayer.Managers.PortataManager.Add(new[] { portata.GetLocal(), spenta.GetLocal() });
        var tavolo = new Tavolo { IdUtente = tipo.IdUtente, NumeroTavolo = 4, Attivo = false, DataUltimaModifica = Data };
        DataAccessLayer.Managers.TavoloManager.Add(tavolo.GetLocal());

        // Contains is used because the local database is shared by every test in the run and may
        // hold other rows.
        Assert.Contains(Dati.TipoPortataManager.GetAllLocal(), o => o.Id == tipo.Id);
        Assert.Equal("Dolci", Dati.PortataManager.GetLocal(portata.Id).TipoPortata.Descrizione);
        Assert.Contains(Dati.PortataManager.GetAllAttiveLocalByNome(""), o => o.Id == portata.Id);
        // Search by name covers active dishes only, so the inactive "Panna cotta" is left out.
        Assert.DoesNotContain(Dati.PortataManager.GetAllAttiveLocalByNome("panna"), o => o.Id == spenta.Id);
        // GetAllLocal also returns inactive dishes, and "PANNA" finds "Panna cotta", so the name
        // match ignores case.
        Assert.Contains(Dati.PortataManager.GetAllLocal("PANNA"), o => o.Id == spenta.Id);
        Assert.Contains(Dati.TavoloManager.GetAllLocal(), o => o.Id == tavolo.Id);
        Assert.DoesNotContain(Dati.TavoloManager.GetAllAttiviLocal(), o => o.Id == tavolo.Id);
    }
}
