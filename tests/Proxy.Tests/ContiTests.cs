using System.Globalization;
using DataAccessLayerProxy.Objects;
using Presentation.Objects;
using static Proxy.Tests.StandIn;

namespace Proxy.Tests;

/// <summary>
/// Each test has its own user with one table (number 1), a dish at 8.00 with an extra ingredient
/// at 1.50 and a removable one at 0.50, and a drink at 3.00.
/// </summary>
public class ContiTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets a fresh user and catalogue
    /// from the constructor.
    /// </summary>
    private readonly Guid idUtente;
    private readonly Tavolo tavolo;
    private readonly Portata portata;
    private readonly Bevanda bevanda;
    private readonly Ingrediente extra, rimosso;

    public ContiTests()
    {
        // The username and email are made unique with new Guids, because all tests register users
        // on the same server.
        var utente = new Utente { Username = "c" + Guid.NewGuid().ToString("N"), Email = Guid.NewGuid() + "@example.com" };
        Dati.UtenteManager.Add(utente, "segreta");
        idUtente = utente.Id;
        tavolo = new Tavolo { IdUtente = idUtente, NumeroTavolo = 1, DataUltimaModifica = DateTime.Now };
        // The two ingredients below are not saved. Only the dish-cost test uses them, on an
        // in-memory order row.
        portata = new Portata { IdUtente = idUtente, Nome = "Pizza", Costo = 8 };
        bevanda = new Bevanda { IdUtente = idUtente, Nome = "Birra", Costo = 3 };
        extra = new Ingrediente { IdUtente = idUtente, Descrizione = "Funghi", Costo = 1.5m };
        rimosso = new Ingrediente { IdUtente = idUtente, Descrizione = "Olive", Costo = 0.5m };
        Dati.TavoloManager.Add(tavolo);
        Dati.PortataManager.Add(portata);
        Dati.BevandaManager.Add(bevanda);
    }

    /// <summary>
    /// Builds an unsaved order for the given bill. It holds the requested number of dish rows and
    /// drink rows, each referring to the fixture dish or drink by Id and also carrying the object
    /// itself.
    /// </summary>
    private Comanda Comanda(Guid idConto, int portate, int bevande)
    {
        var comanda = new Comanda { IdUtente = idUtente, IdConto = idConto, Data = DateTime.Now, Cameriere = "Anna" };
        for (int i = 0; i < portate; i++)
            comanda.ConsegnePortata.Add(new ConsegnaPortata { IdUtente = idUtente, IdComanda = comanda.Id, IdPortata = portata.Id, Portata = portata });
        for (int i = 0; i < bevande; i++)
            comanda.ConsegneBevanda.Add(new ConsegnaBevanda { IdUtente = idUtente, IdComanda = comanda.Id, IdBevanda = bevanda.Id, Bevanda = bevanda });
        return comanda;
    }

    /// <summary>
    /// Saves a bill on table 1 with the given number of covers and one order. Example:
    /// ApriTavolo(2, 1, 2) gives a total of 8 + 2×3 = 14 while covers are free.
    /// </summary>
    private Conto ApriTavolo(int coperti, int portate, int bevande)
    {
        var conto = new Conto { IdUtente = idUtente, IdTavolo = tavolo.Id, DataUltimaModifica = DateTime.Now };
        for (int i = 0; i < coperti; i++)
            conto.Coperti.Add(new Coperto { IdUtente = idUtente, IdConto = conto.Id });
        conto.Comande.Add(Comanda(conto.Id, portate, bevande));
        Dati.ContoManager.Add(conto);
        return conto;
    }

    /// <summary>
    /// Returns an unsaved takeaway wrapping a bill that has no table and one order. The caller
    /// chooses whether to save it with Add or AddSimple.
    /// </summary>
    private Asporto NuovoAsporto(string nominativo, int portate, int bevande)
    {
        var conto = new Conto { IdUtente = idUtente, DataUltimaModifica = DateTime.Now };
        conto.Comande.Add(Comanda(conto.Id, portate, bevande));
        return new Asporto { IdUtente = idUtente, NominativoDestinatario = nominativo, IdConto = conto.Id, Conto = conto };
    }

    /// <summary>
    /// The tile for the given table number, or null if that table has no open bill.
    /// </summary>
    private TavoloConConto? Tessera(int numero) => Dati.ContoManager.GetTavoliAsportoConConto(idUtente).SingleOrDefault(o => o.NumeroTavolo == numero);

    [Fact]
    public void TableBillOpenedWithCoversAndOrderShowsOnItsTile()
    {
        var conto = new Conto { IdUtente = idUtente, IdTavolo = tavolo.Id, DataUltimaModifica = DateTime.Now };
        conto.Coperti.Add(new Coperto { IdUtente = idUtente, IdConto = conto.Id });
        conto.Coperti.Add(new Coperto { IdUtente = idUtente, IdConto = conto.Id });
        conto.Comande.Add(Comanda(conto.Id, 1, 1));

        // Adding the bill returns the tiles for the user's open bills, and this user has only this
        // one.
        TavoloConConto tessera = Assert.Single(Dati.ContoManager.Add(conto));

        // Tile total: one dish plus one drink is 8 + 3 = 11. The two covers are counted but cost
        // nothing while the setting is off.
        Assert.Equal((1, 2, 11m), (tessera.NumeroTavolo, tessera.NumeroCoperti, tessera.Totale));
        Conto letto = Dati.ContoManager.GetNonSaldatoByTavolo(idUtente, 1);
        Assert.Equal("1", letto.Numero);
        Assert.Equal(portata.Id, Assert.Single(Assert.Single(letto.Comande).ConsegnePortata).IdPortata);
        Assert.Null(Dati.ContoManager.GetNonSaldatoByTavolo(idUtente, 2));

        // With cover and service on, as the tablet adds them: 11.00 + 10% service + 2 covers at 1.50.
        Impostazione copertoServizio = Dati.ImpostazioneManager.GetAll(idUtente).Single(o => o.Nome == "CopertoServizio");
        // The setting is written in its string form. Worked total: 11 + 10% service (1.10) + 2
        // covers × 1.50 (3.00) = 15.10.
        copertoServizio.Valore = new CopertoServizioSetting { CopertoAttivo = true, CostoCoperto = 1.5m, ServizioAttivo = true, PercentualeServizio = 10 }.ToString();
        Dati.ImpostazioneManager.Modify(new List<Impostazione> { copertoServizio });
        Assert.Equal(15.1m, Tessera(1)!.Totale);
    }

    [Fact]
    public void SecondOrderIsAddedToTheOpenBill()
    {
        ApriTavolo(1, 1, 0);

        // This read leaves out the orders, so the new order added below is the only one sent by
        // Modify.
        Conto conto = Dati.ContoManager.GetNonSaldatoByTavoloNoComande(idUtente, 1);
        Assert.Empty(conto.Comande);
        Dati.CopertoManager.Add(new Coperto { IdUtente = idUtente, IdConto = conto.Id });
        // One cover is added and the original one removed, so the count stays at 1.
        Assert.True(Dati.CopertoManager.Remove(conto.Coperti[0].Id));
        conto.Comande.Add(Comanda(conto.Id, 0, 2));
        var tessere = Dati.ContoManager.Modify(conto);

        // The total is the first order's dish at 8 plus two drinks at 3, which is 14. Modify added
        // an order without replacing the existing one, because two orders are read back.
        Assert.Equal((1, 14m), (tessere.Single().NumeroCoperti, tessere.Single().Totale));
        Assert.Equal(2, Dati.ContoManager.GetNonSaldatoByTavolo(idUtente, 1).Comande.Count);
    }

    [Fact]
    public void KitchenPollGivesANewOrderOnceAndItsIdAgainOnceSettled()
    {
        Conto conto = ApriTavolo(0, 1, 0);
        // The second open bill has only drinks, so the dish poll must not return it. The
        // table-and-takeaway poll does include it, which makes 2 orders.
        ApriAltroSoloBevande();

        Comanda nuova = Assert.Single(Dati.ComandaManager.GetAllContoApertoPortate(idUtente, new List<Guid>()));
        Assert.Equal(1, nuova.Conto.Tavolo.NumeroTavolo);
        // Passing an order's Id as already known keeps it out of the next poll while its bill is
        // open.
        Assert.Empty(Dati.ComandaManager.GetAllContoApertoPortate(idUtente, new List<Guid> { nuova.Id }));
        Assert.Equal(2, Dati.ComandaManager.GetAllContoApertoTavoliAsporti(idUtente, new List<Guid>()).Comande.Count);

        Dati.ContoManager.SaldaConto(conto.Id, 8, DateTime.Now);

        // Once its bill is settled, the known order is returned again by the poll.
        Comanda uscita = Assert.Single(Dati.ComandaManager.GetAllContoApertoPortate(idUtente, new List<Guid> { nuova.Id }));
        Assert.Equal(nuova.Id, uscita.Id);
    }

    private void ApriAltroSoloBevande() => Dati.AsportoManager.AddSimple(NuovoAsporto("Rossi", 0, 1));

    [Fact]
    public void DispatchAWholeOrderAndOneRow()
    {
        Conto conto = ApriTavolo(0, 2, 2);
        Comanda comanda = conto.Comande[0];
        var data = new DateTime(2024, 5, 6, 20, 15, 30);

        CultureInfo cultura = CultureInfo.CurrentCulture;
        // The Thai culture uses the Buddhist calendar by default, so this checks that the dispatch
        // dates sent do not depend on the current culture. The finally block puts the culture back
        // even if a call throws.
        CultureInfo.CurrentCulture = new CultureInfo("th-TH");
        try
        {
            Dati.ComandaManager.EvadiPortate(comanda.Id, data);
            Dati.ConsegnaBevandaManager.EvadiConsegnaBevanda(comanda.ConsegneBevanda[0].Id, data);
        }
        finally
        {
            CultureInfo.CurrentCulture = cultura;
        }
        // The second drink row is deleted, leaving a single drink row to read back.
        Dati.ConsegnaBevandaManager.Remove(comanda.ConsegneBevanda[1].Id);
        comanda.ComandePortateStampate = true;
        // Only the dish-printed flag is set before Stampata, so the drink flag is expected to stay
        // false.
        Dati.ComandaManager.Stampata(comanda);

        Comanda letta = Assert.Single(Dati.ComandaManager.GetAllContoAperto(idUtente, new List<Guid>()));
        Assert.All(letta.ConsegnePortata, o => Assert.Equal(data, o.DataConsegna));
        Assert.Equal(data, Assert.Single(letta.ConsegneBevanda).DataConsegna);
        Assert.True(letta.ComandePortateStampate);
        Assert.False(letta.ComandeBevandeStampate);
    }

    [Fact]
    public void TakeawayIsOpenAndCounterSaleIsNot()
    {
        Asporto asporto = NuovoAsporto("Rossi", 1, 0);
        // Add returns the tiles of all open bills, and the takeaway's tile uses table number -1.
        var tessere = Dati.AsportoManager.Add(asporto);
        // A takeaway named "-banco-" is a counter sale. The checks below expect it to be missing
        // from both open-takeaway lists.
        Dati.AsportoManager.AddSimple(NuovoAsporto("-banco-", 0, 1));

        TavoloConConto tessera = Assert.Single(tessere, o => o.NumeroTavolo == -1);
        // The takeaway tile shows 1 in NumeroCoperti although its bill has no covers, and 8 for
        // its one dish.
        Assert.Equal((1, 8m), (tessera.NumeroCoperti, tessera.Totale));
        Assert.Equal(asporto.Id, Assert.Single(Dati.AsportoManager.GetAllContoAperto(idUtente)).Id);
        Assert.Equal("Rossi", Assert.Single(Dati.ContoManager.GetTavoliConContoAsporti(idUtente).Asporti).NominativoDestinatario);
        Assert.Single(Dati.AsportoManager.Get(asporto.Id).Conto.Comande);
    }

    [Fact]
    public void DiscountPartialAndFullSettlement()
    {
        Conto conto = ApriTavolo(2, 1, 2);

        Dati.ContoManager.ImpostaSconto(conto.Id, 2);
        // Before the discount the total is 8 + 2×3 = 14; the discount of 2 brings it to 12.
        Assert.Equal(12m, Tessera(1)!.Totale);

        Conto letto = Dati.ContoManager.GetNonSaldatoByTavolo(idUtente, 1);
        letto.Comande[0].ConsegneBevanda[0].Pagata = true;
        var data = new DateTime(2024, 5, 6, 21, 0, 0);
        // Partial payment of the drink marked paid and one cover. Trace: 12 − 3 = 9 left on the
        // tile. The paid drink row takes the payment date as its delivery date, and one cover is
        // marked paid.
        Dati.ContoManager.SaldaContoParziale(letto, 1, data);
        letto = Dati.ContoManager.GetNonSaldatoByTavolo(idUtente, 1);
        Assert.Equal(9m, Tessera(1)!.Totale);
        Assert.Equal(data, letto.Comande[0].ConsegneBevanda.Single(o => o.Pagata).DataConsegna);
        Assert.Single(letto.Coperti, o => o.Pagato);

        Dati.ContoManager.ImpostaSconto(conto.Id, null);
        // Settling the last open bill leaves no tables open, and the bill then appears among the
        // settled bills.
        TavoliAsporti aperti = Dati.ContoManager.SaldaConto(conto.Id, 12, DateTime.Now);

        Assert.Empty(aperti.Tavoli);
        Assert.Equal(conto.Id, Assert.Single(Dati.ContoManager.GetTavoliConContoAsportiSaldati(idUtente).Saldati).Id);
    }

    [Fact]
    public void TableWithAnOpenBillIsNotRemoved()
    {
        Conto conto = ApriTavolo(1, 1, 0);

        // Removing a table that has an open bill throws, and the table stays. After the bill is
        // settled, removal works.
        Assert.Throws<InvalidOperationException>(() => Dati.TavoloManager.Remove(tavolo.Id));
        Assert.Single(Dati.TavoloManager.GetAll(idUtente));

        Dati.ContoManager.SaldaConto(conto.Id, 8, DateTime.Now);
        Dati.TavoloManager.Remove(tavolo.Id);
        Assert.Empty(Dati.TavoloManager.GetAll(idUtente));
    }

    [Fact]
    public void RestoredBillIsOpenAgain()
    {
        Conto conto = ApriTavolo(0, 1, 0);
        Dati.ContoManager.SaldaConto(conto.Id, 8, DateTime.Now);

        // Restoring a settled bill puts its tile back with the full total of 8 and takes it off
        // the recently settled list.
        Dati.ContoManager.Ripristina(conto.Id);

        Assert.Equal(8m, Tessera(1)!.Totale);
        Assert.Empty(Dati.ContoManager.GetUltimiSaldati(idUtente));
    }

    [Fact]
    public void StatisticsAddUpWhatWasSettledByChannel()
    {
        var giorno = new DateTime(2023, 2, 10, 13, 0, 0);
        // The local named tavolo here is the bill, not the table field. Trace: 2 dishes and 1
        // drink make 19, minus the discount of 1 gives 18, settled on 10 February. The takeaway's
        // 8 is settled on the 11th, and the counter's 3 on 10 March.
        Conto tavolo = ApriTavolo(3, 2, 1);
        Dati.ContoManager.ImpostaSconto(tavolo.Id, 1);
        Dati.ContoManager.SaldaConto(tavolo.Id, 18, giorno);
        Asporto asporto = NuovoAsporto("Rossi", 1, 0);
        Dati.AsportoManager.AddSimple(asporto);
        Dati.ContoManager.SaldaConto(asporto.IdConto, 8, giorno.AddDays(1));
        Asporto banco = NuovoAsporto("-banco-", 0, 1);
        Dati.AsportoManager.AddSimple(banco);
        Dati.ContoManager.SaldaConto(banco.IdConto, 3, giorno.AddMonths(1));

        StatisticaGiornaliera giornaliera = Dati.ContoManager.GetStatisticheGiornaliere(idUtente, 2023, 2, 10);
        Assert.Equal((18m, 0m, 0m, 1m), (giornaliera.IncassiTavoli, giornaliera.IncassiAsporto, giornaliera.IncassiBanco, giornaliera.Sconti));
        // For that day: one bill, its 3 covers, and its single order.
        Assert.Equal((1, 3, 1), (giornaliera.NumeroConti, giornaliera.NumeroCoperti, giornaliera.NumeroComande));
        Assert.Equal(2, giornaliera.PortateConsumate[portata.Id]);

        Statistica mensile = Dati.ContoManager.GetStatisticheMensili(idUtente, 2023, 2);
        // One point for each day of February 2023, which has 28 days. Indexes start at 0, so index
        // 10 is the 11th (takeaway 8) and index 9 is the 10th (3 covers).
        Assert.Equal(28, mensile.PuntiIncassiMensili.Count);
        Assert.Equal((26m, 18m, 8m, 0m), (mensile.Incassi, mensile.IncassiTavoli, mensile.IncassiAsporto, mensile.IncassiBanco));
        Assert.Equal(8, mensile.PuntiAsporto[10].Y);
        Assert.Equal(3, mensile.PuntiStatisticheCoperti[9].Y);

        Statistica annuale = Dati.ContoManager.GetStatisticheAnnuali(idUtente, 2023);
        Assert.Equal(12, annuale.PuntiBanco.Count);
        // For the year: 18 + 8 + 3 = 29 from 3 settled bills. Month indexes start at 0, so index 2
        // is March. Two drinks were consumed, one at the table and one at the counter.
        Assert.Equal((29m, 3m, 3), (annuale.Incassi, annuale.IncassiBanco, annuale.NumeroContiSaldati));
        Assert.Equal(3, annuale.PuntiBanco[2].Y);
        Assert.Equal(2, annuale.BevandeConsumate[bevanda.Id]);
    }

    [Fact]
    public void DeletedStatisticsAreAllZero()
    {
        Conto conto = ApriTavolo(1, 1, 0);
        Dati.ContoManager.SaldaConto(conto.Id, 8, new DateTime(2022, 7, 1, 12, 0, 0));
        // A second bill is left open, so the deletion can be checked to leave open bills alone.
        ApriTavolo(0, 0, 1);

        Dati.ContoManager.EliminaStatistiche(idUtente);

        Statistica annuale = Dati.ContoManager.GetStatisticheAnnuali(idUtente, 2022);
        Assert.Equal((0m, 0), (annuale.Incassi, annuale.NumeroContiSaldati));
        Assert.Empty(Dati.ContoManager.GetUltimiSaldati(idUtente));
        // After the statistics are deleted the open bill's tile is still there, while the settled
        // figures and the recently settled list are empty.
        Assert.NotNull(Tessera(1));
    }

    [Fact]
    public void DishCostScalesRemovedIngredientsOnlyWhenAsked()
    {
        var riga = new ConsegnaPortata { Portata = portata };
        riga.Ingredienti.Add(extra);
        riga.IngredientiRimossi.Add(rimosso);

        // Trace: 8 + 1.50 extra − 0.50 removed = 9 when true. With false the removed ingredient is
        // not subtracted: 8 + 1.50 = 9.50.
        Assert.Equal(9m, riga.GetCosto(true));
        Assert.Equal(9.5m, riga.GetCosto(false));
    }

    [Fact]
    public void StatisticsSurviveTheirSerialisableForms()
    {
        var punti = new List<OxyPlot.DataPoint> { new(1, 2.5), new(2, 0) };
        var statistica = new Statistica
        {
            Incassi = 2.5m, NumeroCoperti = 4, PortateConsumate = new() { [portata.Id] = 3 }, BevandeConsumate = new(),
            PuntiIncassiMensili = punti, PuntiTavoli = punti, PuntiAsporto = new(), PuntiBanco = new(), PuntiStatisticheCoperti = punti
        };
        var giornaliera = new StatisticaGiornaliera { IncassiBanco = 7, PortateConsumate = new(), BevandeConsumate = new() { [bevanda.Id] = 2 } };

        // Each statistic is round-tripped through its serialisable form and rebuilt with
        // GetStatistica.
        Statistica riletta = new StatisticaSerializzabile(statistica).GetStatistica();
        StatisticaGiornaliera rilettaGiornaliera = new StatisticaGiornalieraSerializzabile(giornaliera).GetStatistica();

        Assert.Equal((2.5m, 4, 3), (riletta.Incassi, riletta.NumeroCoperti, riletta.PortateConsumate[portata.Id]));
        Assert.Equal(punti, riletta.PuntiTavoli);
        // IncassiTavoli is never set on the source, yet it reads back as 2.5. That value equals
        // both Incassi and the sum of the Y values in PuntiTavoli.
        Assert.Equal(2.5m, riletta.IncassiTavoli);
        Assert.Equal((7m, 2), (rilettaGiornaliera.IncassiBanco, rilettaGiornaliera.BevandeConsumate[bevanda.Id]));
    }
}
