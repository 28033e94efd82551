using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class UtenteManagerProxy : ManagerProxy
{
    private readonly string remotePath = "utente/";

    /// <summary>
    /// The account, whose Id is the user's id, or null when the credentials are refused.
    /// </summary>
    public Utente Login(string username, string password)
    {
        Utente credenziali = new() { Username = username, Password = password };
        HttpResponseMessage response = Client.PostAsJsonAsync(remotePath + "login", credenziali).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<Utente>().GetAwaiter().GetResult() : null;
    }

    public void Add(Utente utente, string password)
    {
        utente.Password = password;
        _ = Client.PutAsJsonAsync(remotePath, utente).GetAwaiter().GetResult();
    }

    /// <summary>
    /// True when neither the username nor the e-mail is taken.
    /// </summary>
    public bool ValidaUsername(string username, string email)
    {
        Utente utente = new() { Username = username, Email = email };
        HttpResponseMessage response = Client.PostAsJsonAsync(remotePath + "validausername", utente).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode && response.Content.ReadAsAsync<bool>().GetAwaiter().GetResult();
    }

    /// <summary>
    /// Sends a new password to the account with that e-mail; false when there is none.
    /// </summary>
    public bool ReimpostaPassword(string email)
    {
        Utente utente = new() { Email = email };
        HttpResponseMessage response = Client.PostAsJsonAsync(remotePath + "reimpostapassword", utente).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode && response.Content.ReadAsAsync<bool>().GetAwaiter().GetResult();
    }

    /// <summary>
    /// False when the old password is wrong.
    /// </summary>
    public bool CambiaPassword(Guid IdUtente, string vecchiaPassword, string nuovaPassword)
    {
        string path = remotePath + "cambiapassword/" + IdUtente.ToString();
        HttpResponseMessage response = Client.PostAsJsonAsync(path, new List<string> { vecchiaPassword, nuovaPassword }).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode && response.Content.ReadAsAsync<bool>().GetAwaiter().GetResult();
    }

    /// <summary>
    /// Days left on the licence; zero or less means expired, and so does a failed call.
    /// </summary>
    public int GiorniAllaScadenza(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + "giorniallascadenza/" + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<int>().GetAwaiter().GetResult() : 0;
    }
}
