/*
 * Calls the remote order ("comanda/") endpoints synchronously. It marks an order as printed, runs
 * open-bill queries filtered by a list of ids, and marks drinks or dishes as served at a given
 * time. Each open-bill query POSTs the id list and returns either a list of orders or a combined
 * orders-tables-takeaways object. Failed statuses give null. The print and serve calls ignore the
 * response.
 */
using System.Globalization;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
public class ComandaManagerProxy : ManagerProxy
{
    private readonly string remotePath = "comanda/";

    public void Stampata(Comanda comanda)
    {
        // The two printed flags map to a code: both set gives 3, dishes only gives 1, drinks only
        // gives 2. With neither set the code is -1, and no request is sent.
        int stampata;
        if (comanda.ComandeBevandeStampate && comanda.ComandePortateStampate)
            stampata = 3;
        else if (comanda.ComandePortateStampate)
            stampata = 1;
        else if (comanda.ComandeBevandeStampate)
            stampata = 2;
        else
            stampata = -1;
        if (stampata > 0)
        {
            string path = remotePath + "stampata/" + comanda.Id.ToString() + "/" + stampata.ToString();
            _ = Client.GetAsync(path).GetAwaiter().GetResult();
        }
    }

    #region Richiediconto
    /// <summary>
    /// The six queries in this region differ only in route and result type. Those ending in
    /// TavoliAsporti deserialize into ComandeTavoliAsporti rather than a list of orders.
    /// </summary>
    public List<Comanda> GetAllContoApertoBevande(Guid IdUtente, List<Guid> Ids)
    {
        string path = remotePath + "contoapertobevande/" + IdUtente.ToString();
        HttpResponseMessage response = Client.PostAsJsonAsync(path, Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Comanda>>().GetAwaiter().GetResult() : null;
    }

    public ComandeTavoliAsporti GetAllContoApertoBevandeTavoliAsporti(Guid IdUtente, List<Guid> Ids)
    {
        string path = remotePath + "contoapertobevandetavoliasporti/" + IdUtente.ToString();
        HttpResponseMessage response = Client.PostAsJsonAsync(path, Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<ComandeTavoliAsporti>().GetAwaiter().GetResult() : null;
    }

    public List<Comanda> GetAllContoApertoPortate(Guid IdUtente, List<Guid> Ids)
    {
        string path = remotePath + "contoapertoportate/" + IdUtente.ToString();
        HttpResponseMessage response = Client.PostAsJsonAsync(path, Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Comanda>>().GetAwaiter().GetResult() : null;
    }

    public ComandeTavoliAsporti GetAllContoApertoPortateTavoliAsporti(Guid IdUtente, List<Guid> Ids)
    {
        string path = remotePath + "contoapertoportatetavoliasporti/" + IdUtente.ToString();
        HttpResponseMessage response = Client.PostAsJsonAsync(path, Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<ComandeTavoliAsporti>().GetAwaiter().GetResult() : null;
    }

    public List<Comanda> GetAllContoAperto(Guid IdUtente, List<Guid> Ids)
    {
        string path = remotePath + "contoaperto/" + IdUtente.ToString();
        HttpResponseMessage response = Client.PostAsJsonAsync(path, Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Comanda>>().GetAwaiter().GetResult() : null;
    }

    public ComandeTavoliAsporti GetAllContoApertoTavoliAsporti(Guid IdUtente, List<Guid> Ids)
    {
        string path = remotePath + "contoapertotavoliasporti/" + IdUtente.ToString();
        HttpResponseMessage response = Client.PostAsJsonAsync(path, Ids).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<ComandeTavoliAsporti>().GetAwaiter().GetResult() : null;
    }
    #endregion Richiediconto
    public void EvadiBevande(Guid IdComanda, DateTime dataEvasione)
    {
        // The invariant-culture format produces day-month-year followed by hour, minute and second
        // separated by underscores, so the segment contains no slash or colon that would break the
        // URL path.
        string path = remotePath + "evadibevande/" + IdComanda.ToString() + "/" + string.Format(CultureInfo.InvariantCulture, "{0:dd-MM-yyyy_HH_mm_ss}", dataEvasione);
        _ = Client.GetAsync(path).GetAwaiter().GetResult();
    }

    public void EvadiPortate(Guid IdComanda, DateTime dataEvasione)
    {
        string path = remotePath + "evadiportate/" + IdComanda.ToString() + "/" + string.Format(CultureInfo.InvariantCulture, "{0:dd-MM-yyyy_HH_mm_ss}", dataEvasione);
        _ = Client.GetAsync(path).GetAwaiter().GetResult();
    }
}
