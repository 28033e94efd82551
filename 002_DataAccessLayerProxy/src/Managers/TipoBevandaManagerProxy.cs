/*
 * Handles drink types: Add, Modify and Remove send to the server and discard its answer, Get and
 * GetAll read from it and give null when the call fails, and GetAllLocal reads the DataAccessLayer
 * store with no call. Add is a PUT and Modify a POST on the same path, so the verb alone tells a
 * new type from a change.
 */
using DataAccessLayer.Managers;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class TipoBevandaManagerProxy : ManagerProxy
{
    private readonly string remotePath = "tipobevanda/";

    public void Add(TipoBevanda tipoBevanda)
    {
        _ = Client.PutAsJsonAsync(remotePath, tipoBevanda).GetAwaiter().GetResult();
    }

    public void Modify(TipoBevanda tipoBevanda)
    {
        _ = Client.PostAsJsonAsync(remotePath, tipoBevanda).GetAwaiter().GetResult();
    }

    public void Remove(Guid IdTipoBevanda)
    {
        _ = Client.DeleteAsync(remotePath + IdTipoBevanda.ToString()).GetAwaiter().GetResult();
    }

    public List<TipoBevanda> Get(List<Guid> Ids)
    {
        // The ids go in the body to the filtered path; the answer lists the matching drink types.
        HttpResponseMessage response = Client.PostAsJsonAsync(remotePath + "filtered", Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<TipoBevanda>>().GetAwaiter().GetResult() : null;
    }

    public List<TipoBevanda> GetAll(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<TipoBevanda>>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// Reads the local store with no network call.
    /// </summary>
    public List<TipoBevanda> GetAllLocal()
    {
        return TipoBevandaManager.GetAll().Select(o => new TipoBevanda(o)).ToList();
    }
}
