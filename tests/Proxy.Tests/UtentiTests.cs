using System.Reflection;
using DataAccessLayerProxy.Objects;
using static Proxy.Tests.StandIn;

namespace Proxy.Tests;

public class UtentiTests
{
    private static Utente Registra(string password = "segreta")
    {
        // The name is "u" followed by the first 10 hex digits of a new Guid. The email is built
        // from the name, so both are unique.
        string nome = "u" + Guid.NewGuid().ToString("N")[..10];
        var utente = new Utente { Username = nome, Email = nome + "@example.com", DataScadenzaLicenza = DateTime.Now.AddDays(30) };
        Dati.UtenteManager.Add(utente, password);
        return utente;
    }

    [Fact]
    public void RegisteredUserLogsInAndWrongPasswordIsRefused()
    {
        Utente utente = Registra();

        Assert.Equal(utente.Id, Dati.UtenteManager.Login(utente.Username, "segreta").Id);
        // A wrong password makes Login return null rather than throwing.
        Assert.Null(Dati.UtenteManager.Login(utente.Username, "sbagliata"));
    }

    [Fact]
    public void TakenUsernameOrEmailIsNotValid()
    {
        Utente utente = Registra();

        // Validation fails if either the username or the email is already taken, and passes only
        // when both are new.
        Assert.False(Dati.UtenteManager.ValidaUsername(utente.Username, "altra@example.com"));
        Assert.False(Dati.UtenteManager.ValidaUsername("nuovo" + Guid.NewGuid().ToString("N"), utente.Email));
        Assert.True(Dati.UtenteManager.ValidaUsername("nuovo" + Guid.NewGuid().ToString("N"), Guid.NewGuid() + "@example.com"));
    }

    [Fact]
    public void PasswordResetOnlyForAKnownEmail()
    {
        Utente utente = Registra();

        Assert.True(Dati.UtenteManager.ReimpostaPassword(utente.Email));
        // After a reset the old password no longer logs in.
        Assert.Null(Dati.UtenteManager.Login(utente.Username, "segreta"));
        Assert.False(Dati.UtenteManager.ReimpostaPassword(Guid.NewGuid() + "@example.com"));
    }

    [Fact]
    public void PasswordChangeNeedsTheOldPassword()
    {
        Utente utente = Registra();

        Assert.False(Dati.UtenteManager.CambiaPassword(utente.Id, "sbagliata", "nuova1"));
        Assert.True(Dati.UtenteManager.CambiaPassword(utente.Id, "segreta", "nuova1"));
        Assert.NotNull(Dati.UtenteManager.Login(utente.Username, "nuova1"));
    }

    [Fact]
    public void LicenceIsAlwaysExpired()
    {
        Utente utente = Registra();

        // The test expects zero or fewer days, even though the user was registered with an expiry
        // 30 days ahead.
        Assert.True(Dati.UtenteManager.GiorniAllaScadenza(utente.Id) <= 0);
    }

    [Fact]
    public void DeviceRecordedAtLoginIsListedFlaggedAndRemoved()
    {
        Utente utente = Registra();
        // CheckDevice returns a string whose first "|"-separated part is a boolean. It is false
        // before any login and becomes true once Login has recorded this machine.
        Assert.StartsWith("false|", Dati.DeviceManager.CheckDevice(utente.Id));

        Dati.UtenteManager.Login(utente.Username, "segreta");
        Assert.True(bool.Parse(Dati.DeviceManager.CheckDevice(utente.Id).Split("|")[0]));
        Device device = Assert.Single(Dati.DeviceManager.GetAll(utente.Id));
        Assert.Equal(Environment.MachineName, device.DeviceName);

        Dati.DeviceManager.SetSoloOrdini(device.Id, true);
        Assert.True(Assert.Single(Dati.DeviceManager.GetAll(utente.Id)).SoloOrdini);

        Dati.DeviceManager.Remove(device.Id);
        Assert.Empty(Dati.DeviceManager.GetAll(utente.Id));
        Assert.False(bool.Parse(Dati.DeviceManager.CheckDevice(utente.Id).Split("|")[0]));
    }

    [Fact]
    public void NewAccountHasEverySettingTheScreensLookUp()
    {
        Utente utente = Registra();

        // The expected keys are the names of the static non-public string properties on
        // Presentation.Resources.Settings. A new account must have exactly these settings, none
        // with a null value.
        var chiavi = typeof(Presentation.Resources.Settings).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
            .Where(o => o.PropertyType == typeof(string)).Select(o => o.Name).OrderBy(o => o);
        var impostazioni = Dati.ImpostazioneManager.GetAll(utente.Id);

        Assert.Equal(chiavi, impostazioni.Select(o => o.Nome).OrderBy(o => o));
        Assert.All(impostazioni, o => Assert.NotNull(o.Valore));
    }
}
