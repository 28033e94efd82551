/*
 * Removes or marks as delivered a dish delivery on the remote "consegnaportata/" route, blocking
 * on each call and ignoring the response.
 */
using System.Globalization;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class ConsegnaPortataManagerProxy : ManagerProxy
{
    private readonly string remotePath = "consegnaportata/";
    public void Remove(Guid IdConsegnaPortata)
    {
        string path = remotePath + IdConsegnaPortata.ToString();
        _ = Client.DeleteAsync(path).GetAwaiter().GetResult();
    }

    public void EvadiConsegnaPortata(Guid IdConsegnaPortata, DateTime DataEvasione)
    {
        // Same date encoding as the drink delivery route: invariant culture, with underscores in
        // place of time separators, kept safe for a URL path.
        string path = remotePath + IdConsegnaPortata.ToString() + "/" + string.Format(CultureInfo.InvariantCulture, "{0:dd-MM-yyyy_HH_mm_ss}", DataEvasione);
        _ = Client.GetAsync(path).GetAwaiter().GetResult();
    }
}
