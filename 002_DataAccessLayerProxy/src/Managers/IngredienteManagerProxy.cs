/*
 * Keeps ingredients on the server and also reads them from the local store. Add is a PUT and
 * Modify a POST on the same path, and Remove deletes by id. Get posts a list of ids to the
 * filtered path and GetAll fetches by user; both give null when the call fails. GetAllLocal asks
 * the local DataAccessLayer manager instead of the server.
 */
using DataAccessLayer.Managers;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class IngredienteManagerProxy : ManagerProxy
{
    private readonly string remotePath = "ingrediente/";

    public void Add(Ingrediente ingrediente)
    {
        _ = Client.PutAsJsonAsync(remotePath, ingrediente).GetAwaiter().GetResult();
    }

    public void Modify(Ingrediente ingrediente)
    {
        _ = Client.PostAsJsonAsync(remotePath, ingrediente).GetAwaiter().GetResult();
    }

    public void Remove(Guid IdIngrediente)
    {
        _ = Client.DeleteAsync(remotePath + IdIngrediente.ToString()).GetAwaiter().GetResult();
    }

    public List<Ingrediente> Get(List<Guid> Ids)
    {
        HttpResponseMessage response = Client.PostAsJsonAsync(remotePath + "filtered", Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Ingrediente>>().GetAwaiter().GetResult() : null;
    }

    public List<Ingrediente> GetAll(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Ingrediente>>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// Reads the local store with no network call; an empty description lists them all.
    /// </summary>
    public List<Ingrediente> GetAllLocal(string Descrizione)
    {
        // The static manager here is the DataAccessLayer one, not this proxy; each entity it gives
        // is wrapped in a proxy Ingrediente by that type's constructor, in the store's order.
        return IngredienteManager.GetAll(Descrizione).Select(o => new Ingrediente(o)).ToList();
    }
}
