/*
 * Sends covers to the server through the shared client: Add puts one and discards the answer,
 * while Remove reports the answer's status as a bool.
 */
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class CopertoManagerProxy : ManagerProxy
{
    private readonly string remotePath = "coperto/";

    public void Add(Coperto coperto)
    {
        // A failed add is not reported to the caller.
        _ = Client.PutAsJsonAsync(remotePath, coperto).GetAwaiter().GetResult();
    }

    /// <summary>
    /// True when the cover was found and removed.
    /// </summary>
    public bool Remove(Guid IdCoperto)
    {
        return Client.DeleteAsync(remotePath + IdCoperto.ToString()).GetAwaiter().GetResult().IsSuccessStatusCode;
    }
}
