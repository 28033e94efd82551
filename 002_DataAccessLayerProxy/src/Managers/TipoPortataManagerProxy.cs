/*
 * Handles dish types as drink types are handled: writes and deletes go to the server with their
 * answer discarded, Get and GetAll give null when the call fails, and GetAllLocal wraps each
 * entity of the local DataAccessLayer store in a proxy TipoPortata.
 */
using DataAccessLayer.Managers;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class TipoPortataManagerProxy : ManagerProxy
{
    private readonly string remotePath = "tipoportata/";

    /// <summary>
    /// Add is a PUT and Modify a POST on the same path, so the verb alone tells a new type from a
    /// change.
    /// </summary>
    public void Add(TipoPortata tipoPortata)
    {
        _ = Client.PutAsJsonAsync(remotePath, tipoPortata).GetAwaiter().GetResult();
    }

    public void Modify(TipoPortata tipoPortata)
    {
        _ = Client.PostAsJsonAsync(remotePath, tipoPortata).GetAwaiter().GetResult();
    }

    public void Remove(Guid IdTipoPortata)
    {
        _ = Client.DeleteAsync(remotePath + IdTipoPortata.ToString()).GetAwaiter().GetResult();
    }

    public List<TipoPortata> Get(List<Guid> Ids)
    {
        // The ids go in the body to the filtered path; the answer lists the matching dish types.
        HttpResponseMessage response = Client.PostAsJsonAsync(remotePath + "filtered", Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<TipoPortata>>().GetAwaiter().GetResult() : null;
    }

    public List<TipoPortata> GetAll(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<TipoPortata>>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// Reads the local store with no network call.
    /// </summary>
    public List<TipoPortata> GetAllLocal()
    {
        return TipoPortataManager.GetAll().Select(o => new TipoPortata(o)).ToList();
    }
}
