// Stand-in for the program's server: the data it keeps, in memory only.
using DataAccessLayerProxy.Objects;

namespace Server;

public class Archivio
{
    public List<Tavolo> Tavoli { get; } = new();
    public List<TipoPortata> TipiPortata { get; } = new();
    public List<Portata> Portate { get; } = new();
    public List<TipoBevanda> TipiBevanda { get; } = new();
    public List<Bevanda> Bevande { get; } = new();
    public List<Ingrediente> Ingredienti { get; } = new();
    public List<Impostazione> Impostazioni { get; } = new();
    /// <summary>
    /// The accounts, each with the password it was registered with.
    /// </summary>
    public List<Utente> Utenti { get; } = new();
    public List<(Guid IdUtente, Device Device)> Dispositivi { get; } = new();
    /// <summary>
    /// Bills with their orders, rows and covers; a takeaway's bill is in Conti, the takeaway in
    /// Asporti. Neither holds the other, nor an order its bill.
    /// </summary>
    public List<Conto> Conti { get; } = new();
    public List<Asporto> Asporti { get; } = new();
    /// <summary>
    /// The amount each settled bill was settled for.
    /// </summary>
    public Dictionary<Guid, decimal> Importi { get; } = new();

    /// <summary>
    /// Dishes and drinks travel with their type, looked up anew from the type's Id.
    /// </summary>
    public Portata ConTipo(Portata portata)
    {
        portata.TipoPortata = TipiPortata.Find(o => o.Id == portata.IdTipoPortata);
        return portata;
    }

    public Bevanda ConTipo(Bevanda bevanda)
    {
        bevanda.TipoBevanda = TipiBevanda.Find(o => o.Id == bevanda.IdTipoBevanda);
        return bevanda;
    }

    /// <summary>
    /// Puts the object in place of the one with its Id, or adds it.
    /// </summary>
    public static void Salva<T>(List<T> elenco, T oggetto) where T : DataAccessLayerProxy.Objects.Base.Entity
    {
        elenco.RemoveAll(o => o.Id == oggetto.Id);
        elenco.Add(oggetto);
    }
}
