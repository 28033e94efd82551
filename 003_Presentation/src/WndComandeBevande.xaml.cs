/*
 * Runs the drinks-department order screen. A thread-pool timer calls UpdateGui every 35 seconds,
 * starting at once. UpdateGui asks the server for open orders and merges them into the shared
 * comande list under the isRefreshing lock. It then posts a UI-thread pass that sounds an alert
 * for new pending orders, prints them, and rebuilds the order tiles. Button handlers deliver,
 * delete or reprint drinks for the selected tile and then call PopolaComande again. The print
 * counter and the map of printed orders live on MainWindow, and each server call retries up to
 * three times before the application shuts down.
 */
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Objects.Base;
using Presentation.Magazzino;
using Presentation.Resources;
using Presentation.Tablet;
using Presentation.UserControls;
using Presentation.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using static DataAccessLayerProxy.Managers.Base.DataAccess;

namespace Presentation
{
    /// <summary>
    /// Comande per il reparto bevande
    /// </summary>
    public partial class WndComandeBevande : Window, IDisposable
    {
        /// <summary>
        /// Stored on MainWindow, so the counter keeps running across every instance of this window
        /// opened from the same MainWindow.
        /// </summary>
        public int NumeroStampa
        {
            set => MainWindow.numeroStampeComandeBevande = value;
            get => MainWindow.numeroStampeComandeBevande;
        }

        /// <summary>
        /// Maps an order id to the print number it first got, so a reprint shows the same number as
        /// the first ticket.
        /// </summary>
        public Dictionary<Guid, int> ComandeStampate
        {
            set => MainWindow.stampeBevandeEffettuate = value;
            get => MainWindow.stampeBevandeEffettuate;
        }
        
        private List<Impostazione> _impostazioni;

        /// <summary>
        /// Loaded from the server on first use and then cached for the life of the window, so
        /// settings changed later are only seen after the window is reopened.
        /// </summary>
        private List<Impostazione> Impostazioni
        {
            get
            {
                if (_impostazioni == null)
                    _impostazioni = GetInstance(Strings.Lingua).ImpostazioneManager.GetAll(MainWindow.IdUtente);
                return _impostazioni;
            }
        }

        /// <summary>
        /// Each flag below needs its setting to be present with a parseable value: Find returns
        /// null for a missing name and Parse throws on bad text.
        /// </summary>
        private bool SuoniAbilitati => bool.Parse(Impostazioni.Find(o => o.Nome == Settings.AbilitaSuoniComandeBevande).Valore);

        private bool StampaComandeBevande => bool.Parse(Impostazioni.Find(o => o.Nome == Settings.StampaComandeBevande).Valore);

        private bool StampaPortateSuBevande => bool.Parse(Impostazioni.Find(o => o.Nome == Settings.StampaPortateSuBevande).Valore);

        private bool VisualizzaNomiTavoli => bool.Parse(Impostazioni.Find(o => o.Nome == Settings.VisualizzaNomiTavoli).Valore);

        /// <summary>
        /// Shifts the stored size down by two, with a floor of one: a stored 5 gives 3, while a
        /// stored 2 or 0 gives 1.
        /// </summary>
        private int DimensioneCaratteri => int.Parse(Impostazioni.Find(o => o.Nome == Settings.DimensioniCaratteriStampa).Valore) <= 2 ? 1 : (int.Parse(Impostazioni.Find(o => o.Nome == Settings.DimensioniCaratteriStampa).Valore) - 2);

        private static string StampantePortate => LocalSettings.Default.StampantePortate;

        private static string StampanteBevande => LocalSettings.Default.StampanteBevande;

        private readonly Timer tmrUpdateBevande;
        private List<Comanda> comande = new List<Comanda>();
        private Comanda comandaSelezionata;
        private List<Guid> BevandeSelezionatePerEvasione { get; set; }
        /// <summary>
        /// Timer period in milliseconds.
        /// </summary>
        private readonly int intervalloAggiornamento = 35000;
        /// <summary>
        /// Guards the comande list, which the timer thread and the UI-thread handlers both read and
        /// rewrite.
        /// </summary>
        private readonly object isRefreshing = new object();
        private readonly MainWindow MainWindow;
        /// <summary>
        /// Set by the chkConto checkbox. When it is true, refreshes also fetch tables and takeaways
        /// for ucConti.
        /// </summary>
        private bool UpdateTavoli;
        /// <summary>
        /// Shared by the fetch loop and the print loop. Every success resets it to zero, and three
        /// consecutive failures end the application.
        /// </summary>
        private int numeroTentativo;
        private readonly int numeroTentativiSincronizzazione = 3;
        private bool skipUpdate;
        /// <summary>
        /// Milliseconds. A refresh slower than this makes the next timer tick do nothing.
        /// </summary>
        private readonly int slowResponseTreshold = 2000;

        public WndComandeBevande(MainWindow MainWindow)
        {
            this.MainWindow = MainWindow;
            InitializeComponent();
            // Due time 0 makes the first refresh run right away on a thread-pool thread, possibly
            // before the rest of the constructor finishes.
            tmrUpdateBevande = new Timer(UpdateGui, null, 0, intervalloAggiornamento);
            BevandeSelezionatePerEvasione = new List<Guid>();
            InizializzaStringhe();
        }

        private void InizializzaStringhe()
        {
            lblBtnOrdinazione.Content = Strings.BtnOrdinazione;
            lblBtnCaricaMagazzino.Content = Strings.BtnCaricaMagazzino;
            lblBtnScaricaMagazzino.Content = Strings.BtnScaricaMagazzino;
            lblBtnEvadiComanda.Content = Strings.BtnEvadiComanda;
            lblBtnAnnullaEvasioneComanda.Content = Strings.BtnAnnullaEvasioneComanda;
            lblBtnEvadiComandaParziale.Content = Strings.BtnEvadiComandaParziale;
            lblBtnStampaComanda.Content = Strings.BtnStampaComanda;
            chkAbilitaDisabilitaBevande.Content = Strings.WndComandeBevandeChkBevande;
            chkConto.Content = Strings.WndComandeBevandeChkConto;
            dtgComandaBevanda.Columns[1].Header = Strings.DtgDescrizione;
        }

        /// <summary>
        /// Marshalled to the dispatcher because it can be reached from the timer thread. The modal
        /// message blocks until the user closes it, and then the whole application shuts down.
        /// </summary>
        private void ErroreDiConnessione() => Dispatcher.BeginInvoke(new Action(delegate
        {
            var msg = new WndMessageBox
            {
                FinestraDiConferma = false,
                Testo = Strings.ErroreConnessione
            };
            msg.MostraMessaggio();
            msg.ShowDialog();
            Application.Current.Shutdown();
            return;
        }));

        private void BindGriglie() => SearchBevande();

        /// <summary>
        /// Timer callback. When one refresh takes over 2000 ms, the following tick only clears
        /// skipUpdate, so the server is polled at most every 70 seconds while it is slow.
        /// </summary>
        private void UpdateGui(object stateInfo)
        {
            if (!skipUpdate)
            {
                var stopWatch = System.Diagnostics.Stopwatch.StartNew();
                PopolaTavoli(PopolaComande());
                stopWatch.Stop();
                if (stopWatch.ElapsedMilliseconds > slowResponseTreshold)
                    skipUpdate = true;
            }
            else
                skipUpdate = false;
        }

        /// <summary>
        /// Resets the proxy connection and blocks the calling thread for 10 seconds before the next
        /// attempt. When called from the print loop, that thread is the UI thread.
        /// </summary>
        private void VerificaNumeroTentativi()
        {
            ManagerProxy.ResetConnection();
            System.Threading.Thread.Sleep(10000);
            numeroTentativo++;
            if (numeroTentativo >= numeroTentativiSincronizzazione)
                ErroreDiConnessione();
        }

        /// <summary>
        /// Chooses one of four server calls. StampaPortateSuBevande decides whether dish lines are
        /// included. Tables and takeaways are requested only when the panel is shown and the caller
        /// did not already supply them. Calls repeat until a non-null list arrives or the shared
        /// attempt count reaches three. The return value is either the tavoliAsporti that was
        /// passed in or the one just fetched.
        /// </summary>
        private TavoliAsporti GetComandeContoAperto(List<Guid> IdComande, ref List<Comanda> comandeRicevute, ref TavoliAsporti tavoliAsporti)
        {
            var ricevuto = false;
            while (!ricevuto && numeroTentativo < numeroTentativiSincronizzazione)
            {
                try
                {
                    if (StampaPortateSuBevande)
                        if (UpdateTavoli && tavoliAsporti == null)
                        {
                            var response = GetInstance(Strings.Lingua).ComandaManager.GetAllContoApertoTavoliAsporti(MainWindow.IdUtente, IdComande);
                            tavoliAsporti = response.TavoliAsporti;
                            comandeRicevute = response.Comande;
                        }
                        else
                            comandeRicevute = GetInstance(Strings.Lingua).ComandaManager.GetAllContoAperto(MainWindow.IdUtente, IdComande);
                    else
                        if (UpdateTavoli && tavoliAsporti == null)
                    {
                        var response = GetInstance(Strings.Lingua).ComandaManager.GetAllContoApertoBevandeTavoliAsporti(MainWindow.IdUtente, IdComande);
                        tavoliAsporti = response.TavoliAsporti;
                        comandeRicevute = response.Comande;
                    }
                    else
                        comandeRicevute = GetInstance(Strings.Lingua).ComandaManager.GetAllContoApertoBevande(MainWindow.IdUtente, IdComande);

                    // A null list counts as a failed attempt just like an exception.
                    if (comandeRicevute != null)
                    {
                        ricevuto = true;
                        numeroTentativo = 0;
                    }
                    else
                    VerificaNumeroTentativi();
                }
                catch
                {
                    VerificaNumeroTentativi();
                }
            }
            return tavoliAsporti;
        }

        /// <summary>
        /// Called with no argument from the timer and the buttons. When called from RefreshComande
        /// with tables already supplied, the tables request is skipped.
        /// </summary>
        private TavoliAsporti PopolaComande(TavoliAsporti tavoliAsporti = null)
        {
            lock (isRefreshing)
            {
                // The ids of the orders already held go to the server along with the request.
                var IdComande = comande.Select(o => o.Id).ToList();

                var comandeRicevute = new List<Comanda>();
                GetComandeContoAperto(IdComande, ref comandeRicevute, ref tavoliAsporti);

                // A received order whose id is already held is removed entirely, old and new
                // entries alike. Received orders with new ids are kept, appended after the
                // existing ones.
                var comandeDaCancellare = comandeRicevute.Where(o => IdComande.Any(a => a == o.Id)).ToList();

                comande.AddRange(comandeRicevute);

                foreach (var comandaDaRimuovere in comandeDaCancellare)
                    foreach (var comanda in comande.Where(o => o.Id == comandaDaRimuovere.Id).ToList())
                        comande.Remove(comanda);

                // Pending means at least one drink or dish has no delivery date yet.
                var comandeNonEvase = comande.Where(o => o.ConsegneBevanda.Any(a => !a.DataConsegna.HasValue) || o.ConsegnePortata.Any(a => !a.DataConsegna.HasValue)).ToList();

                // Delivered needs at least one drink line and every drink line dated. Orders with
                // no drinks never land here.
                var comandeEvase = comande.Where(o => o.ConsegneBevanda.Count > 0 && !o.ConsegneBevanda.Any(a => !a.DataConsegna.HasValue)).ToList();

                var controlliGiaPresenti = new List<UCComanda>();
                // Only the list work above runs under the lock. This block is queued at
                // ApplicationIdle and runs later on the UI thread, so the method returns before
                // the tiles change.
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(delegate
                {
                    BindGriglie();

                    // The tiles from the previous pass are captured before being cleared, so they
                    // can tell which orders are new.
                    foreach (UCComanda uc in wrpBevande.Children)
                        controlliGiaPresenti.Add(uc);

                    // The sound and the print fire only for pending orders that have no UCComanda
                    // on screen yet. On the first refresh every pending order therefore alerts
                    // once. An order with no drinks never gets one, so it plays no sound.
                    foreach (var comanda in comandeNonEvase)
                        if (!controlliGiaPresenti.Where(o => o.Comanda.Id == comanda.Id).Any())
                        {
                            if (SuoniAbilitati && comanda.ConsegneBevanda.Count != 0)
                                Sounds.PlayAlert();
                            if (StampaComandeBevande && !comanda.ComandeBevandeStampate)
                            {
                                var ricevuto = false;
                                // A ticket that has come out is not printed again when a later
                                // step fails.
                                var bevandeStampate = false;
                                var portateStampate = false;
                                while (!ricevuto && numeroTentativo < numeroTentativiSincronizzazione)
                                {
                                    try
                                    {
                                        // The flag is set before printing and reset in the catch.
                                        // A failed attempt leaves the order unprinted, so the next
                                        // loop iteration prints the tickets not yet out.
                                        comanda.ComandeBevandeStampate = true;
                                        // bevandeStampate and portateStampate start false for each
                                        // order and survive retries, so one order can produce each
                                        // ticket at most once.
                                        if (comanda.ConsegneBevanda.Count != 0 && !bevandeStampate)
                                        {
                                            Prints.PrintComandaBevanda(DimensioneCaratteri, VisualizzaNomiTavoli, comanda, NumeroStampa, comanda.Conto.Coperti.Count, StampanteBevande);
                                            bevandeStampate = true;
                                        }

                                        if (StampaPortateSuBevande)
                                        {
                                            comanda.ComandePortateStampate = true;
                                            if (comanda.ConsegnePortata.Count != 0 && !portateStampate)
                                            {
                                                Prints.PrintComandaPortata(DimensioneCaratteri, VisualizzaNomiTavoli, comanda, NumeroStampa, comanda.Conto.Coperti.Count, StampantePortate);
                                                portateStampate = true;
                                            }
                                        }

                                        // Reports the printed order to the server. A throw here
                                        // sends the loop round again without reprinting the
                                        // tickets already out.
                                        GetInstance(Strings.Lingua).ComandaManager.Stampata(comanda);

                                        if (!ComandeStampate.ContainsKey(comanda.Id))
                                            ComandeStampate.Add(comanda.Id, NumeroStampa);
                                        // The counter advances once per printed order, even when
                                        // both a drink and a dish ticket came out with the same
                                        // number.
                                        NumeroStampa++;
                                        ricevuto = true;
                                        numeroTentativo = 0;
                                    }
                                    catch
                                    {
                                        comanda.ComandeBevandeStampate = false;
                                        VerificaNumeroTentativi();
                                    }
                                }
                            }
                        }

                    wrpBevande.Children.Clear();

                    var comandeDaVisualizzare = new List<Comanda>();

                    // Pending orders come first, but only those with an undelivered drink. Orders
                    // waiting only on dishes get no tile.
                    comandeDaVisualizzare.AddRange(comandeNonEvase.Where(o => o.ConsegneBevanda.Where(a => !a.DataConsegna.HasValue).Any()));
                    comandeDaVisualizzare.AddRange(comandeEvase);

                    // Orders with no drink lines are skipped. This also keeps the tile count
                    // matched to the alert rule above.
                    foreach (var comanda in comandeDaVisualizzare)
                        if (comanda.ConsegneBevanda.Count != 0)
                        {
                            var uc = new UCComanda
                            {
                                Comanda = comanda,
                                ForPortata = false
                            };
                            uc.MostraComanda(VisualizzaNomiTavoli);
                            uc.ComandaClick += btnComanda_Click;
                            // Restores the highlight on the selected order after the tiles are
                            // rebuilt, since the old tiles are gone.
                            if (comandaSelezionata != null && comanda.Id == comandaSelezionata.Id)
                                uc.Select();
                            wrpBevande.Children.Add(uc);
                        }
                }
                ));
                return tavoliAsporti;
            }
        }

        /// <summary>
        /// Tile click handler. It moves the selection to the clicked order, loads its drink lines
        /// into the grid, clears the partial-delivery checklist and builds the info label.
        /// </summary>
        private void btnComanda_Click(object sender, EventArgs e)
        {
            var uc = (UCComanda)sender;
            uc.Select();
            comandaSelezionata = uc.Comanda;

            foreach (UCComanda controllo in wrpBevande.Children)
                if (controllo.Comanda.Id != comandaSelezionata.Id)
                    controllo.Unselect();

            // OrderBy is a stable sort, so sorting by description and then by drink type groups
            // the lines by type with each group in description order.
            dtgComandaBevanda.ItemsSource = uc.Comanda.ConsegneBevanda.OrderBy(o => o.DescrizioneConNote).OrderBy(o => o.Bevanda.TipoBevanda.Descrizione).ToList();

            BevandeSelezionatePerEvasione.Clear();

            // The label shows one line for each part present, joined by newlines. For example, a
            // waiter name and 4 covers give two lines, and a takeaway adds its recipient, time,
            // phone and address. When none of the three is present the label is collapsed.
            if (!string.IsNullOrWhiteSpace(uc.Comanda.Cameriere) ||
                uc.Comanda.Conto.Coperti.Count > 0 ||
                uc.Comanda.Conto.Asporto != null)
            {
                var msgCameriereCoperti = string.Empty;
                lblNumeroCoperti.Visibility = Visibility.Visible;

                if (!string.IsNullOrWhiteSpace(uc.Comanda.Cameriere))
                    msgCameriereCoperti = msgCameriereCoperti + Strings.Cameriere + " " + uc.Comanda.Cameriere;

                if (uc.Comanda.Conto.Coperti.Count > 0)
                    msgCameriereCoperti = msgCameriereCoperti + (string.IsNullOrWhiteSpace(msgCameriereCoperti) ? string.Empty : "\n") + Strings.WndAmministrazione_Statistiche_LblNumeroCoperti + " " + uc.Comanda.Conto.Coperti.Count.ToString();

                if (uc.Comanda.Conto.Asporto != null)
                {
                    var infoAsporto = Strings.WndTablet_GeneraRiepilogo_AsportoPer + uc.Comanda.Conto.Asporto.NominativoDestinatario;

                    if (!string.IsNullOrEmpty(uc.Comanda.Conto.Asporto.Ora))
                        infoAsporto += " - " + Strings.WndTabletlblOraAsporto + " " + uc.Comanda.Conto.Asporto.Ora;

                    infoAsporto += string.IsNullOrEmpty(uc.Comanda.Conto.Asporto.Telefono) ? string.Empty : "\n" + Strings.WndTabletlblTelefonoAsporto + " " + uc.Comanda.Conto.Asporto.Telefono;
                    infoAsporto += string.IsNullOrEmpty(uc.Comanda.Conto.Asporto.Indirizzo) ? string.Empty : "\n" + Strings.WndTabletlblIndirizzoAsporto + " " + uc.Comanda.Conto.Asporto.Indirizzo;

                    msgCameriereCoperti = msgCameriereCoperti + (string.IsNullOrWhiteSpace(msgCameriereCoperti) ? string.Empty : "\n") + infoAsporto;
                }

                lblNumeroCoperti.Content = msgCameriereCoperti;
            }
            else
                lblNumeroCoperti.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Delivers every drink of the selected order after confirmation. The same timestamp goes
        /// to the server and to the undated local lines, so the refresh then files the order as
        /// delivered without waiting for the server copy.
        /// </summary>
        private void bntEvadiComanda_Click(object sender, RoutedEventArgs e)
        {
            if (comandaSelezionata != null)
            {
                var wnd = new WndConfermaEvasioneComanda();
                var result = wnd.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    var now = DateTime.Now;
                    GetInstance(Strings.Lingua).ComandaManager.EvadiBevande(comandaSelezionata.Id, now);

                    comandaSelezionata.ConsegneBevanda.ForEach(o =>

                    {
                        if (!o.DataConsegna.HasValue)
                            o.DataConsegna = now;
                    });

                    dtgComandaBevanda.ItemsSource = null;
                    BevandeSelezionatePerEvasione.Clear();
                    lblNumeroCoperti.Visibility = Visibility.Collapsed;
                    comandaSelezionata = null;

                    PopolaComande();
                }
            }
        }

        private void btnAnnullaSelezione_Click(object sender, RoutedEventArgs e)
        {
            DeselezionaTutto();
        }

        private void dtgComandaBevanda_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            var item = (ConsegnaBevanda)e.Row.DataContext;
            if (item.Consegnata)
                e.Row.Background = new SolidColorBrush(Colors.GreenYellow);
        }

        /// <summary>
        /// Reads the row from the grid's SelectedItem, so the checkbox has to be on the selected
        /// row. Unchecking removes one occurrence of the id.
        /// </summary>
        private void OnSelezionaBevanda(object sender, RoutedEventArgs e)
        {
            var consegna = (ConsegnaBevanda)dtgComandaBevanda.SelectedItem;
            if (((CheckBox)sender).IsChecked.Value)
                BevandeSelezionatePerEvasione.Add(consegna.Id);
            else
                BevandeSelezionatePerEvasione.Remove(consegna.Id);
        }

        /// <summary>
        /// Deletes the selected drink line on the server and from the local order, then rebinds the
        /// grid with the same type-then-description order and refreshes the tiles.
        /// </summary>
        private void OnDeleteBevanda(object sender, RoutedEventArgs e)
        {
            var msg = new WndMessageBox
            {
                FinestraDiConferma = true,
                Testo = Strings.ConfermaEliminazioneComandaBevanda
            };
            msg.MostraMessaggio();
            var res = msg.ShowDialog();

            if (res.HasValue && res.Value)
            {
                var consegnaDaEliminare = (ConsegnaBevanda)dtgComandaBevanda.SelectedItem;
                GetInstance(Strings.Lingua).ConsegnaBevandaManager.Remove(consegnaDaEliminare.Id);
                comandaSelezionata.ConsegneBevanda.Remove(consegnaDaEliminare);
                dtgComandaBevanda.ItemsSource = comandaSelezionata.ConsegneBevanda.OrderBy(o => o.DescrizioneConNote).OrderBy(o => o.Bevanda.TipoBevanda.Descrizione).ToList();
                PopolaComande();
            }
        }

        /// <summary>
        /// Delivers only the checked drink lines, one server call each, all with the same
        /// timestamp. If undelivered lines remain, the order stays selected with an emptied
        /// checklist. Otherwise the selection is cleared.
        /// </summary>
        private void bntEvadiComandaParziale_Click(object sender, RoutedEventArgs e)
        {
            if (comandaSelezionata != null)
            {
                var wnd = new WndConfermaEvasioneComanda();
                var result = wnd.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    var now = DateTime.Now;
                    foreach (var consegna in comandaSelezionata.ConsegneBevanda.ToList())
                        if (BevandeSelezionatePerEvasione.Contains(consegna.Id))
                        {
                            GetInstance(Strings.Lingua).ConsegnaBevandaManager.EvadiConsegnaBevanda(consegna.Id, now);
                            consegna.DataConsegna = now;
                        }

                    PopolaComande();

                    if (comandaSelezionata.ConsegneBevanda.Where(o => !o.DataConsegna.HasValue).Any())
                    {
                        BevandeSelezionatePerEvasione.Clear();

                        dtgComandaBevanda.ItemsSource = comandaSelezionata.ConsegneBevanda.OrderBy(o => o.DescrizioneConNote).OrderBy(o => o.Bevanda.TipoBevanda.Descrizione).ToList();
                    }
                    else
                        DeselezionaTutto();
                }
            }
        }

        /// <summary>
        /// Returns the screen to the no-selection state, which the delivery buttons test through
        /// comandaSelezionata.
        /// </summary>
        private void DeselezionaTutto()
        {
            dtgComandaBevanda.ItemsSource = null;
            comandaSelezionata = null;
            BevandeSelezionatePerEvasione.Clear();

            foreach (UCComanda controllo in wrpBevande.Children)
                controllo.Unselect();

            lblNumeroCoperti.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Toggles a drink's active flag. It writes the change to the server first and then to the
        /// local data store. A failure at either step is shown in a warning box instead of being
        /// thrown.
        /// </summary>
        private void OnAbilitaDisabilita(object sender, RoutedEventArgs e)
        {
            var prodotto = (Bevanda)dtgBevande.SelectedItem;
            prodotto.Attivo = ((CheckBox)sender).IsChecked.Value;

            try
            {
                prodotto.DataUltimaModifica = DateTime.Now;

                GetInstance(Strings.Lingua).BevandaManager.Modify(prodotto);

                DataAccessLayer.Managers.BevandaManager.Update(prodotto.GetLocal());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void txtCercaBevande_TextChanged(object sender, TextChangedEventArgs e) => SearchBevande();

        /// <summary>
        /// Filters the local drink list by the search text and orders it by type and then name,
        /// relying on the same stable-sort rule as the order grid.
        /// </summary>
        private void SearchBevande() => dtgBevande.ItemsSource = GetInstance(Strings.Lingua).BevandaManager.GetAllLocal(txtCercaBevande.Text).OrderBy(o => o.Nome).OrderBy(o => o.TipoBevanda.Descrizione);

        private void btnEsci_Click(object sender, RoutedEventArgs e)
        {
            // The timer is stopped before the window closes so that no refresh runs against a
            // closed window.
            tmrUpdateBevande.Dispose();
            ControlsUtility.ChiudiFinestra(this, true);
        }

        /// <summary>
        /// Queued at ApplicationIdle. When the checkbox is off, fetched tables are ignored.
        /// </summary>
        private void PopolaTavoli(TavoliAsporti tavoliAsporti)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(delegate
            {
                if (UpdateTavoli)
                    ucConti.PopolaTavoli(tavoliAsporti);
            }
                ));
        }
        /// <summary>
        /// Handles a changed account. Each held order belonging to that account is swapped for the
        /// event's copy, given its Conto back-reference, and the list is re-sorted by Data. Orders
        /// not already held are ignored. The event's tables are then passed on so the refresh does
        /// not fetch them again.
        /// </summary>
        private void RefreshComande(object sender, ContoModificatoEventArgs e)
        {
            lock (isRefreshing)
                if (e.Conto != null)
                    foreach (var comanda in e.Conto.Comande)
                    {
                        var daRimuovere = comande.SingleOrDefault(o => o.Id == comanda.Id);
                        if (daRimuovere != null)
                        {
                            comanda.Conto = e.Conto;
                            comande.Remove(daRimuovere);
                            comande.Add(comanda);

                            var comandeOrdinate = new List<Comanda>();
                            comandeOrdinate.AddRange(comande.OrderBy(o => o.Data));
                            this.comande = comandeOrdinate;
                        }
                    }
            // Runs outside the lock, because PopolaComande takes the lock itself.
            PopolaComande(e.TavoliAsporti);
        }

        /// <summary>
        /// A first manual print takes a new number and records it. Later prints reuse the recorded
        /// number and leave the counter unchanged.
        /// </summary>
        private void bntStampaComanda_Click(object sender, RoutedEventArgs e)
        {
            if (comandaSelezionata != null)
            {
                if (!ComandeStampate.ContainsKey(comandaSelezionata.Id))
                {
                    Prints.PrintComandaBevanda(DimensioneCaratteri, VisualizzaNomiTavoli, comandaSelezionata, NumeroStampa, comandaSelezionata.Conto.Coperti.Count, StampanteBevande);
                    if (StampaPortateSuBevande && comandaSelezionata.ConsegnePortata.Count != 0)
                        Prints.PrintComandaPortata(DimensioneCaratteri, VisualizzaNomiTavoli, comandaSelezionata, NumeroStampa, comandaSelezionata.Conto.Coperti.Count, StampantePortate);
                    ComandeStampate.Add(comandaSelezionata.Id, NumeroStampa);
                    NumeroStampa++;
                }
                else
                {
                    Prints.PrintComandaBevanda(DimensioneCaratteri, VisualizzaNomiTavoli, comandaSelezionata, ComandeStampate[comandaSelezionata.Id], comandaSelezionata.Conto.Coperti.Count, StampanteBevande);
                    if (StampaPortateSuBevande && comandaSelezionata.ConsegnePortata.Count != 0)
                        Prints.PrintComandaPortata(DimensioneCaratteri, VisualizzaNomiTavoli, comandaSelezionata, ComandeStampate[comandaSelezionata.Id], comandaSelezionata.Conto.Coperti.Count, StampantePortate);
                }
            }
        }

        /// <summary>
        /// Turning the panel on clears it at once. The next timer refresh, with UpdateTavoli set
        /// and no tables supplied, fetches and fills it.
        /// </summary>
        private void ChkConto_Click(object sender, RoutedEventArgs e)
        {
            UpdateTavoli = ((CheckBox)sender).IsChecked.Value;
            if (UpdateTavoli)
                ucConti.PopolaTavoli(null);
        }

        /// <summary>
        /// Both stock buttons open the warehouse window for drinks. The flag chooses between
        /// loading and unloading stock.
        /// </summary>
        private void btnCaricaMagazzino_Click(object sender, RoutedEventArgs e)
        {
            var wnd = new WndMagazzino(MainWindow.IdUtente)
            {
                IsPortata = false,
                IsScaricaMagazzino = false
            };
            wnd.Mostra();
            wnd.ShowDialog();
        }

        private void btnScaricaMagazzino_Click(object sender, RoutedEventArgs e)
        {
            var wnd = new WndMagazzino(MainWindow.IdUtente)
            {
                IsPortata = false,
                IsScaricaMagazzino = true
            };
            wnd.Mostra();
            wnd.ShowDialog();
        }

        /// <summary>
        /// Refreshes as soon as the modal order window closes instead of waiting up to 35 seconds
        /// for the timer.
        /// </summary>
        private void btnNuovaOrdinazione_Click(object sender, RoutedEventArgs e)
        {
            new WndTablet(MainWindow.IdUtente, true).ShowDialog();
            PopolaTavoli(PopolaComande());
        }

        /// <summary>
        /// Opens the product website in the default browser through the shell.
        /// </summary>
        private void btnLinkToSite_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://www.product-site.example") { UseShellExecute = true });
        }

        /// <summary>
        /// Standard dispose pattern. Its only resource is the refresh timer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                tmrUpdateBevande?.Dispose();
        }
    }
}
