// Stand-in for the program's server: accounts (a plain stand-in of the sign-in service), the
// licence, which it always refuses, the devices, and the settings a new account starts with.
using System.Globalization;
using DataAccessLayerProxy.Objects;
using static Server.Programma;

namespace Server;

public static class Utenti
{
    /// <summary>
    /// The two compound settings are fields joined by ';', numbers in the invariant culture:
    /// CopertoServizio: cover on/off; cover cost; service on/off; service percent,
    ///   e.g. "True;1.50;False;10".
    /// ServizioConsegne: on/off; booking start "HH:mm"; booking end "HH:mm"; Monday … Sunday
    ///   on/off (seven fields); orders per ticket; months per ticket,
    ///   e.g. "True;19:00;22:00;False;True;True;True;True;True;True;10;6".
    /// </summary>
    public static readonly Dictionary<string, string> ImpostazioniIniziali = new()
    {
        ["AbilitaSuoniComandeBevande"] = "True",
        ["AbilitaSuoniComandePortate"] = "True",
        ["AlertEmailMagazzino"] = "False",
        ["CopertoServizio"] = string.Join(";", false, 0m.ToString("0.00", CultureInfo.InvariantCulture), false, 0),
        ["DataUltimaNotificaEmail"] = "01/01/2024 00:00:00",
        ["DimensioniCaratteriStampa"] = "12",
        ["EmailAlertMagazzino"] = "",
        ["IndirizzoAttivita"] = "",
        ["NomeAttivita"] = "",
        ["ScalaCostoIngrediente"] = "False",
        ["ServizioConsegne"] = string.Join(";", false, "19:00", "22:00", true, true, true, true, true, true, true, 10, 1),
        ["StampaBevandeSuCucina"] = "False",
        ["StampaComandeBevande"] = "True",
        ["StampaComandePortate"] = "True",
        ["StampaPortateSuBevande"] = "False",
        ["TastieraSuSchermo"] = "True",
        ["TelefonoAttivita"] = "",
        ["VisualizzaNomiTavoli"] = "True"
    };

    public static void Mappa(WebApplication app, Archivio archivio)
    {
        app.MapPut("utente/", async (HttpRequest request) =>
        {
            Utente utente = await Leggi<Utente>(request);
            Archivio.Salva(archivio.Utenti, utente);
            foreach (var impostazione in ImpostazioniIniziali)
                archivio.Impostazioni.Add(new Impostazione { IdUtente = utente.Id, Nome = impostazione.Key, Valore = impostazione.Value, DataUltimaModifica = DateTime.Now });
            return Results.Ok();
        });

        // A log-in records the calling machine as one of the user's devices.
        app.MapPost("utente/login", async (HttpRequest request) =>
        {
            Utente credenziali = await Leggi<Utente>(request);
            Utente utente = archivio.Utenti.Find(o => o.Username == credenziali.Username && o.Password == credenziali.Password);
            if (utente == null)
                return Results.Unauthorized();
            Device device = Dispositivo(archivio, utente.Id, request);
            if (device == null)
            {
                device = new Device { DeviceName = request.Headers["DeviceName"], DeviceType = request.Headers["DeviceType"] };
                archivio.Dispositivi.Add((utente.Id, device));
            }
            device.UltimoAccesso = DateTime.Now;
            return Scrivi(new Utente { Id = utente.Id, IdUtente = utente.IdUtente, Username = utente.Username, Email = utente.Email, IsValidated = utente.IsValidated, IsNew = utente.IsNew, DataScadenzaLicenza = utente.DataScadenzaLicenza });
        });

        app.MapPost("utente/validausername", async (HttpRequest request) =>
        {
            Utente utente = await Leggi<Utente>(request);
            return Scrivi(!archivio.Utenti.Any(o => string.Equals(o.Username, utente.Username, StringComparison.OrdinalIgnoreCase)
                                                  || string.Equals(o.Email, utente.Email, StringComparison.OrdinalIgnoreCase)));
        });

        // The new password goes to the console in place of an e-mail.
        app.MapPost("utente/reimpostapassword", async (HttpRequest request) =>
        {
            string email = (await Leggi<Utente>(request)).Email;
            Utente utente = archivio.Utenti.Find(o => string.Equals(o.Email, email, StringComparison.OrdinalIgnoreCase));
            if (utente == null)
                return Scrivi(false);
            utente.Password = Guid.NewGuid().ToString("N")[..8];
            Console.WriteLine($"Password reset for {utente.Email}: {utente.Password}");
            return Scrivi(true);
        });

        app.MapPost("utente/cambiapassword/{idUtente:guid}", async (Guid idUtente, HttpRequest request) =>
        {
            List<string> password = await Leggi<List<string>>(request);
            Utente utente = archivio.Utenti.Find(o => o.Id == idUtente && o.Password == password[0]);
            if (utente != null)
                utente.Password = password[1];
            return Scrivi(utente != null);
        });

        // The licence service is not part of this stand-in: every licence is expired.
        app.MapGet("utente/giorniallascadenza/{idUtente:guid}", (Guid idUtente) => Scrivi(0));

        app.MapGet("device/check/{idUtente:guid}", (Guid idUtente, HttpRequest request) =>
        {
            Device device = Dispositivo(archivio, idUtente, request);
            return Scrivi(device != null ? "true|" + device.Id : "false|");
        });
        app.MapGet("device/{idUtente:guid}", (Guid idUtente) =>
            Scrivi(archivio.Dispositivi.Where(o => o.IdUtente == idUtente).Select(o => o.Device).ToList()));
        app.MapDelete("device/{idDevice:guid}", (Guid idDevice) =>
        {
            archivio.Dispositivi.RemoveAll(o => o.Device.Id == idDevice);
            return Results.Ok();
        });
        app.MapGet("device/soloordini/{idDevice:guid}/{soloOrdini:bool}", (Guid idDevice, bool soloOrdini) =>
        {
            archivio.Dispositivi.FindAll(o => o.Device.Id == idDevice).ForEach(o => o.Device.SoloOrdini = soloOrdini);
            return Results.Ok();
        });
    }

    /// <summary>
    /// The user's recorded device with the name the calling machine sends.
    /// </summary>
    private static Device Dispositivo(Archivio archivio, Guid idUtente, HttpRequest request) =>
        archivio.Dispositivi.Find(o => o.IdUtente == idUtente && o.Device.DeviceName == request.Headers["DeviceName"]).Device;
}
