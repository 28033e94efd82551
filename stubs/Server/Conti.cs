// Stand-in for the program's server: bills, covers and takeaways, their tiles, discount and
// settlement.
using System.Globalization;
using DataAccessLayerProxy.Objects;
using static Server.Programma;

namespace Server;

public static class Conti
{
    /// <summary>
    /// A counter sale is a takeaway with this recipient, settled at once: it is no open takeaway.
    /// </summary>
    public const string Banco = "-banco-";

    public static DateTime Data(string data) => DateTime.ParseExact(data, "dd-MM-yyyy_HH_mm_ss", CultureInfo.InvariantCulture);

    public static void Mappa(WebApplication app, Archivio archivio)
    {
        app.MapPut("conto/aggiungicontotavoli", async (HttpRequest request) =>
        {
            Conto conto = Apri(archivio, await Leggi<Conto>(request));
            return Scrivi(Tessere(archivio, conto.IdUtente));
        });

        // Adds the orders the bill carries; covers change through the coperto paths.
        app.MapPost("conto/", async (HttpRequest request) =>
        {
            Conto modificato = await Leggi<Conto>(request);
            Conto conto = archivio.Conti.Find(o => o.Id == modificato.Id);
            if (conto == null)
                return Results.NotFound();
            conto.Comande.AddRange(modificato.Comande);
            conto.DataUltimaModifica = modificato.DataUltimaModifica;
            return Scrivi(Tessere(archivio, conto.IdUtente));
        });

        app.MapGet("conto/nonsaldatobytavolo/{idUtente:guid}/{numero:int}", (Guid idUtente, int numero) => Scrivi(ApertoDelTavolo(archivio, idUtente, numero, true)));
        app.MapGet("conto/nonsaldatobytavolonocomande/{idUtente:guid}/{numero:int}", (Guid idUtente, int numero) => Scrivi(ApertoDelTavolo(archivio, idUtente, numero, false)));
        app.MapGet("conto/tavoliasportoconconto/{idUtente:guid}", (Guid idUtente) => Scrivi(Tessere(archivio, idUtente)));
        app.MapGet("conto/tavoliconcontoasporti/{idUtente:guid}", (Guid idUtente) => Scrivi(TavoliAsporti(archivio, idUtente)));
        app.MapGet("conto/tavoliconcontoasportisaldati/{idUtente:guid}", (Guid idUtente) =>
            Scrivi(new TavoliAsportiSaldati { TavoliAsporti = TavoliAsporti(archivio, idUtente), Saldati = UltimiSaldati(archivio, idUtente) }));
        app.MapGet("conto/ultimisaldati/{idUtente:guid}", (Guid idUtente) => Scrivi(UltimiSaldati(archivio, idUtente)));

        app.MapPost("conto/sconto/{idConto:guid}", async (Guid idConto, HttpRequest request) =>
        {
            decimal? sconto = await Leggi<decimal?>(request);
            archivio.Conti.FindAll(o => o.Id == idConto).ForEach(o => o.Sconto = sconto);
            return Results.Ok();
        });

        app.MapGet("conto/salda/{idConto:guid}/{totale}/{data}", (Guid idConto, string totale, string data) =>
        {
            Conto conto = archivio.Conti.Find(o => o.Id == idConto);
            if (conto == null)
                return Results.NotFound();
            conto.DataSaldato = Data(data);
            archivio.Importi[idConto] = decimal.Parse(totale, CultureInfo.InvariantCulture);
            return Scrivi(TavoliAsporti(archivio, conto.IdUtente));
        });

        // Rows take Pagata as sent, and a row paid now that was not delivered is delivered on that
        // date; that many unpaid covers become paid. The bill stays open.
        app.MapPost("conto/saldaparziale/{numeroCoperti:int}/{data}", async (int numeroCoperti, string data, HttpRequest request) =>
        {
            Conto inviato = await Leggi<Conto>(request);
            Conto conto = archivio.Conti.Find(o => o.Id == inviato.Id);
            if (conto == null)
                return Results.NotFound();
            DateTime dataParziale = Data(data);
            foreach (Comanda comanda in conto.Comande)
            {
                foreach (ConsegnaPortata riga in comanda.ConsegnePortata)
                {
                    bool pagata = inviato.Comande.SelectMany(o => o.ConsegnePortata).FirstOrDefault(o => o.Id == riga.Id)?.Pagata ?? riga.Pagata;
                    if (pagata && !riga.Pagata && riga.DataConsegna == null)
                        riga.DataConsegna = dataParziale;
                    riga.Pagata = pagata;
                }
                foreach (ConsegnaBevanda riga in comanda.ConsegneBevanda)
                {
                    bool pagata = inviato.Comande.SelectMany(o => o.ConsegneBevanda).FirstOrDefault(o => o.Id == riga.Id)?.Pagata ?? riga.Pagata;
                    if (pagata && !riga.Pagata && riga.DataConsegna == null)
                        riga.DataConsegna = dataParziale;
                    riga.Pagata = pagata;
                }
            }
            foreach (Coperto coperto in conto.Coperti.Where(o => !o.Pagato).Take(numeroCoperti))
                coperto.Pagato = true;
            return Scrivi(TavoliAsporti(archivio, conto.IdUtente));
        });

        app.MapGet("conto/ripristina/{idConto:guid}", (Guid idConto) =>
        {
            archivio.Conti.FindAll(o => o.Id == idConto).ForEach(o => o.DataSaldato = null);
            archivio.Importi.Remove(idConto);
            return Results.Ok();
        });

        app.MapPut("coperto/", async (HttpRequest request) =>
        {
            Coperto coperto = await Leggi<Coperto>(request);
            Conto conto = archivio.Conti.Find(o => o.Id == coperto.IdConto);
            if (conto == null)
                return Results.NotFound();
            conto.Coperti.Add(coperto);
            return Results.Ok();
        });
        app.MapDelete("coperto/{id:guid}", (Guid id) =>
            archivio.Conti.Sum(o => o.Coperti.RemoveAll(c => c.Id == id)) > 0 ? Results.Ok() : Results.NotFound());

        app.MapPut("asporto/aggiungiasportotavoli", async (HttpRequest request) =>
        {
            Asporto asporto = AggiungiAsporto(archivio, await Leggi<Asporto>(request));
            return Scrivi(Tessere(archivio, asporto.IdUtente));
        });
        app.MapPut("asporto/", async (HttpRequest request) =>
        {
            AggiungiAsporto(archivio, await Leggi<Asporto>(request));
            return Results.Ok();
        });
        app.MapGet("asporto/single/{id:guid}", (Guid id) =>
            archivio.Asporti.Find(o => o.Id == id) is Asporto asporto ? Scrivi(ConConto(archivio, asporto)) : Results.NotFound());
        app.MapGet("asporto/contoaperto/{idUtente:guid}", (Guid idUtente) =>
            Scrivi(AsportiAperti(archivio, idUtente).Select(o => ConConto(archivio, o)).ToList()));
    }

    /// <summary>
    /// Stores a new bill with its covers and orders, none of them holding the bill.
    /// </summary>
    private static Conto Apri(Archivio archivio, Conto conto)
    {
        conto.Tavolo = null;
        conto.Asporto = null;
        archivio.Conti.Add(conto);
        return conto;
    }

    private static Asporto AggiungiAsporto(Archivio archivio, Asporto asporto)
    {
        Apri(archivio, asporto.Conto);
        asporto.Conto = null;
        archivio.Asporti.Add(asporto);
        return asporto;
    }

    public static Asporto AsportoDelConto(Archivio archivio, Conto conto) => archivio.Asporti.Find(o => o.IdConto == conto.Id);

    /// <summary>
    /// A copy of the bill to send, with its table or takeaway, and its orders or none.
    /// </summary>
    public static Conto Vista(Archivio archivio, Conto conto, bool conComande) => new()
    {
        Id = conto.Id,
        IdUtente = conto.IdUtente,
        IdTavolo = conto.IdTavolo,
        Sconto = conto.Sconto,
        DataSaldato = conto.DataSaldato,
        DataUltimaModifica = conto.DataUltimaModifica,
        Tavolo = archivio.Tavoli.Find(o => o.Id == conto.IdTavolo),
        Asporto = AsportoDelConto(archivio, conto),
        Coperti = conto.Coperti,
        Comande = conComande ? conto.Comande : new()
    };

    private static Asporto ConConto(Archivio archivio, Asporto asporto) => new()
    {
        Id = asporto.Id,
        IdUtente = asporto.IdUtente,
        NominativoDestinatario = asporto.NominativoDestinatario,
        Ora = asporto.Ora,
        Telefono = asporto.Telefono,
        Indirizzo = asporto.Indirizzo,
        IdConto = asporto.IdConto,
        DataUltimaModifica = asporto.DataUltimaModifica,
        Conto = Vista(archivio, archivio.Conti.Find(o => o.Id == asporto.IdConto), true)
    };

    public static IEnumerable<Conto> Aperti(Archivio archivio, Guid idUtente) =>
        archivio.Conti.Where(o => o.IdUtente == idUtente && o.DataSaldato == null);

    private static Conto ApertoDelTavolo(Archivio archivio, Guid idUtente, int numero, bool conComande)
    {
        Tavolo tavolo = archivio.Tavoli.Find(o => o.IdUtente == idUtente && o.NumeroTavolo == numero);
        Conto conto = Aperti(archivio, idUtente).FirstOrDefault(o => tavolo != null && o.IdTavolo == tavolo.Id);
        return conto == null ? null : Vista(archivio, conto, conComande);
    }

    private static List<Asporto> AsportiAperti(Archivio archivio, Guid idUtente) =>
        Aperti(archivio, idUtente).Select(o => AsportoDelConto(archivio, o)).Where(o => o != null && o.NominativoDestinatario != Banco).ToList();

    /// <summary>
    /// What is still due on the bill: the unpaid rows priced as the client prices them, less the
    /// discount. A table's bill adds, as the tablet shows it, the service (a percentage of the
    /// unpaid rows, rounded to cents) and the unpaid covers, takes the discount off last and
    /// floors at zero; the CopertoServizio setting is in the form given in Utenti.
    /// </summary>
    public static decimal Dovuto(Archivio archivio, Conto conto)
    {
        // The user's setting, or the one a new account starts with.
        string impostazione(string nome) => archivio.Impostazioni.Find(o => o.IdUtente == conto.IdUtente && o.Nome == nome)?.Valore ?? Utenti.ImpostazioniIniziali[nome];
        bool scalaCostoIngredienti = bool.TryParse(impostazione("ScalaCostoIngrediente"), out bool valore) && valore;
        decimal totale = 0;
        foreach (Comanda comanda in conto.Comande)
        {
            foreach (ConsegnaPortata riga in comanda.ConsegnePortata.Where(o => !o.Pagata))
            {
                riga.Portata = archivio.Portate.Find(o => o.Id == riga.IdPortata) ?? new Portata();
                totale += riga.GetCosto(scalaCostoIngredienti);
            }
            totale += comanda.ConsegneBevanda.Where(o => !o.Pagata).Sum(riga => archivio.Bevande.Find(o => o.Id == riga.IdBevanda)?.Costo ?? 0);
        }
        if (conto.IdTavolo == null)
            return totale - (conto.Sconto ?? 0);
        string[] copertoServizio = impostazione("CopertoServizio").Split(';');
        if (bool.Parse(copertoServizio[2]))
            totale += Math.Round(totale * int.Parse(copertoServizio[3], CultureInfo.InvariantCulture) / 100m, 2);
        if (bool.Parse(copertoServizio[0]))
            totale += conto.Coperti.Count(o => !o.Pagato) * decimal.Parse(copertoServizio[1], CultureInfo.InvariantCulture);
        return Math.Max(totale - (conto.Sconto ?? 0), 0);
    }

    private static List<TavoloConConto> TessereTavoli(Archivio archivio, Guid idUtente) =>
        Aperti(archivio, idUtente)
            .Select(conto => (conto, tavolo: archivio.Tavoli.Find(o => o.Id == conto.IdTavolo)))
            .Where(o => o.tavolo != null)
            .Select(o => new TavoloConConto { NumeroTavolo = o.tavolo.NumeroTavolo, NumeroCoperti = o.conto.Coperti.Count, Totale = Dovuto(archivio, o.conto) })
            .ToList();

    /// <summary>
    /// The tables' tiles, and NumeroTavolo -1 for the open takeaways: how many, and what is due.
    /// </summary>
    private static List<TavoloConConto> Tessere(Archivio archivio, Guid idUtente)
    {
        List<TavoloConConto> tessere = TessereTavoli(archivio, idUtente);
        List<Conto> asporti = AsportiAperti(archivio, idUtente).Select(a => archivio.Conti.Find(o => o.Id == a.IdConto)).ToList();
        if (asporti.Count != 0)
            tessere.Add(new TavoloConConto { NumeroTavolo = -1, NumeroCoperti = asporti.Count, Totale = asporti.Sum(o => Dovuto(archivio, o)) });
        return tessere;
    }

    public static TavoliAsporti TavoliAsporti(Archivio archivio, Guid idUtente) =>
        new() { Tavoli = TessereTavoli(archivio, idUtente), Asporti = AsportiAperti(archivio, idUtente) };

    private static List<Conto> UltimiSaldati(Archivio archivio, Guid idUtente) =>
        archivio.Conti.Where(o => o.IdUtente == idUtente && o.DataSaldato != null)
            .OrderByDescending(o => o.DataSaldato).Take(20).Select(o => Vista(archivio, o, false)).ToList();
}
