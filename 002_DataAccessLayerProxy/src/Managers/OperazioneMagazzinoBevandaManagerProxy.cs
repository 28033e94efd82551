using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class OperazioneMagazzinoBevandaManagerProxy : ManagerProxy
{
    private readonly string remotePath = "operazionemagazzinobevanda/";

    /// <summary>
    /// Loads (scarico false) or unloads (scarico true) the quantity into the stock of the item.
    /// </summary>
    public void EffettuaCaricoScarico(Guid IdBevanda, bool scarico, int quantita)
    {
        string path = remotePath + IdBevanda.ToString() + "/" + scarico.ToString() + "/" + quantita.ToString();
        _ = Client.GetAsync(path).GetAwaiter().GetResult();
    }
}
