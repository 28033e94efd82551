/*
 * Handles dishes: writes and deletes go to the server, while the Local methods read the
 * DataAccessLayer store directly and wrap each entity in a proxy Portata. GetAll and
 * GetAllMagazzino sort the server's list in the same way, and they, like Get, give null when the
 * call fails. GetLocal gives null when the local store finds no dish with that id.
 */
using DataAccessLayer.Managers;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class PortataManagerProxy : ManagerProxy
{
    private readonly string remotePath = "portata/";

    /// <summary>
    /// Add is a PUT and Modify a POST on the same path; neither reports a failure, as the answer is
    /// discarded.
    /// </summary>
    public void Add(Portata portata)
    {
        _ = Client.PutAsJsonAsync(remotePath, portata).GetAwaiter().GetResult();
    }
    public void Modify(Portata portata)
    {
        _ = Client.PostAsJsonAsync(remotePath, portata).GetAwaiter().GetResult();
    }

    /// <summary>
    /// The second OrderBy replaces the first as the primary key, so the result is sorted by type
    /// description and then by name within each type. A null TipoPortata throws.
    /// </summary>
    public List<Portata> GetAll(Guid IdUtente)
    {
        string path = remotePath + IdUtente.ToString();
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        if (response.IsSuccessStatusCode)
        {
            List<Portata> portate = new();
            portate.AddRange(response.Content.ReadAsAsync<List<Portata>>().GetAwaiter().GetResult().OrderBy(o => o.Nome).OrderBy(o => o.TipoPortata.Descrizione));
            return portate;
        }
        return null;
    }

    public List<Portata> GetAllLocal(string Nome)
    {
        // Local search by name; each result is wrapped in a proxy Portata, in the order the store
        // gives them.
        List<DataAccessLayer.Objects.Portata> dishes = PortataManager.GetAll(Nome);
        List<Portata> portate = new();
        foreach (DataAccessLayer.Objects.Portata dish in dishes)
            portate.Add(new(dish));
        return portate;
    }

    public Portata GetLocal(Guid Id)
    {
        // The local manager takes the id as text, so the Guid goes in its string form.
        DataAccessLayer.Objects.Portata portata = PortataManager.Get(Id.ToString());
        return portata != null ? new(portata) : null;
    }

    /// <summary>
    /// An empty name lists all active dishes. A null name is not equal to string.Empty, so it goes
    /// to the name search.
    /// </summary>
    public List<Portata> GetAllAttiveLocalByNome(string Nome)
    {
        List<DataAccessLayer.Objects.Portata> dishes;
        if (Nome != string.Empty)
            dishes = PortataManager.GetAllAttiveByNome(Nome);
        else
            dishes = PortataManager.GetAllAttive();
        List<Portata> portate = new();
        foreach (DataAccessLayer.Objects.Portata dish in dishes)
            portate.Add(new(dish));
        return portate;
    }

    public void Remove(Guid IdPortata)
    {
        string path = remotePath + IdPortata.ToString();
        _ = Client.DeleteAsync(path).GetAwaiter().GetResult();
    }

    /// <summary>
    /// The stock list, sorted as GetAll sorts: by type description, then by name within each type,
    /// since the second OrderBy keeps the first order among equal keys; a dish with no type throws
    /// during the sort.
    /// </summary>
    public List<Portata> GetAllMagazzino(Guid IdUtente)
    {
        string path = remotePath + "magazzino/" + IdUtente.ToString();
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        if (response.IsSuccessStatusCode)
        {
            List<Portata> portate = new();
            portate.AddRange(response.Content.ReadAsAsync<List<Portata>>().GetAwaiter().GetResult().OrderBy(o => o.Nome).OrderBy(o => o.TipoPortata.Descrizione));
            return portate;
        }
        return null;
    }
    /// <summary>
    /// The ids travel in the request body to the filtered path, and the answer holds the matching
    /// dishes.
    /// </summary>
    public List<Portata> Get(List<Guid> Ids)
    {
        string path = remotePath + "filtered";
        HttpResponseMessage response = Client.PostAsJsonAsync(path, Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Portata>>().GetAwaiter().GetResult() : null;
    }
}
