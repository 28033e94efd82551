using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class SyncManagerProxy : ManagerProxy
{
    private readonly string remotePath = "sync/";

    /// <summary>
    /// The (Id, DataUltimaModifica) pairs of every catalogue item of the user; null on failure.
    /// </summary>
    public SyncAllObject Sync(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<SyncAllObject>().GetAwaiter().GetResult() : null;
    }
}
