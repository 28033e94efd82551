/*
 * Removes or marks as delivered a drink delivery on the remote "consegnabevanda/" route, blocking
 * on each call and ignoring the response.
 */
using System.Globalization;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class ConsegnaBevandaManagerProxy : ManagerProxy
{
    private readonly string remotePath = "consegnabevanda/";
    public void Remove(Guid IdConsegnaBevanda)
    {
        string path = remotePath + IdConsegnaBevanda.ToString();
        _ = Client.DeleteAsync(path).GetAwaiter().GetResult();
    }

    public void EvadiConsegnaBevanda(Guid IdConsegnaBevanda, DateTime DataEvasione)
    {
        // The delivery time is appended as a dd-MM-yyyy_HH_mm_ss path segment, formatted with the
        // invariant culture so the result is the same on every machine.
        string path = remotePath + IdConsegnaBevanda.ToString() + "/" + string.Format(CultureInfo.InvariantCulture, "{0:dd-MM-yyyy_HH_mm_ss}", DataEvasione);
        _ = Client.GetAsync(path).GetAwaiter().GetResult();
    }
}
