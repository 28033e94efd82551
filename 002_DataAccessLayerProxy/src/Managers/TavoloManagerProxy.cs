using DataAccessLayer.Managers;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class TavoloManagerProxy : ManagerProxy
{
    private readonly string remotePath = "tavolo/";

    public void Add(Tavolo tavolo)
    {
        _ = Client.PutAsJsonAsync(remotePath, tavolo).GetAwaiter().GetResult();
    }

    public void Modify(Tavolo tavolo)
    {
        _ = Client.PostAsJsonAsync(remotePath, tavolo).GetAwaiter().GetResult();
    }

    /// <summary>
    /// The server refuses a table that has unsettled bills: that answer throws InvalidOperationException.
    /// </summary>
    public void Remove(Guid IdTavolo)
    {
        HttpResponseMessage response = Client.DeleteAsync(remotePath + IdTavolo.ToString()).GetAwaiter().GetResult();
        if (!response.IsSuccessStatusCode)
            throw new InvalidOperationException(response.ReasonPhrase);
    }

    /// <summary>
    /// POST because the Id list travels in the body. Returns null on failure.
    /// </summary>
    public List<Tavolo> Get(List<Guid> Ids)
    {
        HttpResponseMessage response = Client.PostAsJsonAsync(remotePath + "filtered", Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Tavolo>>().GetAwaiter().GetResult() : null;
    }

    public List<Tavolo> GetAll(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Tavolo>>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// The user's table with that number; null when there is none or the call fails.
    /// </summary>
    public Tavolo GetByNumero(Guid IdUtente, int NumeroTavolo)
    {
        string path = remotePath + "numero/" + IdUtente.ToString() + "/" + NumeroTavolo.ToString();
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<Tavolo>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// Reads the local store with no network call, ordered by table number.
    /// </summary>
    public List<Tavolo> GetAllLocal()
    {
        return TavoloManager.GetAll().Select(o => new Tavolo(o)).ToList();
    }

    public List<Tavolo> GetAllAttiviLocal()
    {
        return TavoloManager.GetAllAttivi().Select(o => new Tavolo(o)).ToList();
    }
}
