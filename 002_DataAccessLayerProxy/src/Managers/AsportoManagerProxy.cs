/*
 * Wraps a remote HTTP API under the "asporto/" route prefix and blocks on every request so callers
 * get plain synchronous results. The read methods return null when the response status is not a
 * success, while AddSimple discards the response entirely.
 */
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class AsportoManagerProxy : ManagerProxy
{
    private readonly string remotePath = "asporto/";

    public List<TavoloConConto> Add(Asporto asporto)
    {
        string path = remotePath + "aggiungiasportotavoli";
        HttpResponseMessage response = Client.PutAsJsonAsync(path, asporto).GetAwaiter().GetResult();
        // Unlike AddSimple, this uses its own sub-route and deserializes the reply as a list of
        // per-table totals, returning null on a failed status.
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<TavoloConConto>>().GetAwaiter().GetResult() : null;
    }

    public void AddSimple(Asporto asporto)
    {
        _ = Client.PutAsJsonAsync(remotePath, asporto).GetAwaiter().GetResult();
    }

    public Asporto Get(Guid IdAsporto)
    {
        string path = remotePath + "single/" + IdAsporto.ToString();
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<Asporto>().GetAwaiter().GetResult() : null;
    }

    public List<Asporto> GetAllContoAperto(Guid IdUtente)
    {
        string path = remotePath + "contoaperto/" + IdUtente.ToString();
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Asporto>>().GetAwaiter().GetResult() : null;
    }
}
