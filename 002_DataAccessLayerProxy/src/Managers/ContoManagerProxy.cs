using System.Globalization;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;

namespace DataAccessLayerProxy.Managers;
/// <summary>
/// Bills: the tiles of the open ones, the tablet's writes, discount, settlement and statistics.
/// </summary>
public class ContoManagerProxy : ManagerProxy
{
    private readonly string remotePath = "conto/";

    /// <summary>
    /// Opens the bill with its covers and first order; gives back the tiles of the open bills, or
    /// null on failure.
    /// </summary>
    public List<TavoloConConto> Add(Conto conto)
    {
        HttpResponseMessage response = Client.PutAsJsonAsync(remotePath + "aggiungicontotavoli", conto).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<TavoloConConto>>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// Adds the orders the bill carries to the open bill; gives back the tiles as Add does.
    /// </summary>
    public List<TavoloConConto> Modify(Conto conto)
    {
        HttpResponseMessage response = Client.PostAsJsonAsync(remotePath, conto).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<TavoloConConto>>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// Removes the user's settled bills, and with them every statistic.
    /// </summary>
    public void EliminaStatistiche(Guid IdUtente)
    {
        _ = Client.DeleteAsync(remotePath + "statistiche/" + IdUtente.ToString()).GetAwaiter().GetResult();
    }

    /// <summary>
    /// The open bill of the table with that number, with its orders; null when there is none.
    /// </summary>
    public Conto GetNonSaldatoByTavolo(Guid IdUtente, int numeroTavolo)
    {
        string path = remotePath + "nonsaldatobytavolo/" + IdUtente.ToString() + "/" + numeroTavolo.ToString();
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<Conto>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// As GetNonSaldatoByTavolo, with an empty list of orders.
    /// </summary>
    public Conto GetNonSaldatoByTavoloNoComande(Guid IdUtente, int numeroTavolo)
    {
        string path = remotePath + "nonsaldatobytavolonocomande/" + IdUtente.ToString() + "/" + numeroTavolo.ToString();
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<Conto>().GetAwaiter().GetResult() : null;
    }

    public StatisticaGiornaliera GetStatisticheGiornaliere(Guid IdUtente, int anno, int mese, int giorno)
    {
        string path = remotePath + "statistichegiornaliere/" + IdUtente.ToString() + "/" + anno + "/" + mese + "/" + giorno;
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<StatisticaGiornalieraSerializzabile>().GetAwaiter().GetResult().GetStatistica() : null;
    }

    /// <summary>
    /// One point per day of the month in every point list.
    /// </summary>
    public Statistica GetStatisticheMensili(Guid IdUtente, int anno, int mese)
    {
        string path = remotePath + "statistichemensili/" + IdUtente.ToString() + "/" + anno + "/" + mese;
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<StatisticaSerializzabile>().GetAwaiter().GetResult().GetStatistica() : null;
    }

    /// <summary>
    /// One point per month in every point list.
    /// </summary>
    public Statistica GetStatisticheAnnuali(Guid IdUtente, int anno)
    {
        string path = remotePath + "statisticheannuali/" + IdUtente.ToString() + "/" + anno;
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<StatisticaSerializzabile>().GetAwaiter().GetResult().GetStatistica() : null;
    }

    /// <summary>
    /// One entry per table with an open bill, and one with NumeroTavolo -1 for the open takeaways.
    /// </summary>
    public List<TavoloConConto> GetTavoliAsportoConConto(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + "tavoliasportoconconto/" + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<TavoloConConto>>().GetAwaiter().GetResult() : null;
    }

    public TavoliAsporti GetTavoliConContoAsporti(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + "tavoliconcontoasporti/" + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<TavoliAsporti>().GetAwaiter().GetResult() : null;
    }

    public TavoliAsportiSaldati GetTavoliConContoAsportiSaldati(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + "tavoliconcontoasportisaldati/" + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<TavoliAsportiSaldati>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// The latest settled bills, the newest first.
    /// </summary>
    public List<Conto> GetUltimiSaldati(Guid IdUtente)
    {
        HttpResponseMessage response = Client.GetAsync(remotePath + "ultimisaldati/" + IdUtente.ToString()).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<List<Conto>>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// The discount is an amount; null removes it. It travels in the body, as a path cannot hold
    /// a null.
    /// </summary>
    public void ImpostaSconto(Guid IdConto, decimal? sconto)
    {
        _ = Client.PostAsJsonAsync(remotePath + "sconto/" + IdConto.ToString(), sconto).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Reopens a settled bill.
    /// </summary>
    public void Ripristina(Guid IdConto)
    {
        _ = Client.GetAsync(remotePath + "ripristina/" + IdConto.ToString()).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Settles the bill on that date for that amount, written in the invariant culture. Gives back
    /// the open tables and takeaways, or null on failure.
    /// </summary>
    public TavoliAsporti SaldaConto(Guid IdConto, decimal totale, DateTime data)
    {
        string path = remotePath + "salda/" + IdConto.ToString() + "/" + totale.ToString(CultureInfo.InvariantCulture) + "/" + string.Format(CultureInfo.InvariantCulture, "{0:dd-MM-yyyy_HH_mm_ss}", data);
        HttpResponseMessage response = Client.GetAsync(path).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<TavoliAsporti>().GetAwaiter().GetResult() : null;
    }

    /// <summary>
    /// Keeps the rows' Pagata as the bill carries them and marks that many unpaid covers paid;
    /// the bill stays open.
    /// </summary>
    public TavoliAsporti SaldaContoParziale(Conto conto, int numeroCoperti, DateTime data)
    {
        string path = remotePath + "saldaparziale/" + numeroCoperti.ToString() + "/" + string.Format(CultureInfo.InvariantCulture, "{0:dd-MM-yyyy_HH_mm_ss}", data);
        HttpResponseMessage response = Client.PostAsJsonAsync(path, conto).GetAwaiter().GetResult();
        return response.IsSuccessStatusCode ? response.Content.ReadAsAsync<TavoliAsporti>().GetAwaiter().GetResult() : null;
    }
}
