using System.Globalization;
using DataAccessLayer;
using DataAccessLayer.Managers;
using DataAccessLayer.Objects;
using DataAccessLayer.Utilities;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataAccessLayer.Tests;

/// <summary>
/// ModelContainer always opens db.db in the working directory: the tests move into a temporary
/// directory of their own and make the schema anew before each test.
/// </summary>
public abstract class LocalStoreTest
{
    /// <summary>
    /// Runs once, before the first test of either derived class. Each test run gets a new directory
    /// named by a Guid, so a db.db left by an earlier run is never opened. The working directory
    /// belongs to the whole process, which is one reason test parallelization is turned off for the
    /// assembly.
    /// </summary>
    static LocalStoreTest()
    {
        string dir = Path.Combine(Path.GetTempPath(), "dal-tests-" + Guid.NewGuid());
        Directory.CreateDirectory(dir);
        Directory.SetCurrentDirectory(dir);
    }

    /// <summary>
    /// xUnit creates a new instance for each test, so this runs before every test. Deleting and
    /// then creating the schema means no test sees rows another test left behind. The using block
    /// disposes this context before the managers open their own.
    /// </summary>
    protected LocalStoreTest()
    {
        using var db = new ModelContainer();
        db.Database.EnsureDeleted();
        db.Database.EnsureCreated();
    }

    /// <summary>
    /// Uses the string form DateUtility stores, always 2024-01-giorno at 09:30:00. For example,
    /// Data(3) gives "2024-01-03 09:30:00", which GetUpdatable is expected to turn back into that
    /// DateTime.
    /// </summary>
    protected static string Data(int giorno) => DateUtility.GetString(new DateTime(2024, 1, giorno, 9, 30, 0));

    /// <summary>
    /// Every call gets a new Id and IdUtente, so rows built in one test never clash. Leaving attivo
    /// at 1 makes the drink active; passing 0 makes it inactive.
    /// </summary>
    protected static Bevanda NuovaBevanda(string nome, long attivo = 1, string? idTipo = null) => new()
    {
        Id = Guid.NewGuid().ToString(), IdUtente = Guid.NewGuid().ToString(), Nome = nome, Costo = 2.5,
        Attivo = attivo, IdTipoBevanda = idTipo, DataUltimaModifica = Data(1)
    };

    protected static Tavolo NuovoTavolo(int numero, long attivo = 1) => new()
    {
        Id = Guid.NewGuid().ToString(), IdUtente = Guid.NewGuid().ToString(), NumeroTavolo = numero,
        Attivo = attivo, DataUltimaModifica = Data(1)
    };
}

/// <summary>
/// Checks that the managers' add, read, update, remove and list calls reach the store and come back
/// from it.
/// </summary>
public class LocalStoreJobsTests : LocalStoreTest
{
    [Fact]
    public void AddUpdateRemoveSingle()
    {
        var tipo = new TipoBevanda { Id = Guid.NewGuid().ToString(), Descrizione = "Vini", DataUltimaModifica = Data(1) };
        TipoBevandaManager.Add(tipo);
        var bevanda = NuovaBevanda("Rosso", idTipo: tipo.Id);
        BevandaManager.Add(bevanda);

        // Get must also load the related TipoBevanda, because the next assertion reads its
        // Descrizione.
        Bevanda letta = BevandaManager.Get(bevanda.Id!);
        Assert.Equal("Rosso", letta.Nome);
        Assert.Equal("Vini", letta.TipoBevanda.Descrizione);

        letta.Nome = "Bianco";
        letta.GiacenzaMagazzino = 7;
        BevandaManager.Update(letta);
        Assert.Equal("Bianco", BevandaManager.Get(bevanda.Id!).Nome);
        Assert.Equal(7, BevandaManager.Get(bevanda.Id!).GiacenzaMagazzino);

        BevandaManager.Remove(bevanda.Id!);
        Assert.Null(BevandaManager.Get(bevanda.Id!));
    }

    [Fact]
    public void AddUpdateRemoveBatch()
    {
        var tavoli = new List<Tavolo> { NuovoTavolo(1), NuovoTavolo(2), NuovoTavolo(3) };
        TavoloManager.Add(tavoli);
        Assert.Equal(3, TavoloManager.GetAll().Count);

        var modificati = TavoloManager.GetAll();
        modificati.ForEach(o => o.Nome = "Sala " + o.NumeroTavolo);
        TavoloManager.Update(modificati);
        Assert.All(TavoloManager.GetAll(), o => Assert.Equal("Sala " + o.NumeroTavolo, o.Nome));

        // Removes the first and third tables by Id, so only table 2 should remain.
        TavoloManager.Remove(new[] { tavoli[0].Id!, tavoli[2].Id! });
        Assert.Equal(2, Assert.Single(TavoloManager.GetAll()).NumeroTavolo);
    }

    [Fact]
    public void NameSearchIgnoresCaseAndEmptyMeansAll()
    {
        IngredienteManager.Add(new[]
        {
            new Ingrediente { Id = Guid.NewGuid().ToString(), Descrizione = "Salame", DataUltimaModifica = Data(1) },
            new Ingrediente { Id = Guid.NewGuid().ToString(), Descrizione = "Funghi", DataUltimaModifica = Data(1) },
        });

        // "SAL" finds "Salame", so the search ignores case. "Funghi" does not contain the text and
        // is left out.
        Assert.Equal("Salame", Assert.Single(IngredienteManager.GetAll("SAL")).Descrizione);
        // An empty search returns every row. The rows come back sorted by description: Funghi
        // before Salame, even though Salame was added first.
        Assert.Equal(new[] { "Funghi", "Salame" }, IngredienteManager.GetAll("").Select(o => o.Descrizione));
    }

    [Fact]
    public void ActiveListsLeaveInactiveOut()
    {
        TavoloManager.Add(new[] { NuovoTavolo(2), NuovoTavolo(1, attivo: 0) });
        BevandaManager.Add(new[] { NuovaBevanda("Acqua"), NuovaBevanda("Aranciata", attivo: 0) });

        // The table that was added with attivo 0 is left out of the active list, and so is the
        // inactive drink.
        Assert.Equal(2, Assert.Single(TavoloManager.GetAllAttivi()).NumeroTavolo);
        Assert.Equal("Acqua", Assert.Single(BevandaManager.GetAllAttive()).Nome);
        // Both drinks contain "a", but the name search on active drinks returns only Acqua.
        // GetAll("a") on the next line returns both, because it does not filter on attivo.
        Assert.Equal("Acqua", Assert.Single(BevandaManager.GetAllAttiveByNome("a")).Nome);
        Assert.Equal(2, BevandaManager.GetAll("a").Count);
    }

    [Fact]
    public void GetUpdatableGivesIdAndDateOfEveryRow()
    {
        var primo = new TipoPortata { Id = Guid.NewGuid().ToString(), Descrizione = "Primi", DataUltimaModifica = Data(3) };
        var secondo = new TipoPortata { Id = Guid.NewGuid().ToString(), Descrizione = "Secondi", DataUltimaModifica = Data(4) };
        TipoPortataManager.Add(new[] { primo, secondo });

        // Each pair holds the Id parsed as a Guid and the stored date string parsed back into a
        // DateTime.
        var coppie = TipoPortataManager.GetUpdatable().ToDictionary(o => o.Id, o => o.DataUltimaModifica);

        Assert.Equal(2, coppie.Count);
        Assert.Equal(new DateTime(2024, 1, 3, 9, 30, 0), coppie[Guid.Parse(primo.Id)]);
        Assert.Equal(new DateTime(2024, 1, 4, 9, 30, 0), coppie[Guid.Parse(secondo.Id)]);
    }
}

/// <summary>
/// Checks the rules the managers and DateUtility keep: date format, sort order, unknown Ids, and
/// which fields Update keeps.
/// </summary>
public class LocalStoreRulesTests : LocalStoreTest
{
    [Fact]
    public void DateUtilityRoundTripsToTheSecond()
    {
        var data = new DateTime(2023, 12, 31, 23, 59, 58);
        // The stored form is "yyyy-MM-dd HH:mm:ss". A string without seconds is refused with
        // FormatException rather than read as zero seconds.
        Assert.Equal("2023-12-31 23:59:58", DateUtility.GetString(data));
        Assert.Equal(data, DateUtility.GetDate(DateUtility.GetString(data)));
        Assert.Throws<FormatException>(() => DateUtility.GetDate("2023-12-31 23:59"));

        // Switches the current culture to one whose time separator is "." and checks that the
        // round trip still gives the same DateTime. The finally block restores the culture so the
        // later tests run under the original one.
        var cultura = CultureInfo.CurrentCulture;
        var puntoOrario = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        puntoOrario.DateTimeFormat.TimeSeparator = ".";
        CultureInfo.CurrentCulture = puntoOrario;
        try { Assert.Equal(data, DateUtility.GetDate(DateUtility.GetString(data))); }
        finally { CultureInfo.CurrentCulture = cultura; }
    }

    [Fact]
    public void ListsSortByTypeThenName()
    {
        var secondi = new TipoPortata { Id = Guid.NewGuid().ToString(), Descrizione = "Secondi", DataUltimaModifica = Data(1) };
        var primi = new TipoPortata { Id = Guid.NewGuid().ToString(), Descrizione = "Primi", DataUltimaModifica = Data(1) };
        // The type Secondi is added before Primi, so an order by insertion would fail the
        // assertions below.
        TipoPortataManager.Add(new[] { secondi, primi });
        foreach (var (nome, tipo) in new[] { ("Zuppa", primi), ("Arrosto", secondi), ("Pasta", primi), ("Lasagna", primi) })
            PortataManager.Add(new Portata { Id = Guid.NewGuid().ToString(), Nome = nome, Attivo = 1, IdTipoPortata = tipo.Id, DataUltimaModifica = Data(1) });
        var vini = new TipoBevanda { Id = Guid.NewGuid().ToString(), Descrizione = "Vini", DataUltimaModifica = Data(1) };
        TipoBevandaManager.Add(vini);
        BevandaManager.Add(new[] { NuovaBevanda("Rosso", idTipo: vini.Id), NuovaBevanda("Bianco", idTipo: vini.Id) });

        // Dishes are sorted by type and then by name: Lasagna, Pasta and Zuppa under Primi, then
        // Arrosto under Secondi. Primi comes first although it was added second.
        var ordine = new[] { "Lasagna", "Pasta", "Zuppa", "Arrosto" };
        Assert.Equal(ordine, PortataManager.GetAll("").Select(o => o.Nome));
        // All four names match "a" only because case is ignored: Arrosto starts with a capital A.
        // The order must hold for every list method, filtered or not.
        Assert.Equal(ordine, PortataManager.GetAll("a").Select(o => o.Nome));
        Assert.Equal(ordine, PortataManager.GetAllAttive().Select(o => o.Nome));
        Assert.Equal(ordine, PortataManager.GetAllAttiveByNome("a").Select(o => o.Nome));
        // Bianco comes before Rosso by name, although Rosso was added first.
        Assert.Equal(new[] { "Bianco", "Rosso" }, BevandaManager.GetAll("").Select(o => o.Nome));
        Assert.Equal(new[] { "Bianco", "Rosso" }, BevandaManager.GetAll("o").Select(o => o.Nome));
        Assert.Equal(new[] { "Bianco", "Rosso" }, BevandaManager.GetAllAttive().Select(o => o.Nome));
        Assert.Equal(new[] { "Bianco", "Rosso" }, BevandaManager.GetAllAttiveByNome("o").Select(o => o.Nome));
    }

    [Fact]
    public void UnknownIdOnUpdateOrRemoveIsIgnored()
    {
        var tavolo = NuovoTavolo(5);
        TavoloManager.Add(tavolo);

        // NuovoTavolo(9) carries a new Id that is not in the store. Updating it must neither add a
        // row nor throw, and removing unknown Ids, one at a time or in a batch, changes nothing.
        TavoloManager.Update(NuovoTavolo(9));
        TavoloManager.Remove(Guid.NewGuid().ToString());
        TavoloManager.Remove(new[] { Guid.NewGuid().ToString() });

        Assert.Equal(5, Assert.Single(TavoloManager.GetAll()).NumeroTavolo);
    }

    [Fact]
    public void UpdateKeepsIdAndIdUtente()
    {
        var portata = new Portata { Id = Guid.NewGuid().ToString(), IdUtente = "utente", Nome = "Pasta", DataUltimaModifica = Data(1) };
        PortataManager.Add(portata);

        // The update sends a different IdUtente. The stored row must keep "utente" while taking
        // the new Nome and DataUltimaModifica.
        PortataManager.Update(new Portata { Id = portata.Id, IdUtente = "altro", Nome = "Pizza", DataUltimaModifica = Data(2) });

        Portata letta = PortataManager.Get(portata.Id!);
        Assert.Equal("Pizza", letta.Nome);
        Assert.Equal("utente", letta.IdUtente);
        Assert.Equal(Data(2), letta.DataUltimaModifica);
    }
}
