/*
 * Runs a tablet ordering window: a waiter picks a table or the takeaway tile, sets covers, adds
 * dishes and drinks from searchable grids, reviews a summary and sends the order. The order is
 * saved as a new comanda on the table's open account, or on a new takeaway account. Navigation
 * buttons move between the tables, dishes, drinks and summary grids, and the shared fields Asporto
 * and TavoloSelezionato, together with the tiles in wrpPortate and wrpBevande, carry the order
 * from one grid to the next. A thread-pool timer rebuilds the table tiles every minute through the
 * dispatcher, and after a save the open-account list returned by the data layer is handed to the
 * next rebuild through tavoliContoApertoTmp. In single-order mode the window closes after a send
 * or a confirmed cancel; otherwise everything is reset for the next order.
 */
using DataAccessLayerProxy.Managers.Base;
using Presentation.Tablet.UserControls;
using Presentation.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataAccessLayerProxy.Objects;
using Presentation.Objects;

namespace Presentation.Tablet
{
    /// <summary>
    /// Interaction logic for WndTablet.xaml
    /// </summary>
    public partial class WndTablet : Window, IDisposable
    {
        #region Variabili membro

        // Ordinazione singola: dopo l'invio o l'annullamento della comanda la finestra viene chiusa
        private bool SingolaOrdinazione { get; set; }

        // Lista dei tavoli con conto aperto restituita dall'ultimo salvataggio
        private List<TavoloConConto> tavoliContoApertoTmp;

        // Lista dei tavoli attivi, variabile di comodo
        private List<Tavolo> _tavoliAttivi;
        /// <summary>
        /// Loaded on first read and then kept for the life of the window; the periodic refresh
        /// reloads only open-account data, so the set of tiles stays the same until the window is
        /// recreated.
        /// </summary>
        private List<Tavolo> TavoliAttivi => _tavoliAttivi ??= DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TavoloManager.GetAllAttiviLocal();

        // Nome del cameriere di comodo
        private string Cameriere
        {
            // Read from the local settings once and cached, so every comanda and summary made in
            // this window carries the same waiter name.
            get
            {
                if (_cameriere == null)
                {
                    _cameriere = Presentation.LocalSettings.Default.Cameriere;
                }
                return _cameriere;
            }
        }

        private string _cameriere;

        // Ultimo (e presumibilmente l'unico) tavolo selezionato
        private int? TavoloSelezionato { get; set; }

        // Memorizza se l'ordinazione è un asporto
        private bool Asporto { get; set; }

        /// <summary>
        /// Holds the process returned by ShowKeyboard when the takeaway tile is clicked, so that a
        /// later table click can close that same keyboard.
        /// </summary>
        private Process tastieraSuSchermo;

        // Timer usato per aggiornare periodicamente la lista dei tavoli
        private readonly int intervalloAggiornamento = 60000;
        /// <summary>
        /// Fires on a thread-pool thread, not on the UI thread, which is why its callback UpdateGui
        /// must go through the Dispatcher before touching controls.
        /// </summary>
        private readonly System.Threading.Timer tmrUpdateTavoli;

        //Id utente di comodo
        private readonly Guid IdUtente;

        /// <summary>
        /// Fetched once per window for IdUtente; later changes to the stored settings are not seen
        /// until the window is recreated.
        /// </summary>
        private List<Impostazione> Impostazioni
        {
            get
            {
                if (_impostazioni == null)
                {
                    _impostazioni = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ImpostazioneManager.GetAll(IdUtente);
                }
                return _impostazioni;
            }
        }
        private List<Impostazione> _impostazioni;

        /// <summary>
        /// Needs a setting with this name whose value bool.Parse accepts, such as "True" or
        /// "false"; a missing setting makes Find return null and the read throws, and any other
        /// text makes bool.Parse throw.
        /// </summary>
        private bool MostraTastieraSuSchermo => bool.Parse(Impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.TastieraSuSchermo).Valore);

        /// <summary>
        /// When true, tiles for tables that have a non-blank name show number and name together;
        /// otherwise PopolaTavoli shows the number only.
        /// </summary>
        private bool VisualizzaNomiTavoli => bool.Parse(Impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.VisualizzaNomiTavoli).Valore);

        /// <summary>
        /// Passed to every ControlsUtility.MostraComanda call so the bill, the takeaway list and
        /// the summary price ingredients the same way.
        /// </summary>
        private bool ScalaCostoIngrediente => bool.Parse(Impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.ScalaCostoIngrediente).Valore);

        private CopertoServizioSetting _copertoServizioSetting;

        /// <summary>
        /// Parses the cover/service setting string once and caches the result; the four properties
        /// below read their values from this single parsed object.
        /// </summary>
        private CopertoServizioSetting CopertoServizioSetting
        {
            get
            {
                if (_copertoServizioSetting == null)
                {
                    _copertoServizioSetting = new CopertoServizioSetting(Impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.CopertoServizio).Valore);
                }
                return _copertoServizioSetting;
            }
        }

        /// <summary>
        /// Cover and service values are used only in GeneraOrdinazione for table bills; takeaway
        /// bills and the summary never add them.
        /// </summary>
        private bool CopertoAttivo => CopertoServizioSetting.CopertoAttivo;

        private decimal CostoCoperto => CopertoServizioSetting.CostoCoperto;

        private bool ServizioAttivo => CopertoServizioSetting.ServizioAttivo;

        private int PercentualeServizio => CopertoServizioSetting.PercentualeServizio;

        #endregion

        #region Costruttori

        /// <summary>
        /// SingolaOrdinazione decides whether a send or a confirmed cancel closes the window (true)
        /// or resets it for another order (false).
        /// </summary>
        public WndTablet(Guid IdUtente, bool SingolaOrdinazione)
        {
            this.SingolaOrdinazione = SingolaOrdinazione;
            // Must come before the timer and the grid binding, because both reach controls that
            // exist only after InitializeComponent.
            InitializeComponent();
            // Due time 0 makes the first tick fire at once; its work is queued to the dispatcher
            // and therefore runs only after this constructor returns, when IdUtente is already
            // assigned.
            tmrUpdateTavoli = new System.Threading.Timer(UpdateGui, null, 0, intervalloAggiornamento);
            // The cover label doubles as the cover counter: btnMeno_Click, btnPiu_Click and the
            // save code all parse its content as an integer, so it must start as a number.
            txtNumeroCoperti.Content = "0";
            this.IdUtente = IdUtente;
            // Fills both product grids using the current, empty search boxes, so every active dish
            // and drink is listed at start.
            BindGriglie();
            InizializzaStringhe();
        }

        #endregion

        #region Inizializzazione

        /// <summary>
        /// Fills every label, button and checkbox with localized text from the resources; the XAML
        /// alone leaves these captions unset.
        /// </summary>
        private void InizializzaStringhe()
        {
            lblTavoli.Content = Presentation.Resources.Strings.WndTabletLblTavoli;
            lblNomeCliente.Content = Presentation.Resources.Strings.WndTabletlblNomeCliente;
            lblAsporto.Content = Presentation.Resources.Strings.WndAmministrazione_Statistiche_LnsAsporto;
            lblOraAsporto.Content = Presentation.Resources.Strings.WndTabletlblOraAsporto;
            lblTelefonoAsporto.Content = Presentation.Resources.Strings.WndTabletlblTelefonoAsporto;
            lblIndirizzoAsporto.Content = Presentation.Resources.Strings.WndTabletlblIndirizzoAsporto;
            lblCoperti.Content = Presentation.Resources.Strings.WndTabletLblCoperti;
            btnAnnulla.Content = Presentation.Resources.Strings.BtnAnnulla;
            btnTavoliPortate.Content = Presentation.Resources.Strings.WndTabletBtnTavoliPortate;
            lblPortate.Content = Presentation.Resources.Strings.WndTabletLblPortate;
            btnPortateTavoli.Content = Presentation.Resources.Strings.WndTabletBtnPortateTavoli;
            btnPortateBevande.Content = Presentation.Resources.Strings.WndTabletBtnPortateBevande;
            lblBevande.Content = Presentation.Resources.Strings.WndTabletLblBevande;
            btnBevandePortate.Content = Presentation.Resources.Strings.WndTabletBtnBevandePortate;
            btnBevandeRiepilogo.Content = Presentation.Resources.Strings.WndTabletBtnBevandeRiepilogo;
            lblRiepilogo.Content = Presentation.Resources.Strings.WndTabletLblRiepilogo;
            lblBtnInviaComanda.Content = Presentation.Resources.Strings.WndTabletBtnInviaComanda;
            lblBtnAnnullaComanda.Content = Presentation.Resources.Strings.WndTabletBtnAnnullaComanda;
            btnRiepilogoBevande.Content = Presentation.Resources.Strings.WndTabletBtnRiepilogoBevande;

            lblHeaderGrbPortate.Content = Presentation.Resources.Strings.Portate;
            lblHeaderGrbBevande.Content = Presentation.Resources.Strings.Bevande;
            chkEvasaPortate.Content = Presentation.Resources.Strings.GiaProcessata;
            chkEvasaBevande.Content = Presentation.Resources.Strings.GiaProcessata;
            chkStampaPortate.Content = Presentation.Resources.Strings.StampaAutomatica;
            chkStampaBevande.Content = Presentation.Resources.Strings.StampaAutomatica;
        }

        #endregion

        #region Bind e ricerca

        /// <summary>
        /// Called once at construction; later searches go through SearchPortate and SearchBevande
        /// directly from the TextChanged handlers.
        /// </summary>
        private void BindGriglie()
        {
            SearchPortate();
            SearchBevande();
        }

        private void SearchPortate()
        {
            // OrderBy is stable, so the second OrderBy regroups the results by course type while
            // keeping the name order inside each group; dishes therefore appear grouped by type,
            // alphabetical within each type, both compared case-insensitively.
            dtgPortate.ItemsSource = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).PortataManager.GetAllAttiveLocalByNome(txtCercaPortata.Text).OrderBy(o => o.Nome.ToLower()).OrderBy(o => o.TipoPortata.Descrizione.ToLower());
        }

        private void SearchBevande()
        {
            // Same grouping as for dishes: drinks are grouped by drink type and kept alphabetical
            // by name inside each group.
            dtgBevande.ItemsSource = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).BevandaManager.GetAllAttiveLocalByNome(txtCercaBevanda.Text).OrderBy(o => o.Nome.ToLower()).OrderBy(o => o.TipoBevanda.Descrizione.ToLower());
        }
        #endregion

        #region Gui e collegamenti gui

        /// <summary>
        /// Timer callback; stateInfo is the null state passed at timer creation. While another grid
        /// is visible a tick is skipped, so returning to the tables can show tiles up to one
        /// interval old.
        /// </summary>
        private void UpdateGui(object stateInfo)
        {
            // L'aggiornamento della gui deve essere inviato all'applicazione WPF
            Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new Action(() =>
                {
                    // Dobbiamo aggiornare la gui solo se è quella principale a essere visualizzata
                    if (grdTavoli.Visibility == Visibility.Visible)
                        PopolaTavoli();
                }));
        }

        /// <summary>
        /// Moves from table choice to the dishes grid; the button is enabled only after a table or
        /// the takeaway tile has been clicked.
        /// </summary>
        private void btnTavoliPortate_Click(object sender, RoutedEventArgs e)
        {
            grdTavoli.Visibility = Visibility.Collapsed;
            grdPortate.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Goes back to the tables without clearing the chosen table or any added dishes and
        /// drinks.
        /// </summary>
        private void btnPortateTavoli_Click(object sender, RoutedEventArgs e)
        {
            grdTavoli.Visibility = Visibility.Visible;
            grdPortate.Visibility = Visibility.Collapsed;
        }

        #endregion

        #region Tavoli

        /// <summary>
        /// Rebuilds every table tile from scratch: one tile per active table, marked with its
        /// open-account total and covers when one exists, followed by one takeaway tile.
        /// </summary>
        private void PopolaTavoli()
        {
            wrpTavoli.Children.Clear();
            List<TavoloConConto> contiAperti;
            // Se sono stati appena apertit contoAperto verranno passati alla GUI dal thread invece dei dati dal DAO
            if (tavoliContoApertoTmp != null)
            {
                // Using the list returned by the last save avoids a second query right after
                // saving.
                contiAperti = tavoliContoApertoTmp;
                // Cleared so that only the first rebuild after a save uses that list; later timer
                // ticks query the data layer again.
                tavoliContoApertoTmp = null;
            }
            else
            {
                // Returns tables and takeaway with an open account; takeaway is the entry with
                // NumeroTavolo -1.
                contiAperti = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.GetTavoliAsportoConConto(IdUtente);
            }

            // All'interno della lista potrebbe esserci anche il conto di un asporto corrispondente a numeroTavolo=-1, escludiamolo dalla lista
            TavoloConConto contoAsporto = contiAperti.Where(o => o.NumeroTavolo == -1).FirstOrDefault();
            // Removing the takeaway entry keeps it out of the table lookup below; its values are
            // applied to the takeaway tile at the end instead.
            if (contoAsporto != null)
            {
                contiAperti.Remove(contoAsporto);
            }

            foreach (Tavolo tavolo in TavoliAttivi)
            {
                UCTavolo ucTavolo;
                // A table with a blank name falls back to showing only its number even when names
                // are enabled.
                if (VisualizzaNomiTavoli && !string.IsNullOrWhiteSpace(tavolo.Nome))
                {
                    ucTavolo = new UCTavolo() { NomeTavolo = tavolo.NumeroENome };
                }
                else
                {
                    ucTavolo = new UCTavolo() { NumeroTavolo = tavolo.NumeroTavolo };
                }

                // Assumes at most one open account per table number; SingleOrDefault throws if two
                // entries share the same number.
                var contoTavoloAperto = contiAperti.SingleOrDefault(o => o.NumeroTavolo == tavolo.NumeroTavolo);
                if (contoTavoloAperto != null)
                {
                    ucTavolo.ContoAperto = true;
                    ucTavolo.Totale = contoTavoloAperto.Totale;
                    ucTavolo.NumeroCoperti = contoTavoloAperto.NumeroCoperti;
                }

                // Colora is called after ContoAperto, Totale and NumeroCoperti are set, so the
                // tile's colouring can take them into account.
                ucTavolo.Colora();
                // Every rebuild creates new tiles with new handlers; the old tiles are dropped by
                // the Clear at the top, so handlers do not pile up.
                ucTavolo.TavoloClick += btnTavolo_Click;

                // Keeps the current choice highlighted across timer refreshes; with no table
                // chosen the lifted comparison against null is false.
                if (tavolo.NumeroTavolo == TavoloSelezionato)
                {
                    ucTavolo.Select();
                }
                _ = wrpTavoli.Children.Add(ucTavolo);
            }

            // The takeaway tile is always added last, after all table tiles, whether or not a
            // takeaway account is open.
            UCTavolo btnAsporto = new UCTavolo()
            {
                Asporto = true
            };

            if (contoAsporto != null)
            {
                btnAsporto.Totale = contoAsporto.Totale;
                btnAsporto.NumeroCoperti = contoAsporto.NumeroCoperti;
            }

            btnAsporto.Colora();
            btnAsporto.TavoloClick += btnTavoloAsporto_Click;

            // Re-highlights the takeaway tile after a refresh when takeaway is the current choice.
            if (Asporto)
            {
                btnAsporto.Select();
            }

            _ = wrpTavoli.Children.Add(btnAsporto);
        }

        /// <summary>
        /// The tile raises TavoloClick with its table number as sender, which is unboxed below; any
        /// other sender type would make the cast throw.
        /// </summary>
        private void btnTavolo_Click(object sender, EventArgs e)
        {
            Asporto = false;
            if (MostraTastieraSuSchermo)
            {
                // Closes the keyboard that btnTavoloAsporto_Click may have opened, since a table
                // order has no name or address fields to type into.
                NativeMethods.CloseKeyboard(tastieraSuSchermo);
            }
            // Must be set before GeneraOrdinazione runs, because that method reads
            // TavoloSelezionato.Value.
            TavoloSelezionato = (int)sender;
            grdNominativoAsporto.Visibility = Visibility.Collapsed;
            stpCoperti.Visibility = Visibility.Visible;
            // GeneraOrdinazione fills stpOrdinazione with the table's unpaid items and returns the
            // open account, or null when the table has none; MostraContoTavolo then sets the cover
            // counter and highlighting from it.
            MostraContoTavolo(GeneraOrdinazione());
            btnTavoliPortate.IsEnabled = true;
            btnAnnulla.IsEnabled = true;
        }

        /// <summary>
        /// Queued at ApplicationIdle, so the label and the highlighting are updated only after
        /// pending layout and input work has finished.
        /// </summary>
        private void MostraContoTavolo(Conto conto)
        {
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                if (conto != null)
                {
                    // Counts every cover on the account, paid or not, while the bill trailer built
                    // by GeneraOrdinazione charges only unpaid covers; with no open account the
                    // counter restarts at 0.
                    txtNumeroCoperti.Content = conto.Coperti.Count.ToString();
                }
                else
                {
                    txtNumeroCoperti.Content = "0";
                }

                // Highlights only the tile whose number matches the choice; the takeaway tile is
                // always unselected here.
                foreach (UCTavolo control in wrpTavoli.Children)
                {
                    if (!control.Asporto && control.NumeroTavolo == TavoloSelezionato)
                    {
                        control.Select();
                    }
                    else
                    {
                        control.Unselect();
                    }
                }
            }));
        }

        /// <summary>
        /// Switches the form to takeaway mode: shows the name, time, phone and address fields,
        /// hides the cover counter and lists the takeaway accounts that are still open.
        /// </summary>
        private void btnTavoloAsporto_Click(object sender, EventArgs e)
        {
            Asporto = true;
            if (MostraTastieraSuSchermo)
            {
                // The returned process is kept in tastieraSuSchermo so btnTavolo_Click can close
                // this keyboard later.
                tastieraSuSchermo = NativeMethods.ShowKeyboard();
            }
            // No table is chosen in takeaway mode; code that reads TavoloSelezionato.Value must
            // therefore check Asporto first, as btnConfermaComanda_Click does.
            TavoloSelezionato = null;
            grdNominativoAsporto.Visibility = Visibility.Visible;
            stpCoperti.Visibility = Visibility.Collapsed;
            txtNominativoDestinatario.Focus();

            foreach (UCTavolo control in wrpTavoli.Children)
            {
                if (control.Asporto)
                {
                    control.Select();
                }
                else
                {
                    control.Unselect();
                }
            }
            MostraContiAsporto();
            btnTavoliPortate.IsEnabled = true;
            btnAnnulla.IsEnabled = true;
        }

        /// <summary>
        /// Builds one panel for each open takeaway account that still has unpaid items, showing
        /// recipient, optional time, phone and address, the items, an optional discount and the
        /// total.
        /// </summary>
        private void MostraContiAsporto()
        {
            stpOrdinazione.Children.Clear();
            List<Asporto> asporti = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).AsportoManager.GetAllContoAperto(IdUtente);
            if (asporti.Count > 0)
            {
                foreach (Asporto asporto in asporti)
                {
                    Conto conto = asporto.Conto;
                    decimal totaleConto = 0;
                    // Uses only the first comanda of each takeaway account and throws if there is
                    // none; btnConfermaComanda_Click creates takeaway accounts with exactly one
                    // comanda.
                    Comanda comanda = conto.Comande.First();
                    var consegnePortataNonPagate = new List<ConsegnaPortata>();
                    // Only deliveries still unpaid are shown, sorted by dish name; drinks are
                    // filtered and sorted the same way below.
                    consegnePortataNonPagate.AddRange(comanda.ConsegnePortata.Where(o => o.NonPagata).OrderBy(a => a.Portata.Nome));
                    var consegneBevandeNonPagate = new List<ConsegnaBevanda>();
                    consegneBevandeNonPagate.AddRange(comanda.ConsegneBevanda.Where(o => o.NonPagata).OrderBy(a => a.Bevanda.Nome));

                    // A takeaway whose items are all paid gets no panel at all.
                    if (consegnePortataNonPagate.Count > 0 || consegneBevandeNonPagate.Count > 0)
                    {
                        StackPanel pnlOrdinazione = ControlsUtility.GeneraStackPanelComanda(stpOrdinazione);
                        ControlsUtility.AddLabelToStackPanel(pnlOrdinazione, Presentation.Resources.Strings.UtilityPrint_PrintComanda_AsportoPer, string.Empty, asporto.NominativoDestinatario, 24, true);
                        if (!string.IsNullOrEmpty(asporto.Ora))
                        {
                            ControlsUtility.AddLabelToStackPanel(pnlOrdinazione, Presentation.Resources.Strings.WndTabletlblOraAsporto, string.Empty, asporto.Ora, 18, true);
                        }
                        if (!string.IsNullOrEmpty(asporto.Telefono))
                        {
                            ControlsUtility.AddLabelToStackPanel(pnlOrdinazione, Presentation.Resources.Strings.WndTabletlblTelefonoAsporto, string.Empty, asporto.Telefono, 18, true);
                        }
                        if (!string.IsNullOrEmpty(asporto.Indirizzo))
                        {
                            ControlsUtility.AddLabelToStackPanel(pnlOrdinazione, Presentation.Resources.Strings.WndTabletlblIndirizzoAsporto, string.Empty, asporto.Indirizzo, 18, true);
                        }

                        ControlsUtility.MostraComanda(pnlOrdinazione, comanda.Cameriere, consegnePortataNonPagate, consegneBevandeNonPagate, ref totaleConto, ScalaCostoIngrediente);

                        // An empty label used as a spacer between the items and the totals.
                        ControlsUtility.AddLabelToStackPanel(pnlOrdinazione, "", 18, true, false);

                        // Only a discount can turn on the separator bar here, since takeaway bills
                        // add no cover or service lines.
                        bool mostraCoperto = false;
                        if (conto.Sconto != null)
                        {
                            mostraCoperto = true;
                            ControlsUtility.AddLabelToStackPanel(pnlOrdinazione, Presentation.Resources.Strings.WndMostraContoSconto, string.Empty, "-" + conto.Sconto + Presentation.Resources.Strings.ValutaConSpazio, 18, true);
                            // The discount never drives the total below zero: 30 minus 5 gives 25,
                            // while 12 minus 15 gives 0.
                            totaleConto = totaleConto - conto.Sconto > 0 ? totaleConto - conto.Sconto.Value : 0;
                        }

                        if (mostraCoperto)
                        {
                            ControlsUtility.AddHorizontalBarToStackPanel(pnlOrdinazione);
                        }

                        ControlsUtility.AddLabelToStackPanel(pnlOrdinazione, Presentation.Resources.Strings.WndTablet_GeneraOrdinazione_Totale, string.Empty, totaleConto + Presentation.Resources.Strings.ValutaConSpazio, 24, true);
                    }
                }
            }
        }

        /// <summary>
        /// Drops the current table or takeaway choice and its entered details, but leaves the
        /// dishes and drinks already added.
        /// </summary>
        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ResetSchermataTavoli();
        }
        #endregion

        #region Controlli coperti

        /// <summary>
        /// The cover count never goes below 0.
        /// </summary>
        private void btnMeno_Click(object sender, RoutedEventArgs e)
        {
            var quantita = int.Parse(txtNumeroCoperti.Content.ToString());
            if (quantita > 0)
            {
                quantita--;
                txtNumeroCoperti.Content = quantita.ToString();
            }
        }

        /// <summary>
        /// No upper bound is applied; the value is later parsed as an int and used as the number of
        /// covers to create.
        /// </summary>
        private void btnPiu_Click(object sender, RoutedEventArgs e)
        {
            var quantita = int.Parse(txtNumeroCoperti.Content.ToString());
            quantita++;
            txtNumeroCoperti.Content = quantita.ToString();
        }
        #endregion

        #region Generazione portate da tavolo

        /// <summary>
        /// Clears and rebuilds the bill panel for the chosen table and returns its unsaved account,
        /// or null when the table has no open account, in which case the panel is left empty.
        /// </summary>
        private Conto GeneraOrdinazione()
        {
            stpOrdinazione.Children.Clear();
            // Requires TavoloSelezionato to hold a value; callers set it before this call.
            Conto conto = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.GetNonSaldatoByTavolo(IdUtente, TavoloSelezionato.Value);
            if (conto != null)
            {
                decimal totaleConto = 0;

                // Counts only comande that still have unpaid items, so a fully paid comanda gets
                // no number and the numbers stay consecutive.
                int numeroComanda = 1;
                // Cicla tutte le comande del conto
                foreach (Comanda comanda in conto.Comande.OrderBy(o => o.Data))
                {
                    var consegnePortata = new List<ConsegnaPortata>();
                    consegnePortata.AddRange(comanda.ConsegnePortata.Where(o => o.NonPagata).OrderBy(a => a.Portata.Nome));

                    var consegneBevande = new List<ConsegnaBevanda>();
                    consegneBevande.AddRange(comanda.ConsegneBevanda.Where(o => o.NonPagata).OrderBy(a => a.Bevanda.Nome));

                    if (consegnePortata.Count > 0 || consegneBevande.Count > 0)
                    {
                        StackPanel pnlOrdinazione = ControlsUtility.GeneraStackPanelComanda(stpOrdinazione);
                        ControlsUtility.AddLabelToStackPanel(pnlOrdinazione, Presentation.Resources.Strings.WndTablet_GeneraOrdinazione_ComandaN + (numeroComanda) + "", 24, true, false);
                        // MostraComanda adds the price of the listed items to totaleConto through
                        // the ref parameter; the service, cover and discount lines below start
                        // from that subtotal.
                        ControlsUtility.MostraComanda(pnlOrdinazione, comanda.Cameriere, consegnePortata, consegneBevande, ref totaleConto, ScalaCostoIngrediente);
                        numeroComanda++;
                    }
                }

                // The trailer panel is always added, even when it ends up holding only the total.
                StackPanel pnlOrdinazioneTrailer = ControlsUtility.GeneraStackPanelComanda(stpOrdinazione);

                // SOLO IN VISUALIZZAZIONE
                // Servizio, coperto e sconto sono mostrati in coda alle comande
                bool mostraCoperto = false;

                if (ServizioAttivo)
                {
                    // Service is taken on the item subtotal only, before covers are added, rounded
                    // to cents with Math.Round's default to-even rule: 47.30 at 10% gives 4.73,
                    // and 33.35 at 10% gives 3.335, which rounds to 3.34.
                    decimal costoServizio = Math.Round(totaleConto * PercentualeServizio / 100m, 2);
                    if (costoServizio > 0)
                    {
                        mostraCoperto = true;
                        ControlsUtility.AddLabelToStackPanel(pnlOrdinazioneTrailer, Presentation.Resources.Strings.WndMostraContoServizio, string.Empty, costoServizio + Presentation.Resources.Strings.ValutaConSpazio, 18, true);
                        totaleConto += costoServizio;
                    }
                }

                if (CopertoAttivo)
                {
                    // Only unpaid covers are charged; covers already paid are left out of both the
                    // count and the cost.
                    int numeroCoperti = conto.Coperti.Count(o => !o.Pagato);
                    if (numeroCoperti > 0)
                    {
                        mostraCoperto = true;
                        // For example 3 unpaid covers at 2.50 give 7.50, shown as "x3" next to the
                        // amount.
                        decimal costoCoperti = numeroCoperti * CostoCoperto;
                        ControlsUtility.AddLabelToStackPanel(pnlOrdinazioneTrailer, Presentation.Resources.Strings.WndMostraContoCoperto, "x" + numeroCoperti, costoCoperti + Presentation.Resources.Strings.ValutaConSpazio, 18, true);
                        totaleConto += costoCoperti;
                    }
                }

                if (conto.Sconto != null)
                {
                    mostraCoperto = true;
                    ControlsUtility.AddLabelToStackPanel(pnlOrdinazioneTrailer, Presentation.Resources.Strings.WndMostraContoSconto, string.Empty, "-" + conto.Sconto + Presentation.Resources.Strings.ValutaConSpazio, 18, true);
                    // The discount comes last and is clamped at zero: items 40.00 plus 4.00
                    // service plus 5.00 covers gives 49.00, and a discount of 10 leaves 39.00.
                    totaleConto = totaleConto - conto.Sconto > 0 ? totaleConto - conto.Sconto.Value : 0;
                }

                if (mostraCoperto)
                {
                    ControlsUtility.AddHorizontalBarToStackPanel(pnlOrdinazioneTrailer);
                }

                ControlsUtility.AddLabelToStackPanel(pnlOrdinazioneTrailer, Presentation.Resources.Strings.WndTablet_GeneraOrdinazione_Totale, string.Empty, totaleConto + Presentation.Resources.Strings.ValutaConSpazio, 24, true);
            }
            return conto;
        }
        #endregion


        #region Gestione asporto
        /// <summary>
        /// Setting Handled to true stops the typed text from reaching the box.
        /// </summary>
        private void txtOraAsporto_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textbox = (TextBox)sender;
            // Once the hour box already holds two characters every further keystroke is rejected;
            // below that, IsTextAllowed decides, so "1" followed by "5" is accepted and "1"
            // followed by "a" is rejected.
            e.Handled = textbox.Text.Length == 2 ? true : IsTextAllowed(e.Text);
        }

        private void txtTelefonoAsporto_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textbox = (TextBox)sender;
            // Same rule as the hour box with a limit of 15 characters, so the phone box accepts
            // digits only.
            e.Handled = textbox.Text.Length == 15 ? true : IsTextAllowed(e.Text);
        }

        /// <summary>
        /// Returns true when the text contains no digit at all, and the handlers above then reject
        /// the input; text holding a digit returns false and is let through.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            return !DigitRegex().IsMatch(text);
        }

        /// <summary>
        /// Matches any single ASCII digit from 0 to 9 anywhere in the input.
        /// </summary>
        [GeneratedRegex("[0-9]")]
        private static partial Regex DigitRegex();
        #endregion

        #region Gestione portate
        /// <summary>
        /// Each selection adds a new dish tile, so picking the same dish twice gives two separate
        /// tiles with their own quantity and options.
        /// </summary>
        private void dtgPortate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dtgPortate.SelectedItem != null)
            {
                // The tile receives the keyboard setting so it can decide whether to show the
                // on-screen keyboard for its own fields.
                UCPortata ucPortata = new UCPortata(MostraTastieraSuSchermo);
                ucPortata.ShowPortata((Portata)dtgPortate.SelectedItem);
                ucPortata.RimuoviClick += RimuoviPortataClick;
                _ = wrpPortate.Children.Add(ucPortata);
                // Clearing the selection lets the same row be picked again; the SelectionChanged
                // this clear raises has a null SelectedItem and is skipped by the check above.
                dtgPortate.UnselectAll();
            }
        }

        private void txtCercaPortata_TextChanged(object sender, TextChangedEventArgs e)
        {
            SearchPortate();
        }

        /// <summary>
        /// The tile raises RimuoviClick with itself as sender, so this removes exactly the tile
        /// that was clicked.
        /// </summary>
        private void RimuoviPortataClick(object sender, EventArgs e)
        {
            wrpPortate.Children.Remove((UCPortata)sender);
        }

        private void btnPortateBevande_Click(object sender, RoutedEventArgs e)
        {
            grdPortate.Visibility = Visibility.Collapsed;
            grdBevande.Visibility = Visibility.Visible;
        }
        #endregion

        #region Gestione bevande
        /// <summary>
        /// Works like the dish grid: each selection adds a new drink tile and the selection is
        /// cleared so the row can be picked again.
        /// </summary>
        private void dtgBevande_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dtgBevande.SelectedItem != null)
            {
                UCBevanda ucBevanda = new UCBevanda(MostraTastieraSuSchermo);
                ucBevanda.ShowBevanda((Bevanda)dtgBevande.SelectedItem);
                ucBevanda.RimuoviClick += RimuoviBevandaClick;
                _ = wrpBevande.Children.Add(ucBevanda);

                dtgBevande.UnselectAll();
            }
        }

        private void txtCercaBevanda_TextChanged(object sender, TextChangedEventArgs e)
        {
            SearchBevande();
        }

        /// <summary>
        /// Removes only the drink tile that raised the event; the order is rebuilt from the
        /// remaining tiles when it is sent.
        /// </summary>
        private void RimuoviBevandaClick(object sender, EventArgs e)
        {
            wrpBevande.Children.Remove((UCBevanda)sender);
        }

        /// <summary>
        /// Goes back to the dishes without losing the drinks already added.
        /// </summary>
        private void btnBevandePortate_Click(object sender, RoutedEventArgs e)
        {
            grdPortate.Visibility = Visibility.Visible;
            grdBevande.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The summary is rebuilt each time this button is used, so edits made after returning to
        /// the drinks are reflected.
        /// </summary>
        private void btnBevandeRiepilogo_Click(object sender, RoutedEventArgs e)
        {
            grdRiepilogo.Visibility = Visibility.Visible;
            grdBevande.Visibility = Visibility.Collapsed;
            GeneraRiepilogo();
        }
        #endregion

        #region Gestione riepilogo ordinazione
        /// <summary>
        /// Builds the summary from the current tiles, not from saved data: a title with the
        /// takeaway details or with the table and covers, then the items and their total.
        /// </summary>
        private void GeneraRiepilogo()
        {
            stpRiepilogo.Children.Clear();
            string titoloRiepilogo;
            if (Asporto)
            {
                // The time text is built from the hour and minute boxes; minutes are ignored when
                // no hour was typed.
                string oraAsporto = null;
                if (!string.IsNullOrWhiteSpace(txtOraAsporto.Text))
                {
                    var sbOra = new System.Text.StringBuilder();
                    sbOra.Append(txtOraAsporto.Text);
                    if (!string.IsNullOrWhiteSpace(txtMinutiAsporto.Text))
                    {
                        _ = sbOra.Append(':');
                        // A one-digit minute gets a leading zero: hour "9" and minute "5" become
                        // "9:05", while "45" is used as typed. The hour is never padded.
                        _ = sbOra.Append(txtMinutiAsporto.Text.Length == 1 ? "0" + txtMinutiAsporto.Text : txtMinutiAsporto.Text);
                    }
                    oraAsporto = sbOra.ToString();
                }


                // Phone and address each go on their own line and appear only when not blank.
                titoloRiepilogo = Presentation.Resources.Strings.WndTablet_GeneraRiepilogo_AsportoPer + txtNominativoDestinatario.Text + (string.IsNullOrEmpty(oraAsporto) ? string.Empty : " - " + Presentation.Resources.Strings.WndTabletlblOraAsporto + " " + oraAsporto) + (string.IsNullOrWhiteSpace(txtTelefonoAsporto.Text) ? string.Empty : "\n" + Presentation.Resources.Strings.WndTabletlblTelefonoAsporto + " " + txtTelefonoAsporto.Text) + (string.IsNullOrWhiteSpace(txtIndirizzoAsporto.Text) ? string.Empty : "\n" + Presentation.Resources.Strings.WndTabletlblIndirizzoAsporto + " " + txtIndirizzoAsporto.Text);
            }
            else
            {
                // Uses the cached list of active tables; when the chosen number is not in it, or
                // the table has a blank name, the title falls back to the bare number.
                Tavolo tavoloSelezionato = TavoliAttivi.Find(o => o.NumeroTavolo == TavoloSelezionato);
                if (tavoloSelezionato != null && !string.IsNullOrWhiteSpace(tavoloSelezionato.Nome))
                {
                    titoloRiepilogo = Presentation.Resources.Strings.WndTablet_GeneraRiepilogo_TavoloN + tavoloSelezionato.NumeroENome + Presentation.Resources.Strings.WndTablet_GeneraRiepilogo_Coperti + (txtNumeroCoperti.Content?.ToString());
                }
                else
                {
                    titoloRiepilogo = Presentation.Resources.Strings.WndTablet_GeneraRiepilogo_TavoloN + TavoloSelezionato + Presentation.Resources.Strings.WndTablet_GeneraRiepilogo_Coperti + (txtNumeroCoperti.Content?.ToString());
                }
            }
            ControlsUtility.AddLabelToStackPanel(stpRiepilogo, titoloRiepilogo, 28, true, false);

            // Recupero la comanda in modo tale da riutilizzare la classe di utility
            Comanda comanda = GetComandaForRiepilogo();
            var consegnePortata = new List<ConsegnaPortata>();
            // The deliveries come from tiles that have just been turned into objects, and only
            // those not marked Pagata are listed, sorted by name.
            consegnePortata.AddRange(comanda.ConsegnePortata.Where(o => !o.Pagata).OrderBy(a => a.Portata.Nome));

            var consegneBevande = new List<ConsegnaBevanda>();
            consegneBevande.AddRange(comanda.ConsegneBevanda.Where(o => !o.Pagata).OrderBy(a => a.Bevanda.Nome));

            // With no dishes and no drinks the summary holds only the title and no total.
            if (consegnePortata.Count > 0 || consegneBevande.Count > 0)
            {
                decimal totaleRiepilogo = 0;
                // The waiter name shown is the one from local settings, the same one GetComanda
                // will store.
                ControlsUtility.MostraComanda(stpRiepilogo, Cameriere, consegnePortata, consegneBevande, ref totaleRiepilogo, ScalaCostoIngrediente);
                ControlsUtility.AddLabelToStackPanel(stpRiepilogo, "\n" + Presentation.Resources.Strings.WndTablet_GeneraOrdinazione_Totale, string.Empty, "\n" + totaleRiepilogo + Presentation.Resources.Strings.ValutaConSpazio, 24, true);
            }
        }

        /// <summary>
        /// Leaves the summary for the drinks grid; nothing has been saved at this point.
        /// </summary>
        private void btnRiepilogoBevande_Click(object sender, RoutedEventArgs e)
        {
            grdRiepilogo.Visibility = Visibility.Collapsed;
            grdBevande.Visibility = Visibility.Visible;
        }
        #endregion

        #region Gestione Invio
        /// <summary>
        /// Discards the order being built after a confirmation dialog; nothing already saved is
        /// changed.
        /// </summary>
        private void btnAnnullaTutto_Click(object sender, RoutedEventArgs e)
        {
            WndMessageBox wndMessageBox = new WndMessageBox() { FinestraDiConferma = true, Testo = Presentation.Resources.Strings.ConfermaAnnullamentoComanda };
            wndMessageBox.MostraMessaggio();
            var result = wndMessageBox.ShowDialog();
            // ShowDialog returns bool?; only an explicit true confirms, so closing the dialog any
            // other way keeps the order.
            if (result == true)
            {
                if (SingolaOrdinazione)
                {
                    Esci();
                    return;
                }

                ResetTutto();
            }
        }

        /// <summary>
        /// Saves the order built from the tiles, then closes the window in single-order mode or
        /// resets it for the next order.
        /// </summary>
        private void btnConfermaComanda_Click(object sender, RoutedEventArgs e)
        {
            Conto conto;
            if (Asporto)
            {
                // The pickup time is built exactly as in GeneraRiepilogo, so the saved time
                // matches the one shown in the summary.
                string oraAsporto = null;
                if (!string.IsNullOrWhiteSpace(txtOraAsporto.Text))
                {
                    var sbOra = new System.Text.StringBuilder();
                    sbOra.Append(txtOraAsporto.Text);
                    if (!string.IsNullOrWhiteSpace(txtMinutiAsporto.Text))
                    {
                        _ = sbOra.Append(':');
                        _ = sbOra.Append(txtMinutiAsporto.Text.Length == 1 ? "0" + txtMinutiAsporto.Text : txtMinutiAsporto.Text);
                    }

                    oraAsporto = sbOra.ToString();
                }

                var asporto = new Asporto()
                {
                    NominativoDestinatario = txtNominativoDestinatario.Text,
                    Ora = oraAsporto,
                    Telefono = txtTelefonoAsporto.Text,
                    Indirizzo = txtIndirizzoAsporto.Text
                };
                // Each takeaway order opens its own new account; it is never merged with an
                // earlier takeaway account.
                conto = new Conto() { IdUtente = IdUtente };
                conto.DataUltimaModifica = DateTime.Now;
                asporto.IdConto = conto.Id;
                asporto.Conto = conto;
                asporto.IdUtente = IdUtente;
                asporto.DataUltimaModifica = DateTime.Now;
                // GetComanda uses conto.Id as IdConto, so the account object must exist before the
                // comanda is built.
                Comanda comanda = GetComanda(conto);
                asporto.Conto.Comande.Add(comanda);
                // The returned list of accounts still open is kept for the next PopolaTavoli,
                // which ResetTutto triggers straight away.
                tavoliContoApertoTmp = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).AsportoManager.Add(asporto);
            }
            else
            {
                // Looks up the table's unsaved account; the comande on it are replaced below in
                // any case.
                conto = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.GetNonSaldatoByTavoloNoComande(IdUtente, TavoloSelezionato.Value);

                // Se il conto da aggiornare non esiste, ne viene aperto uno, altrimenti riuteilizziamo quello già esitente
                if (conto == null)
                {
                    // A new account is tied to the table's id, looked up from its number.
                    Guid idTavolo = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).TavoloManager.GetByNumero(IdUtente, TavoloSelezionato.Value).Id;
                    conto = new Conto() { IdTavolo = idTavolo, IdUtente = IdUtente };
                    conto.DataUltimaModifica = DateTime.Now;
                    // A new account gets one cover for each unit on the counter; with 0 on the
                    // counter it is opened without covers.
                    int numeroCoperti = int.Parse(txtNumeroCoperti.Content.ToString());
                    for (int i = 0; i < numeroCoperti; i++)
                    {
                        conto.Coperti.Add(new Coperto() { IdConto = conto.Id, IdUtente = IdUtente, DataUltimaModifica = DateTime.Now });
                    }
                    conto.Comande.Add(GetComanda(conto));

                    // Saves the account with its covers and its single comanda in one call.
                    tavoliContoApertoTmp = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.Add(conto);
                }
                else
                {
                    // Iniziamo fin da subito con verificare il numero di coperti, non la sola variabilità sul tavolo
                    int differenzaCoperti = int.Parse(txtNumeroCoperti.Content.ToString()) - conto.Coperti.Count;
                    // Compares the counter with the covers already on the account: counter 5
                    // against 3 stored gives +2, counter 2 against 4 gives -2.
                    if (differenzaCoperti != 0)
                    {
                        // Il numero attuale di coperti è superiore a quello gestito a DB
                        // aggiungiamo quanto necessario il numero di coperti a DB
                        if (differenzaCoperti > 0)
                        {
                            for (int i = 0; i < differenzaCoperti; i++)
                            {
                                // Each extra cover is stored right away through CopertoManager;
                                // conto.Coperti itself is not extended here.
                                DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).CopertoManager.Add(new Coperto() { IdConto = conto.Id, IdUtente = IdUtente, DataUltimaModifica = DateTime.Now });
                            }
                        }
                        else
                        {
                            // Il numero attuale di coperti è inferiore a quello gestito a DB
                            // Cicliamo i coperti nello stato Pagato=0 fin quando non raggiungiamo la variazione prevista 
                            // E andremo a rimuovere a DB quel numero di coperti
                            for (int i = differenzaCoperti; i < 0; i++)
                            {
                                // Each pass removes the first unpaid cover still on the account;
                                // when none is left the remaining passes do nothing, so paid
                                // covers are never removed and the count can stay above the
                                // counter.
                                Coperto coperto = conto.Coperti.Where(o => !o.Pagato).FirstOrDefault();
                                if (coperto != null)
                                {
                                    _ = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).CopertoManager.Remove(coperto.Id);
                                    _ = conto.Coperti.Remove(coperto);
                                }
                            }
                        }
                    }
                    // After this the account carries only the new comanda, built from the tiles
                    // now on screen.
                    conto.Comande.Clear();
                    conto.Comande.Add(GetComanda(conto));
                    conto.DataUltimaModifica = DateTime.Now;

                    // Modify returns the open-account list, used by the next PopolaTavoli just as
                    // after an Add.
                    tavoliContoApertoTmp = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.Modify(conto);
                }
            }
            if (SingolaOrdinazione)
            {
                Esci();
                return;
            }

            ResetTutto();
        }


        /// <summary>
        /// Turns the dish and drink tiles into a comanda ready to save: one delivery record per
        /// unit of quantity, linked by id to the given account.
        /// </summary>
        private Comanda GetComanda(Conto conto)
        {
            Comanda comanda = new Comanda()
            {
                IdConto = conto.Id,
                Data = DateTime.Now,
                Cameriere = Cameriere
            };
            comanda.DataUltimaModifica = DateTime.Now;
            comanda.IdUtente = IdUtente;
            // An unchecked "print automatically" box marks the comanda as already printed, so it
            // will not be printed later.
            comanda.ComandePortateStampate = !chkStampaPortate.IsChecked.Value;
            comanda.ComandeBevandeStampate = !chkStampaBevande.IsChecked.Value;

            #region Comanda Portate
            foreach (UCPortata ucPortata in wrpPortate.Children)
            {
                // A tile with quantity 3 yields three identical delivery records, each with its
                // own ingredient lists, note and course.
                for (int i = 0; i < ucPortata.Quantita; i++)
                {
                    // DataConsegna stays null only when the "already processed" box is explicitly
                    // unchecked; a checked or indeterminate box records the current time.
                    var consegna = new ConsegnaPortata()
                    {
                        IdComanda = comanda.Id,
                        IdPortata = ucPortata.Portata.Id,
                        IdUtente = IdUtente,
                        DataConsegna = chkEvasaPortate.IsChecked == false ? null : DateTime.Now
                    };
                    consegna.DataUltimaModifica = DateTime.Now;
                    foreach (Ingrediente ingrediente in ucPortata.Ingredienti)
                    {
                        // The photo is cleared on each ingredient before it is attached to the
                        // delivery.
                        ingrediente.Foto = null;
                        consegna.Ingredienti.Add(ingrediente);
                    }
                    foreach (Ingrediente ingrediente in ucPortata.IngredientiRimossi)
                    {
                        ingrediente.Foto = null;
                        consegna.IngredientiRimossi.Add(ingrediente);
                    }
                    consegna.Note = ucPortata.Note;
                    consegna.Uscita = ucPortata.Uscita;
                    comanda.ConsegnePortata.Add(consegna);
                }
            }
            #endregion

            #region Comanda Bevande
            foreach (UCBevanda ucBevanda in wrpBevande.Children)
            {
                // Drinks also get one delivery per unit; they carry a note but no ingredient lists
                // or course.
                for (int i = 0; i < ucBevanda.Quantita; i++)
                {
                    var consegna = new ConsegnaBevanda()
                    {
                        IdComanda = comanda.Id,
                        IdBevanda = ucBevanda.Bevanda.Id,
                        Note = ucBevanda.Note,
                        IdUtente = IdUtente,
                        DataConsegna = chkEvasaBevande.IsChecked == false ? null : DateTime.Now
                    };
                    consegna.DataUltimaModifica = DateTime.Now;
                    comanda.ConsegneBevanda.Add(consegna);
                }
            }
            #endregion

            return comanda;
        }

        /// <summary>
        /// Builds the same deliveries as GetComanda but for display only: no account id, no print
        /// flags or delivery times, and with the Portata and Bevanda objects attached, since
        /// GeneraRiepilogo sorts and shows items by their names.
        /// </summary>
        private Comanda GetComandaForRiepilogo()
        {
            var comanda = new Comanda()
            {
                Data = DateTime.Now
            };
            comanda.DataUltimaModifica = DateTime.Now;
            comanda.IdUtente = IdUtente;

            #region Comanda Portate
            foreach (UCPortata ucPortata in wrpPortate.Children)
            {
                for (int i = 0; i < ucPortata.Quantita; i++)
                {
                    var consegna = new ConsegnaPortata()
                    {
                        IdComanda = comanda.Id,
                        IdPortata = ucPortata.Portata.Id,
                        Portata = ucPortata.Portata,
                        IdUtente = IdUtente
                    };
                    consegna.DataUltimaModifica = DateTime.Now;
                    foreach (Ingrediente ingrediente in ucPortata.Ingredienti)
                    {
                        ingrediente.Foto = null;
                        consegna.Ingredienti.Add(ingrediente);
                    }
                    foreach (Ingrediente ingrediente in ucPortata.IngredientiRimossi)
                    {
                        ingrediente.Foto = null;
                        consegna.IngredientiRimossi.Add(ingrediente);
                    }
                    consegna.Note = ucPortata.Note;
                    consegna.Uscita = ucPortata.Uscita;
                    comanda.ConsegnePortata.Add(consegna);
                }
            }
            #endregion

            #region Comanda Bevande
            foreach (UCBevanda ucBevanda in wrpBevande.Children)
            {
                for (int i = 0; i < ucBevanda.Quantita; i++)
                {
                    var consegna = new ConsegnaBevanda()
                    {
                        IdComanda = comanda.Id,
                        IdBevanda = ucBevanda.Bevanda.Id,
                        Bevanda = ucBevanda.Bevanda,
                        Note = ucBevanda.Note,
                        IdUtente = IdUtente
                    };
                    consegna.DataUltimaModifica = DateTime.Now;
                    comanda.ConsegneBevanda.Add(consegna);
                }
            }
            #endregion

            return comanda;
        }
        #endregion

        #region Gestione Uscita
        /// <summary>
        /// Closes the window without saving the order being built.
        /// </summary>
        private void btnEsci_Click(object sender, RoutedEventArgs e)
        {
            Esci();
        }

        private void Esci()
        {
            // Stops the timer first, so no further tick queues a table refresh after the window is
            // gone.
            tmrUpdateTavoli.Dispose();
            ControlsUtility.ChiudiFinestra(this, true);
        }
        #endregion

        #region Gestione reset interfaccia
        /// <summary>
        /// Returns the window to its starting state after a send or a cancel: empty order tiles,
        /// the tables grid in view, cleared searches and default checkbox states.
        /// </summary>
        private void ResetTutto()
        {
            wrpBevande.Children.Clear();
            wrpPortate.Children.Clear();
            grdTavoli.Visibility = Visibility.Visible;
            grdRiepilogo.Visibility = Visibility.Collapsed;
            ResetSchermataTavoli();
            // Emptying the search boxes fires their TextChanged handlers, which reload both grids
            // with every active item.
            txtCercaPortata.Text = "";
            txtCercaBevanda.Text = "";
            chkEvasaBevande.IsChecked = false;
            chkEvasaPortate.IsChecked = false;
            // Print checkboxes go back to checked and enabled, while the "already processed" ones
            // go back to unchecked, matching the rule kept by the two Evasa handlers.
            chkStampaPortate.IsChecked = true;
            chkStampaBevande.IsChecked = true;
            chkStampaPortate.IsEnabled = true;
            chkStampaBevande.IsEnabled = true;
        }

        /// <summary>
        /// Clears the table or takeaway choice together with all the takeaway fields and the cover
        /// counter, then rebuilds the tiles and empties the bill panel.
        /// </summary>
        private void ResetSchermataTavoli()
        {
            foreach (UCTavolo control in wrpTavoli.Children)
            {
                control.Unselect();
            }
            btnTavoliPortate.IsEnabled = false;
            btnAnnulla.IsEnabled = false;
            txtNumeroCoperti.Content = "0";
            txtNominativoDestinatario.Text = String.Empty;
            txtOraAsporto.Text = String.Empty;
            txtMinutiAsporto.Text = String.Empty;
            txtTelefonoAsporto.Text = String.Empty;
            txtIndirizzoAsporto.Text = String.Empty;
            Asporto = false;
            // The selection state is cleared before PopolaTavoli so that the rebuilt tiles come up
            // with none highlighted.
            TavoloSelezionato = null;
            stpCoperti.Visibility = Visibility.Visible;
            grdNominativoAsporto.Visibility = Visibility.Collapsed;
            PopolaTavoli();
            stpOrdinazione.Children.Clear();
        }
        #endregion

        #region Gestione collegamenti esterni
        private void btnLinkToSite_Click(object sender, RoutedEventArgs e)
        {
            // UseShellExecute hands the address to the shell, which opens it with the default
            // handler instead of trying to run it as a program.
            _ = Process.Start(new ProcessStartInfo("https://www.vendor-site.example") { UseShellExecute = true });
        }
        #endregion

        #region Gestione Dispose
        /// <summary>
        /// Standard dispose pattern; the timer is the only resource released.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check covers a timer that was never created because construction failed
                // before that step.
                tmrUpdateTavoli?.Dispose();
            }
        }
        #endregion

        #region Evasioni

        /// <summary>
        /// An order marked as already processed is not printed: checking the box unchecks and locks
        /// "print automatically", and unchecking it only unlocks it, leaving it unchecked.
        /// </summary>
        private void ChkEvasaPortate_Click(object sender, RoutedEventArgs e)
        {
            if (chkEvasaPortate.IsChecked.Value)
            {

                chkStampaPortate.IsChecked = false;
                chkStampaPortate.IsEnabled = false;
            }
            else
            {
                chkStampaPortate.IsEnabled = true;
            }
        }

        /// <summary>
        /// Same rule as for dishes, applied to the drink checkboxes.
        /// </summary>
        private void ChkEvasaBevande_Click(object sender, RoutedEventArgs e)
        {
            if (chkEvasaBevande.IsChecked.Value)
            {

                chkStampaBevande.IsChecked = false;
                chkStampaBevande.IsEnabled = false;
            }
            else
            {
                chkStampaBevande.IsEnabled = true;
            }
        }
        #endregion

    }
}
