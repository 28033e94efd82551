/*
 * Mixes two data sources for beverages. The add, modify, remove and list calls go through the HTTP
 * client under "bevanda/". The Local methods read from BevandaManager and wrap each local record
 * in the proxy Bevanda type. Every HTTP call blocks until it completes.
 */
using DataAccessLayer.Managers;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class BevandaManagerProxy : ManagerProxy
{
    private readonly string remotePath = "bevanda/";

    public void Add(Bevanda bevanda)
    {
        _ = Client.PutAsJsonAsync(remotePath, bevanda).GetAwaiter().GetResult();
    }
    /// <summary>
    /// Modify sends a POST to the same route that Add sends a PUT to, so the server tells the two
    /// apart only by the verb.
    /// </summary>
    public void Modify(Bevanda bevanda)
    {
        _ = Client.PostAsJsonAsync(remotePath, bevanda).GetAwaiter().GetResult();
    }

    public List<Bevanda> GetAll(Guid IdUtente)
    {
        string path = remotePath + IdUtente.ToString();
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        if (response.IsSuccessStatusCode)
        {
            List<Bevanda> bevande = new();
            // OrderBy is stable and the second call becomes the primary key. The list ends up
            // grouped by type description, with names sorted inside each group. For example, types
            // Vino and Birra come out with all the Birra items first, alphabetical by Nome.
            bevande.AddRange(response.Content.ReadAsAsync<List<Bevanda>>().GetAwaiter().GetResult().OrderBy(o => o.Nome).OrderBy(o => o.TipoBevanda.Descrizione));
            return bevande;
        }
        return null;
    }

    public List<Bevanda> GetAllLocal(string Nome)
    {
        List<DataAccessLayer.Objects.Bevanda> beverages = BevandaManager.GetAll(Nome);
        List<Bevanda> bevande = new();
        foreach (DataAccessLayer.Objects.Bevanda beverage in beverages)
            bevande.Add(new(beverage));
        return bevande;
    }

    public Bevanda GetLocal(Guid Id)
    {
        // The local store is keyed by the string form of the Guid; a missing record yields null
        // instead of a wrapped object.
        DataAccessLayer.Objects.Bevanda bevanda = BevandaManager.Get(Id.ToString());
        return bevanda != null ? new(bevanda) : null;
    }

    public List<Bevanda> GetAllAttiveLocalByNome(string Nome)
    {
        List<DataAccessLayer.Objects.Bevanda> beverages;
        // Only an exactly empty string selects all active beverages; any other value, including
        // null, goes to the name filter.
        if (Nome != string.Empty)
            beverages = BevandaManager.GetAllAttiveByNome(Nome);
        else
            beverages = BevandaManager.GetAllAttive();
        List<Bevanda> bevande = new();
        foreach (DataAccessLayer.Objects.Bevanda beverage in beverages)
            bevande.Add(new(beverage));
        return bevande;
    }

    public void Remove(Guid IdBevanda)
    {
        string path = remotePath + IdBevanda.ToString();
        _ = Client.DeleteAsync(path).GetAwaiter().GetResult();
    }

    public List<Bevanda> GetAllMagazzino(Guid IdUtente)
    {
        string path = remotePath + "magazzino/" + IdUtente.ToString();
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        if (response.IsSuccessStatusCode)
        {
            List<Bevanda> bevande = new();
            bevande.AddRange(response.Content.ReadAsAsync<List<Bevanda>>().GetAwaiter().GetResult().OrderBy(o => o.Nome).OrderBy(o => o.TipoBevanda.Descrizione));
            return bevande;
        }
        return null;
    }
    public List<Bevanda> Get(List<Guid> Ids)
    {
        string path = remotePath + "filtered";
        // The id list travels in a POST body to the "filtered" route, and the reply carries the
        // matching beverages.
        HttpResponseMessage response = Client.PostAsJsonAsync(path, Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Bevanda>>().GetAwaiter().GetResult() : null;
    }
}
