using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class OperazioneMagazzinoPortataManagerProxy : ManagerProxy
{
    private readonly string remotePath = "operazionemagazzinoportata/";

    /// <summary>
    /// Loads (scarico false) or unloads (scarico true) the quantity into the stock of the item.
    /// </summary>
    public void EffettuaCaricoScarico(Guid IdPortata, bool scarico, int quantita)
    {
        string path = remotePath + IdPortata.ToString() + "/" + scarico.ToString() + "/" + quantita.ToString();
        _ = Client.GetAsync(path).GetAwaiter().GetResult();
    }
}
