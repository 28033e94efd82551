/*
 * Runs a counter sale screen: the user picks dishes and drinks from two searchable grids, and each
 * pick becomes a control in a wrap panel. Every change rebuilds a summary and total from those
 * controls through GetComandaForRiepilogo, which turns each unit of quantity into one unpaid
 * delivery. An optional discount lowers the total, and a cash field shows the change due. Printing
 * and settling each build a fresh bill from the current controls through GetConto. Settling saves
 * it through the data layer and then clears the panels, discount, cash field and summary, so the
 * next sale starts empty.
 */
using DataAccessLayerProxy.Managers;
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Presentation.Banco.UserControls;
using Presentation.Resources;
using Presentation.Utilities;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ControlsUtility = Presentation.Utilities.ControlsUtility;

namespace Presentation.Banco;

/// <summary>
/// Logica di interazione per WndBanco.xaml
/// </summary>
public partial class WndBanco : Window
{
    #region Variables

    /// <summary>
    /// User settings, loaded once on first use through Impostazioni and then kept for the life of
    /// the window, so later changes are not seen here.
    /// </summary>
    private List<Impostazione> _impostazioni;

    /// <summary>
    /// Total before the discount, set only through Totale so that the total label stays in step.
    /// </summary>
    private decimal _totale;

    /// <summary>
    /// Discount amount, or null when none is applied; set through Sconto so that its label and
    /// button text follow.
    /// </summary>
    private decimal? _Sconto;

    private readonly Guid IdUtente;
    #endregion Variables

    #region Properties

    /// <summary>
    /// Lazy load: the first read fetches every setting for IdUtente, and later reads reuse the
    /// list.
    /// </summary>
    private List<Impostazione> Impostazioni => _impostazioni ??= DataAccess.GetInstance(Strings.Lingua).ImpostazioneManager.GetAll(IdUtente);

    /// <summary>
    /// Print font size is the stored value minus 2, with a floor of 1: a stored 5 gives 3, and a
    /// stored 2 or lower gives 1. A missing setting or a value that is not an integer throws here.
    /// </summary>
    private int DimensioneCaratteri => int.Parse(Impostazioni.Find(o => o.Nome == Settings.DimensioniCaratteriStampa)!.Valore) <= 2 ? 1 : int.Parse(Impostazioni.Find(o => o.Nome == Settings.DimensioniCaratteriStampa)!.Valore) - 2;
    /// <summary>
    /// The bool settings are parsed with bool.Parse, so a missing entry or a value other than
    /// true/false throws.
    /// </summary>
    private bool VisualizzaNomiTavoli => bool.Parse(Impostazioni.Find(o => o.Nome == Settings.VisualizzaNomiTavoli)!.Valore);
    private bool ScalaCostoIngrediente => bool.Parse(Impostazioni.Find(o => o.Nome == Settings.ScalaCostoIngrediente)!.Valore);
    /// <summary>
    /// Business name, address and phone are passed unchanged to the printed bill.
    /// </summary>
    private string NomeAttivita => Impostazioni.Find(o => o.Nome == Settings.NomeAttivita)!.Valore;
    private string IndirizzoAttivita => Impostazioni.Find(o => o.Nome == Settings.IndirizzoAttivita)!.Valore;
    private string TelefonoAttivita => Impostazioni.Find(o => o.Nome == Settings.TelefonoAttivita)!.Valore;

    /// <summary>
    /// Restituisce la stampante cassa aggiornata.
    /// </summary>
    private static string StampanteCassa => LocalSettings.Default.StampanteCassa;

    /// <summary>
    /// Writing the total also refreshes the total label, which shows the discounted figure and not
    /// the raw one.
    /// </summary>
    private decimal Totale
    {
        get => _totale;
        set
        {
            _totale = value;
            lblTotale2.Content = TotaleScontato;
        }
    }

    /// <summary>
    /// The discount is capped at the total, so the result never goes below zero: total 30 with
    /// discount 5 gives 25, with discount 40 gives 0, and with no discount gives 30.
    /// </summary>
    private decimal TotaleScontato => _totale - (Sconto is null ? 0 : Sconto < _totale ? Sconto.Value : _totale);

    /// <summary>
    /// The discount label shows the discount as entered, not capped, while the total label shows
    /// the capped result.
    /// </summary>
    private decimal? Sconto
    {
        get => _Sconto;
        set
        {
            _Sconto = value;

            if (value.HasValue)
            {
                lblSconto2.Content = _Sconto;
                btnAggiungi_Rimuovi_Sconto.Content = Strings.RimuoviSconto;
            }
            else
            {
                btnAggiungi_Rimuovi_Sconto.Content = Strings.AggiungiSconto;
                lblSconto2.Content = "0";
            }
        }
    }
    #endregion Properties
    #region Constructors
    /// <summary>
    /// InitializeComponent must run first because the later steps write to the named controls it
    /// creates.
    /// </summary>
    public WndBanco(Guid IdUtente)
    {
        InitializeComponent();
        this.IdUtente = IdUtente;

        InizializzaStringhe();
        BindGriglie();
    }
    #endregion Constructors
    #region Methods

    #region Generals
    /// <summary>
    /// Fills every label and button with localized text and resets the total, discount and change
    /// labels to 0.
    /// </summary>
    private void InizializzaStringhe()
    {
        chkVisualizzaPortate.Content = Strings.Portate;
        chkVisualizzaBevande.Content = Strings.Bevande;
        lblSaldaEStampa.Content = Strings.WndBancoSaldaEStampa;
        lblSalda.Content = Strings.WndMostraContoLblSaldaTutto;
        lblStampa.Content = Strings.WndMostraContoLblStampa;
        lblTotale1.Content = Strings.WndTablet_GeneraOrdinazione_Totale;
        lblTotale2.Content = "0";
        lblTotale3.Content = Strings.Valuta;
        btnAggiungi_Rimuovi_Sconto.Content = Strings.AggiungiSconto;
        lblSconto1.Content = Strings.WndMostraContoSconto;
        lblSconto2.Content = "0";
        lblSconto3.Content = Strings.Valuta;
        lblCalcolaResto.Content = Strings.WndBancoCalcolaResto;
        btn5.Content = "5" + Strings.ValutaConSpazio;
        btn10.Content = "10" + Strings.ValutaConSpazio;
        btn20.Content = "20" + Strings.ValutaConSpazio;
        btn50.Content = "50" + Strings.ValutaConSpazio;
        btn100.Content = "100" + Strings.ValutaConSpazio;
        lblContante.Content = Strings.WndBancoContante;
        lblResto1.Content = Strings.WndBancoResto;
        lblResto2.Content = "0";
        lblResto3.Content = Strings.Valuta;
    }

    /// <summary>
    /// Mostra in griglia le portate e le bevande
    /// </summary>
    private void BindGriglie()
    {
        // Both grids start with the unfiltered search results, because the search boxes are still
        // empty.
        SearchPortate();
        SearchBevande();
    }

    /// <summary>
    /// Aggiorna il riepilogo quando viene cliccato il bottone che permette di impostare le proprietà della portata
    /// </summary>
    private void AggiornaRiepilogo(object sender, EventArgs e)
    {
        // Handler shared by the ingredient and quantity events of the item controls, so any edit
        // rebuilds the whole summary.
        GeneraRiepilogo();
    }

    /// <summary>
    /// Genera il riepilogo della comanda cliccata
    /// </summary>
    private void GeneraRiepilogo()
    {
        // The summary is always rebuilt from scratch from the current controls; nothing is updated
        // in place.
        stpRiepilogo.Children.Clear();

        Comanda comanda = GetComandaForRiepilogo();

        // Portate
        List<ConsegnaPortata> consegnePortata = [];
        // Only unpaid deliveries are listed, sorted by name. Every delivery built by
        // GetComandaForRiepilogo starts unpaid.
        consegnePortata.AddRange(comanda.ConsegnePortata.Where(o => !o.Pagata).OrderBy(a => a.Portata.Nome));

        // Bevande
        List<ConsegnaBevanda> consegneBevanda = [];
        consegneBevanda.AddRange(comanda.ConsegneBevanda.Where(o => !o.Pagata).OrderBy(a => a.Bevanda.Nome));

        // MostraComanda adds to this running total through the ref parameter. If nothing is
        // selected, the total stays 0 and the panel stays empty.
        decimal totale = 0;
        if (consegnePortata.Count != 0 || consegneBevanda.Count != 0)
        {
            stpRiepilogo.AddLabelToStackPanel(Strings.WndTabletLblRiepilogo, 24, true, true);
            stpRiepilogo.MostraComanda(string.Empty, consegnePortata, consegneBevanda, ref totale, ScalaCostoIngrediente);
        }

        // The new total is pushed through the property so that the labels update, and the change
        // is then recomputed against it.
        AggiornaTotale(totale);
        AggiornaResto();
    }

    private void AggiornaTotale(decimal totale)
    {
        Totale = totale;
    }

    /// <summary>
    /// Restituisce la comanda in base a ciò che è stato inserito nel conto
    /// </summary>
    /// <returns></returns>
    private Comanda GetComandaForRiepilogo()
    {
        // Marked as already printed for both dishes and drinks, since a counter sale is paid and
        // printed at once, not sent through the order flow.
        Comanda comanda = new()
        {
            Data = DateTime.Now,
            DataUltimaModifica = DateTime.Now,
            IdUtente = IdUtente,
            ComandeBevandeStampate = true,
            ComandePortateStampate = true
        };

        // Genero portate
        foreach (UCPortata up in wrpPortate.Children)
            for (int i = 0; i < up.Quantita; i++)
            {
                // One delivery per unit: a control with Quantita 3 yields three identical
                // deliveries, each carrying the control's ingredient and removed-ingredient lists.
                ConsegnaPortata cp = new()
                {
                    IdComanda = comanda.Id,
                    IdPortata = up.Portata.Id,
                    Portata = up.Portata,
                    Note = string.Empty,
                    IdUtente = IdUtente,
                    DataUltimaModifica = DateTime.Now,
                    Pagata = false
                };

                foreach (Ingrediente ingrediente in up.Ingredienti)
                {
                    // The photo is cleared on each ingredient before it is attached to the
                    // delivery.
                    ingrediente.Foto = null;
                    cp.Ingredienti.Add(ingrediente);
                }

                foreach (Ingrediente ingrediente in up.IngredientiRimossi)
                {
                    ingrediente.Foto = null;
                    cp.IngredientiRimossi.Add(ingrediente);
                }

                // Every counter dish is assigned to the first course.
                cp.Uscita = 1;

                comanda.ConsegnePortata.Add(cp);
            }

        // Genero bevande
        foreach (UCBevanda ub in wrpBevande.Children)
            for (int i = 0; i < ub.Quantita; i++)
            {
                ConsegnaBevanda cb = new()
                {
                    IdComanda = comanda.Id,
                    IdBevanda = ub.Bevanda.Id,
                    Bevanda = ub.Bevanda,
                    Note = string.Empty,
                    IdUtente = IdUtente,
                    DataUltimaModifica = DateTime.Now,
                    Pagata = false
                };

                comanda.ConsegneBevanda.Add(cb);
            }

        return comanda;
    }

    /// <summary>
    /// Restituisce un conto con le impostazioni dell'utente e la comanda base generata
    /// </summary>
    /// <returns></returns>
    private Conto GetConto()
    {
        // Builds a takeaway bill with a fixed recipient marker in place of a customer, linked both
        // ways to the bill, and carrying the current discount.
        Conto conto = new() { IdUtente = IdUtente, DataUltimaModifica = DateTime.Now };
        conto.Sconto = Sconto;
        Asporto asporto = new()
        {
            NominativoDestinatario = "-banco-",
            Ora = string.Empty,
            Indirizzo = string.Empty,
            Telefono = string.Empty,
            IdConto = conto.Id,
            IdUtente = IdUtente,
            DataUltimaModifica = conto.DataUltimaModifica,
            Conto = conto
        };
        conto.Asporto = asporto;

        // The order is rebuilt from the controls on each call, so the bill always matches what is
        // on screen at that moment.
        Comanda comanda = GetComandaForRiepilogo();
        comanda.IdConto = conto.Id;
        conto.Comande.Add(comanda);

        return conto;
    }
    #endregion Generals

    #region Calculate options
    /// <summary>
    /// Salda il conto e lo stampa
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnSaldaEStampa_Click(object sender, RoutedEventArgs e)
    {
        // Printing must come first: SaldaConto clears the panels, and a print after it would find
        // no items and print nothing.
        StampaConto();
        SaldaConto();
    }

    /// <summary>
    /// Stampa il conto senza saldare
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnStampa_Click(object sender, RoutedEventArgs e)
    {
        StampaConto();
    }

    /// <summary>
    /// Salda il conto senza stamparlo
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnSalda_Click(object sender, RoutedEventArgs e)
    {
        SaldaConto();
    }

    /// <summary>
    /// Stampa il conto
    /// </summary>
    private void StampaConto()
    {
        // A bill with no dish and no drink is not printed.
        Conto conto = GetConto();
        Comanda comanda = conto.Comande.First();
        if (comanda.ConsegnePortata.Count != 0 || comanda.ConsegneBevanda.Count != 0)
            Prints.PrintConto(DimensioneCaratteri, VisualizzaNomiTavoli, conto, false, 0, false, 0, NomeAttivita, IndirizzoAttivita, TelefonoAttivita, StampanteCassa, ScalaCostoIngrediente);
    }

    /// <summary>
    /// Salda il conto
    /// </summary>
    private void SaldaConto()
    {
        // Does nothing when nothing is selected, so an empty sale is never saved or settled.
        Conto conto = GetConto();
        Comanda comanda = conto.Comande.First();
        if (comanda.ConsegnePortata.Count != 0 || comanda.ConsegneBevanda.Count != 0)
        {
            Asporto asporto = conto.Asporto;

            // The bill's link to the takeaway is cleared before saving; the bill stays reachable
            // through asporto.Conto, which GetConto set.
            conto.Asporto = null;
            DataAccess.GetInstance(Strings.Lingua).AsportoManager.AddSimple(asporto);
            // The discounted total is recorded as the settled amount.
            DataAccess.GetInstance(Strings.Lingua).ContoManager.SaldaConto(conto.Id, TotaleScontato, DateTime.Now);

            // Resets the whole screen for the next sale. Setting Sconto to null also resets the
            // discount label and the button text.
            Sconto = null;
            Totale = 0;
            wrpPortate.Children.Clear();
            wrpBevande.Children.Clear();
            txtCalcolaResto.Text = string.Empty;
            btnAggiungi_Rimuovi_Sconto.Content = Strings.AggiungiSconto;
            stpRiepilogo.Children.Clear();
        }
    }
    #endregion Calculate options

    #region Portate
    /// <summary>
    /// Visualizza la colonna delle portate se selezionato
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void chkVisualizzaPortate_Checked(object sender, RoutedEventArgs e)
    {
        // Guards against the handler running before the column field has been assigned.
        if (clmPortate is not null)
            clmPortate.Width = new GridLength(1, GridUnitType.Star);
    }

    /// <summary>
    /// Nasconde la colonna delle portate se deselezionato
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void chkVisualizzaPortate_Unchecked(object sender, RoutedEventArgs e)
    {
        clmPortate.Width = new GridLength(0);
    }

    /// <summary>
    /// Cerca portate quando il valore all'interno della casella di testo viene cambiato
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void txtCercaPortata_TextChanged(object sender, TextChangedEventArgs e)
    {
        SearchPortate();
    }

    /// <summary>
    /// Cerca le portate
    /// </summary>
    private void SearchPortate()
    {
        // The data layer is queried again on every keystroke, and the results are ordered by
        // lowercase name so that sorting ignores case.
        dtgPortate.ItemsSource = DataAccess.GetInstance(Strings.Lingua).PortataManager.GetAllAttiveLocalByNome(txtCercaPortata.Text).OrderBy(o => o.Nome.ToLower());
    }

    /// <summary>
    /// Selecting a row adds a new control each time, even for a dish that is already listed, so
    /// picking the same dish twice gives two entries.
    /// </summary>
    private void dtgPortate_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (dtgPortate.SelectedItem is not null)
        {
            UCPortata up = new();
            up.ShowPortata((Portata)dtgPortate.SelectedItem);
            up.RimuoviClick += RimuoviPortataClick;
            up.IngredienteClick += AggiornaRiepilogo;
            up.QuantitaClick += AggiornaRiepilogo;
            wrpPortate.Children.Add(up);

            // Clearing the selection fires this handler again with no selected item; the null
            // check ignores that call, and the same row can then be picked again.
            dtgPortate.UnselectAll();
            GeneraRiepilogo();
        }
    }

    /// <summary>
    /// Rimuove una portata cliccata dal riepilogo
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RimuoviPortataClick(object sender, EventArgs e)
    {
        // The sender is the control that raised the remove event, and it is dropped from the panel
        // before the summary is rebuilt.
        wrpPortate.Children.Remove((UCPortata)sender);
        GeneraRiepilogo();
    }
    #endregion Portate

    #region Bevande
    /// <summary>
    /// Visualizza la colonna delle bevande se selezionato
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void chkVisualizzaBevande_Checked(object sender, RoutedEventArgs e)
    {
        // Same guard as for the dishes column.
        if (clmBevande is not null)
            clmBevande.Width = new GridLength(1, GridUnitType.Star);
    }

    /// <summary>
    /// Nasconde la colonna delle bevande se deselezionato
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void chkVisualizzaBevande_Unchecked(object sender, RoutedEventArgs e)
    {
        clmBevande.Width = new GridLength(0);
    }

    /// <summary>
    /// Cerca bevande quando il valore all'interno della casella di testo viene cambiato
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void txtCercaBevanda_TextChanged(object sender, TextChangedEventArgs e)
    {
        SearchBevande();
    }

    /// <summary>
    /// Cerca le bevande
    /// </summary>
    private void SearchBevande()
    {
        // Same search as for dishes, run against the drinks manager.
        dtgBevande.ItemsSource = DataAccess.GetInstance(Strings.Lingua).BevandaManager.GetAllAttiveLocalByNome(txtCercaBevanda.Text).OrderBy(o => o.Nome.ToLower());
    }

    /// <summary>
    /// Drink controls raise only remove and quantity events, since drinks have no ingredients to
    /// edit.
    /// </summary>
    private void dtgBevande_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (dtgBevande.SelectedItem is not null)
        {
            UCBevanda ub = new();
            ub.ShowBevanda((Bevanda)dtgBevande.SelectedItem);
            ub.RimuoviClick += RimuoviBevandaClick;
            ub.QuantitaClick += AggiornaRiepilogo;
            wrpBevande.Children.Add(ub);

            dtgBevande.UnselectAll();
            GeneraRiepilogo();
        }
    }

    /// <summary>
    /// Rimuove una bevanda cliccata dal riepilogo
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RimuoviBevandaClick(object sender, EventArgs e)
    {
        wrpBevande.Children.Remove((UCBevanda)sender);
        GeneraRiepilogo();
    }
    #endregion Bevande

    #region Pay
    /// <summary>
    /// Aggiorna il resto quando viene cambiato il contenuto all'interno della casella Contante
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void txtCalcolaResto_TextChanged(object sender, TextChangedEventArgs e)
    {
        AggiornaResto();
    }

    /// <summary>
    /// Aggiorna il resto
    /// </summary>
    private void AggiornaResto()
    {
        // Change is shown only when the cash entered parses as a number in the current culture and
        // is above the discounted total. For example, a total of 23.50 and 50 cash give 26.50; any
        // other input shows 0.
        decimal resto = 0;
        if (!string.IsNullOrWhiteSpace(txtCalcolaResto.Text) && decimal.TryParse(txtCalcolaResto.Text, out decimal contante) && contante > 0 && contante > TotaleScontato)
            resto = contante - TotaleScontato;
        lblResto2.Content = resto;
    }

    /// <summary>
    /// Each quick-cash button replaces the field's text, and the TextChanged handler then
    /// recomputes the change.
    /// </summary>
    private void btn5_Click(object sender, RoutedEventArgs e)
    {
        txtCalcolaResto.Text = "5";
    }

    private void btn10_Click(object sender, RoutedEventArgs e)
    {
        txtCalcolaResto.Text = "10";
    }

    private void btn20_Click(object sender, RoutedEventArgs e)
    {
        txtCalcolaResto.Text = "20";
    }

    private void btn50_Click(object sender, RoutedEventArgs e)
    {
        txtCalcolaResto.Text = "50";
    }

    private void btn100_Click(object sender, RoutedEventArgs e)
    {
        txtCalcolaResto.Text = "100";
    }

    /// <summary>
    /// Aggiunge o rimuove lo sconto
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnAggiungi_Rimuovi_Sconto_Click(object sender, RoutedEventArgs e)
    {
        // The button toggles: when a discount exists, it is removed without asking.
        if (Sconto is not null)
            Sconto = null;
        else
        {
            // The dialog is given the total before any discount.
            WndSconto wndSconto = new()
            {
                Totale = Totale
            };
            bool? dialogResult = wndSconto.ShowDialog();

            // A discount is applied only when the dialog returns true; cancelling or closing it
            // leaves the discount unset.
            if (dialogResult.HasValue && dialogResult.Value)
                Sconto = wndSconto.Sconto;
        }

        // Writing the unchanged total again refreshes the total label with the new discount, and
        // the change is then recomputed.
        AggiornaTotale(_totale);
        AggiornaResto();
    }
    #endregion Pay

    private void btnLinkToSite_Click(object sender, RoutedEventArgs e)
    {
        // UseShellExecute makes the system open the address with its default handler.
        Process.Start(new ProcessStartInfo("https://www.product-site.example") { UseShellExecute = true });
    }

    private void btnEsci_Click(object sender, RoutedEventArgs e)
    {
        // Closes the window through the shared helper.
        ControlsUtility.ChiudiFinestra(this, true);
    }
    #endregion Methods
}
