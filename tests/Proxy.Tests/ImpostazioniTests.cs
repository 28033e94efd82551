/*
 * Tests that the cover/service and delivery settings survive a trip through their string form. One
 * test checks that the server's seeded defaults come back unchanged; the other writes under one
 * culture and reads under another.
 */
using System.Globalization;
using Presentation.Objects;

namespace Proxy.Tests;

/// <summary>
/// The program's two compound settings, read and written in the form the stand-in seeds.
/// </summary>
public class ImpostazioniTests
{
    [Fact]
    public void SeededCompoundSettingsParseAndWriteBackTheSame()
    {
        string coperto = Server.Utenti.ImpostazioniIniziali["CopertoServizio"];
        string consegne = Server.Utenti.ImpostazioniIniziali["ServizioConsegne"];

        // Parsing a seeded string and writing it back must give exactly the same string.
        Assert.Equal(coperto, new CopertoServizioSetting(coperto).ToString());
        Assert.Equal(consegne, new ServizioConsegneSetting(consegne).ToString());
    }

    [Fact]
    public void CompoundSettingsRoundTripWhateverTheCulture()
    {
        CultureInfo cultura = CultureInfo.CurrentCulture;
        // Italian uses a comma as the decimal separator. Reading under the invariant culture,
        // which uses a point, therefore checks that 2.5 is written in a form that does not depend
        // on the culture.
        CultureInfo.CurrentCulture = new CultureInfo("it-IT");
        try
        {
            var coperto = new CopertoServizioSetting { CopertoAttivo = true, CostoCoperto = 2.5m, ServizioAttivo = true, PercentualeServizio = 15 };
            var consegne = new ServizioConsegneSetting { Attivo = true, OraInizioPrenotazioni = "18:30", OraFinePrenotazioni = "23:15", Sabato = true, NumOrdinazioniTicket = 25, NumMesiTicket = 3 };
            string copertoScritto = coperto.ToString(), consegneScritte = consegne.ToString();

            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var copertoLetto = new CopertoServizioSetting(copertoScritto);
            var consegneLette = new ServizioConsegneSetting(consegneScritte);

            Assert.Equal((true, 2.5m, true, 15), (copertoLetto.CopertoAttivo, copertoLetto.CostoCoperto, copertoLetto.ServizioAttivo, copertoLetto.PercentualeServizio));
            // Domenica was never set, so it reads back as false.
            Assert.Equal(("18:30", "23:15", true, false, 25, 3), (consegneLette.OraInizioPrenotazioni, consegneLette.OraFinePrenotazioni, consegneLette.Sabato, consegneLette.Domenica, consegneLette.NumOrdinazioniTicket, consegneLette.NumMesiTicket));
        }
        finally
        {
            CultureInfo.CurrentCulture = cultura;
        }
    }
}
