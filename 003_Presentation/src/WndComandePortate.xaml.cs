/*
 * Shows the kitchen's open-bill orders as cards, refreshes them on a timer, and lets staff deliver
 * dishes in full or in part, delete or reprint them, enable or disable dishes and ingredients,
 * and, optionally, watch the tables panel. A thread-pool timer calls UpdateGui, which runs
 * PopolaComande and then PopolaTavoli. PopolaComande merges the server's answer into the held
 * comande list under the isRefreshing lock. It then queues the UI work on the dispatcher: a sound
 * and a ticket for each newly seen order, followed by a rebuild of the cards. The card click fills
 * the detail grid, and the delivery buttons write to the server, update the same in-memory
 * objects, and call PopolaComande again.
 */
using DataAccessLayer.Managers;
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Objects.Base;
using Presentation.UserControls;
using Presentation.Magazzino;
using Presentation.Resources;
using Presentation.Tablet;
using Presentation.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Presentation
{
    /// <summary>
    /// Interaction logic for WndComandePortate.xaml
    /// </summary>
    public partial class WndComandePortate : Window, IDisposable
    {
        /// <summary>
        /// Created in the constructor with due time 0, so the first refresh runs at once on a
        /// thread-pool thread and then every intervalloAggiornamento ms. It is disposed by Esci and
        /// by Dispose.
        /// </summary>
        private readonly Timer tmrUpdatePortate = null!;
        /// <summary>
        /// Order whose card is highlighted and whose dishes fill dtgComandaPortata. Set to null by
        /// the delivery and deselect paths; PopolaComande uses it to re-highlight the card after a
        /// rebuild.
        /// </summary>
        private Comanda comandaSelezionata = null!;

        /// <summary>
        /// Timer period in milliseconds, 35 seconds between refreshes.
        /// </summary>
        private readonly int intervalloAggiornamento = 35000;
        /// <summary>
        /// Lock object that serialises changes to comande between timer refreshes, button handlers
        /// and RefreshComande.
        /// </summary>
        private readonly object isRefreshing = new();
        /// <summary>
        /// Shared limit for both retry loops, the server fetch and the printing. Once
        /// numeroTentativo reaches it, ErroreDiConnessione closes the application.
        /// </summary>
        private readonly int numeroTentativiSincronizzazione = 3;
        /// <summary>
        /// Failed attempts in a row, shared by the fetch and print loops and reset to 0 after any
        /// success. Each failure costs a 10-second wait in VerificaNumeroTentativi.
        /// </summary>
        private int numeroTentativo = 0;
        /// <summary>
        /// Set when a refresh took longer than slowResponseTreshold, so the next timer tick does
        /// nothing and only clears it.
        /// </summary>
        private bool skipUpdate = false;

        /// <summary>
        /// Milliseconds; a refresh slower than this makes the next tick get skipped.
        /// </summary>
        private readonly int slowResponseTreshold = 2000;

        /// <summary>
        /// Running ticket number, kept on MainWindow so it carries over when this window is closed
        /// and reopened; each newly printed order takes the current value and then increments it.
        /// </summary>
        public int NumeroStampa { get => MainWindow.numeroStampeComandePortate; set => MainWindow.numeroStampeComandePortate = value; }
        /// <summary>
        /// Maps an order Id to the ticket number it was first printed with, so a reprint from
        /// bntStampaComanda_Click repeats the same number.
        /// </summary>
        public Dictionary<Guid, int> ComandeStampate { get => MainWindow.stampePortateEffettuate; set => MainWindow.stampePortateEffettuate = value; }

        /// <summary>
        /// Mirrors chkConto. Only while it is true are tables and takeaways fetched with the orders
        /// and pushed to ucConti.
        /// </summary>
        private bool UpdateTavoli = false;

        private readonly MainWindow MainWindow;

        private List<Impostazione>? _impostazioni;
        /// <summary>
        /// Loaded from the server on first access and then cached for the life of the window, so
        /// setting changes made elsewhere show up only after the window is reopened.
        /// </summary>
        private List<Impostazione> Impostazioni
        {
            get
            {
                _impostazioni ??= DataAccess.GetInstance(Strings.Lingua).ImpostazioneManager.GetAll(MainWindow.IdUtente);
                return _impostazioni;
            }
        }
        /// <summary>
        /// Each of these flags finds its setting by name and parses it on every access. A missing
        /// setting or a value that does not parse throws.
        /// </summary>
        private bool SuoniAbilitati => bool.Parse(Impostazioni.Find(o => o.Nome == Settings.AbilitaSuoniComandePortate)!.Valore);
        private bool StampaComandePortate => bool.Parse(Impostazioni.Find(o => o.Nome == Settings.StampaComandePortate)!.Valore);
        private bool StampaBevandeSuCucina => bool.Parse(Impostazioni.Find(o => o.Nome == Settings.StampaBevandeSuCucina)!.Valore);
        private bool VisualizzaNomiTavoli => bool.Parse(Impostazioni.Find(o => o.Nome == Settings.VisualizzaNomiTavoli)!.Valore);
        /// <summary>
        /// Maps the stored print font size down by two, with 1 as the lowest value: a stored 5
        /// gives 3, while 2, 1 or 0 all give 1.
        /// </summary>
        private int DimensioneCaratteri => int.Parse(Impostazioni.Find(o => o.Nome == Settings.DimensioniCaratteriStampa)!.Valore) <= 2 ? 1 : int.Parse(Impostazioni.Find(o => o.Nome == Settings.DimensioniCaratteriStampa)!.Valore) - 2;
        /// <summary>
        /// Printer names come from local machine settings, not from the server settings.
        /// </summary>
        private static string StampantePortate => LocalSettings.Default.StampantePortate;
        private static string StampanteBevande => LocalSettings.Default.StampanteBevande;

        /// <summary>
        /// Orders currently held, seeded empty. Their Ids go to the server on each refresh, so only
        /// new or changed orders come back.
        /// </summary>
        private List<Comanda> comande = new();

        /// <summary>
        /// Ids of the dishes ticked in the detail grid for a partial delivery; cleared whenever the
        /// selected order changes or is delivered.
        /// </summary>
        private List<Guid> PortateSelezionatePerEvasione { get; set; }

        public WndComandePortate(MainWindow MainWindow)
        {
            this.MainWindow = MainWindow;
            InitializeComponent();
            // The timer starts before PortateSelezionatePerEvasione is assigned and before the
            // strings are set, so the first tick can overlap the rest of the constructor.
            tmrUpdatePortate = new Timer(UpdateGui, null, 0, intervalloAggiornamento);
            PortateSelezionatePerEvasione = new List<Guid>();
            InizializzaStringhe();
        }

        #region Eventi
        /// <summary>
        /// Fills labels and headers from the localized strings. Columns are addressed by index, so
        /// the XAML column order must keep the delivery-round column at 1 and the description
        /// column at 2.
        /// </summary>
        private void InizializzaStringhe()
        {
            lblBtnOrdinazione.Content = Strings.BtnOrdinazione;
            lblBtnCaricaMagazzino.Content = Strings.BtnCaricaMagazzino;
            lblBtnScaricaMagazzino.Content = Strings.BtnScaricaMagazzino;
            lblBtnEvadiComanda.Content = Strings.BtnEvadiComanda;
            lblBtnAnnullaEvasioneComanda.Content = Strings.BtnAnnullaEvasioneComanda;
            lblBtnEvadiComandaParziale.Content = Strings.BtnEvadiComandaParziale;
            lblBtnStampaComanda.Content = Strings.BtnStampaComanda;
            chkAbilitaDisabilitaIngredienti.Content = Strings.WndComandePortateChkIngredienti;
            chkAbilitaDisabilitaPortate.Content = Strings.WndComandePortateChkPortate;
            chkConto.Content = Strings.WndComandePortateChkConto;

            dtgComandaPortata.Columns[2].Header = Strings.DtgDescrizione;
            dtgComandaPortata.Columns[1].Header = Strings.UscitaHeader;
        }
        /// <summary>
        /// Can be reached from the timer thread, so the message box is marshalled to the
        /// dispatcher. After the user closes it, the whole application shuts down.
        /// </summary>
        private void ErroreDiConnessione()
        {
            Dispatcher.BeginInvoke
            (
                DispatcherPriority.Normal,
                new Action(() =>
                {
                    WndMessageBox MB = new() { FinestraDiConferma = false, Testo = Strings.ErroreConnessione };
                    MB.MostraMessaggio();
                    _ = MB.ShowDialog();
                    Application.Current.Shutdown();
                })
            );
        }
        /// <summary>
        /// Reloads both the dish and the ingredient grids with the current search texts; called on
        /// every refresh so that on/off states changed elsewhere show up.
        /// </summary>
        private void BindGriglie()
        {
            SearchPortate();
            SearchIngredienti();
        }
        /// <summary>
        /// Timer callback. It runs a full refresh, and if that took more than 2000 ms the next tick
        /// is spent only clearing skipUpdate. For example, a 3-second refresh means the following
        /// refresh happens about 70 s later instead of 35 s.
        /// </summary>
        private void UpdateGui(object? stateInfo)
        {
            if (!skipUpdate)
            {
                Stopwatch stopwatch = Stopwatch.StartNew();
                PopolaTavoli(PopolaComande());
                stopwatch.Stop();

                if (stopwatch.ElapsedMilliseconds > slowResponseTreshold)
                {
                    skipUpdate = true;
                    return;
                }
            }
            else
            {
                skipUpdate = false;
            }
        }
        /// <summary>
        /// Called after each failed server or print attempt. It resets the proxy connection, blocks
        /// the calling thread for 10 s and counts the failure; the third one in a row triggers the
        /// shutdown path.
        /// </summary>
        private void VerificaNumeroTentativi()
        {
            ManagerProxy.ResetConnection();
            Thread.Sleep(10000);
            numeroTentativo++;
            if (numeroTentativo >= numeroTentativiSincronizzazione)
            {
                ErroreDiConnessione();
            }
        }
        /// <summary>
        /// Fetches orders with open bills, passing the Ids already held. It retries until the
        /// result is non-null or the shared failure count hits the limit. If the limit was already
        /// reached on entry, no call is made and comandeRicevute keeps its incoming value. Tables
        /// and takeaways are requested only when UpdateTavoli is set and the caller did not already
        /// supply them, and they are returned to the caller.
        /// </summary>
        private TavoliAsporti? GetComandeContoAperto(List<Guid> IdComande, ref List<Comanda> comandeRicevute, ref TavoliAsporti? tavoliAsporti)
        {
            bool success = false;
            while (!success && numeroTentativo < numeroTentativiSincronizzazione)
            {
                try
                {
                    // The manager method is chosen by whether drinks print on the kitchen printer:
                    // the plain variants are used when they do, and the Portate variants are used
                    // when they do not.
                    if(StampaBevandeSuCucina)
                    {
                        if(UpdateTavoli && tavoliAsporti is null)
                        {
                            var ris = DataAccess.GetInstance(Strings.Lingua).ComandaManager.GetAllContoApertoTavoliAsporti(MainWindow.IdUtente, IdComande);
                            tavoliAsporti = ris.TavoliAsporti;
                            comandeRicevute = ris.Comande!;
                        }
                        else
                        {
                            comandeRicevute = DataAccess.GetInstance(Strings.Lingua).ComandaManager.GetAllContoAperto(MainWindow.IdUtente, IdComande);
                        }
                    }
                    else
                    {
                        if (UpdateTavoli && tavoliAsporti is null)
                        {
                            var ris = DataAccess.GetInstance(Strings.Lingua).ComandaManager.GetAllContoApertoPortateTavoliAsporti(MainWindow.IdUtente, IdComande);
                            tavoliAsporti = ris.TavoliAsporti;
                            comandeRicevute = ris.Comande!;
                        }
                        else
                        {
                            comandeRicevute = DataAccess.GetInstance(Strings.Lingua).ComandaManager.GetAllContoApertoPortate(MainWindow.IdUtente, IdComande);
                        }
                    }
                    
                    // A null result counts as a failure, just like an exception.
                    if (comandeRicevute is not null)
                    {
                        success = true;
                        numeroTentativo = 0;
                    }
                    else
                    {
                        VerificaNumeroTentativi();
                    }
                }
                catch
                {
                    VerificaNumeroTentativi();
                }
            }
            return tavoliAsporti;
        }
        /// <summary>
        /// Runs the fetch and merge under the lock, then queues the display work at ApplicationIdle
        /// priority, so the returned tables can reach the caller before the cards are rebuilt.
        /// </summary>
        private TavoliAsporti? PopolaComande(TavoliAsporti? tavoliAsporti = null)
        {
            lock (isRefreshing)
            {
                // Taken before the merge; these Ids tell which returned orders were already held.
                List<Guid> IdComande = comande.Select(o => o.Id).ToList();
                List<Comanda> comandeRicevute = new();

                tavoliAsporti = GetComandeContoAperto(IdComande, ref comandeRicevute, ref tavoliAsporti);

                // Orders the server returns that were already held have left the open bills: they
                // are appended with the new ones, then every copy with their Id is removed below.
                List<Comanda> comandeDaEliminare = comandeRicevute.Where(o => IdComande.Any(a => a == o.Id)).ToList();
                comande.AddRange(comandeRicevute);
                foreach (Comanda comandaDaRimuovere in comandeDaEliminare)
                {
                    foreach (Comanda comanda in comande.Where(o => o.Id == comandaDaRimuovere.Id).ToList())
                    {
                        comande.Remove(comanda);
                    }
                }

                // Pending orders have any undelivered dish or drink. Delivered orders have at
                // least one dish and every dish delivered. An order with all dishes out but a
                // drink pending falls in both lists.
                List<Comanda> comandeNonEvase = comande.Where(o => o.ConsegnePortata.Any(a => !a.DataConsegna.HasValue) || o.ConsegneBevanda.Any(a => !a.DataConsegna.HasValue)).ToList();
                List<Comanda> comandeEvase = comande.Where(o => o.ConsegnePortata.Count != 0 && !o.ConsegnePortata.Any(a => !a.DataConsegna.HasValue)).ToList();
                // Filled inside the dispatcher action from the cards that exist before they are
                // cleared. An order with no card yet counts as new, so on the first refresh every
                // pending order sounds and, if not yet marked printed, prints.
                List<UCComanda> controlliGiaPresenti = [];
                _ = Dispatcher.BeginInvoke
                (
                    DispatcherPriority.ApplicationIdle,
                    new Action(() =>
                    {
                        BindGriglie();
                        foreach (UIElement control in wrpPortate.Children)
                        {
                            controlliGiaPresenti.Add((UCComanda)control);
                        }

                        foreach (Comanda comanda in comandeNonEvase)
                        {
                            if (!controlliGiaPresenti.Where(o => o.Comanda.Id == comanda.Id).Any())
                            {

                                // An order with no dishes never gets a card, so it plays no sound:
                                // it would count as new, and sound, on every refresh.
                                if (SuoniAbilitati && comanda.ConsegnePortata.Count != 0)
                                {
                                    Utilities.Sounds.PlayAlert();
                                }

                                // ComandePortateStampate guards against printing the same order
                                // twice across refreshes; it is set before printing and reset on
                                // failure so a retry prints the tickets not yet out.
                                if (StampaComandePortate && !comanda.ComandePortateStampate)
                                {
                                    bool successo = false;
                                    // A ticket that has come out is not printed again when a later
                                    // step fails.
                                    bool portateStampate = false;
                                    bool bevandeStampate = false;
                                    // Runs on the UI thread inside the dispatcher action, so every
                                    // failed print blocks the interface for the 10-second wait.
                                    while(!successo && numeroTentativo < numeroTentativiSincronizzazione)
                                    {
                                        try
                                        {
                                            // Marked before printing so that a later refresh does
                                            // not start a second print of the same order while
                                            // this one is in progress.
                                            comanda.ComandePortateStampate = true;

                                            if (comanda.ConsegnePortata.Count != 0 && !portateStampate)
                                            {
                                                Utilities.Prints.PrintComandaPortata(DimensioneCaratteri, VisualizzaNomiTavoli, comanda, NumeroStampa, comanda.Conto!.Coperti.Count, StampantePortate);
                                                portateStampate = true;
                                            }

                                            if (StampaBevandeSuCucina)
                                            {
                                                // The drinks flag is set whenever drinks print in
                                                // the kitchen, even if the order has no drinks.
                                                comanda.ComandeBevandeStampate = true;
                                                if (comanda.ConsegneBevanda.Count != 0 && !bevandeStampate)
                                                {
                                                    Utilities.Prints.PrintComandaBevanda(DimensioneCaratteri, VisualizzaNomiTavoli, comanda, NumeroStampa, comanda.Conto!.Coperti.Count, StampanteBevande);
                                                    bevandeStampate = true;
                                                }
                                            }

                                            // Tells the server that the order was printed. If this
                                            // call throws, the loop retries, but the
                                            // printed-ticket flags keep the tickets from coming
                                            // out again.
                                            DataAccess.GetInstance(Strings.Lingua).ComandaManager.Stampata(comanda);

                                            // On a retry after a failed Stampata, the Id may
                                            // already be mapped, so the first ticket number is
                                            // kept; NumeroStampa still advances only once per
                                            // successful pass.
                                            if (!ComandeStampate.ContainsKey(comanda.Id))
                                            {
                                                ComandeStampate.Add(comanda.Id, NumeroStampa);
                                            }

                                            NumeroStampa++;
                                            successo = true;
                                            numeroTentativo = 0;
                                        }
                                        catch
                                        {
                                            comanda.ComandePortateStampate = false;
                                            VerificaNumeroTentativi();
                                        }
                                    }
                                    
                                }
                            }
                        }

                        // Pending orders with an undelivered dish come first, then fully delivered
                        // ones. The two groups cannot overlap, because one group has an
                        // undelivered dish and the other has none.
                        List<Comanda> comandeDaMostrare = new();
                        comandeDaMostrare.AddRange(comandeNonEvase.Where(o => o.ConsegnePortata.Any(a => !a.DataConsegna.HasValue)));
                        comandeDaMostrare.AddRange(comandeEvase);

                        // Cards are rebuilt from scratch on every refresh, so click handlers and
                        // selection are reattached to new controls each time.
                        wrpPortate.Children.Clear();
                        foreach (Comanda comanda in comandeDaMostrare)
                        {
                            if (comanda.ConsegnePortata.Count != 0)
                            {
                                UCComanda uc = new() { Comanda = comanda, ForPortata = true };

                                uc.MostraComanda(VisualizzaNomiTavoli);

                                uc.ComandaClick += new UCComanda.UserControlClickHandler(btnComanda_Click);

                                // Compared by Id because a refresh may replace the order object
                                // held in comandaSelezionata.
                                if (comandaSelezionata is not null && comanda.Id == comandaSelezionata.Id)
                                {
                                    uc.Select();
                                }

                                _ = wrpPortate.Children.Add(uc);
                            }
                        }

                    })
                );

                return tavoliAsporti;
            }
        }
        /// <summary>
        /// Highlights the clicked card, clears the rest and fills the detail grid. It also builds
        /// the info label from the waiter, the cover count and the takeaway details, joined by new
        /// lines.
        /// </summary>
        private void btnComanda_Click(object sender, EventArgs e)
        {
            UCComanda uc = (UCComanda)sender;
            uc.Select();
            comandaSelezionata = uc.Comanda;

            foreach (UCComanda C in wrpPortate.Children)
            {
                if (C.Comanda.Id != comandaSelezionata.Id)
                {
                    C.Unselect();
                }
            }

            // The delivery-round column is shown only if some dish has a round other than 1. An
            // order whose dishes are all round 1 hides it.
            dtgComandaPortata.Columns[1].Visibility = uc.Comanda.ConsegnePortata.Where(o => o.Uscita != 1).Any() ? Visibility.Visible : Visibility.Hidden;

            // LINQ OrderBy is stable and each call resorts the whole list, so the last key wins.
            // Rows are ordered by round, then by course type, then by description.
            dtgComandaPortata.ItemsSource = comandaSelezionata.ConsegnePortata.OrderBy(o => o.DescrizioneConNote).OrderBy(o => o.Portata.TipoPortata.Descrizione).OrderBy(o => o.Uscita).ToList();
            PortateSelezionatePerEvasione.Clear();

            // The label appears only if there is a waiter, a cover count or a takeaway. For
            // example, a waiter plus 4 covers gives two lines, the waiter text and then the cover
            // text followed by 4.
            if (!string.IsNullOrWhiteSpace(uc.Comanda.Cameriere) || uc.Comanda.Conto!.Coperti.Count > 0 || uc.Comanda.Conto.Asporto is not null)
            {
                string nomeCameriereENumeroCoperti = string.Empty;
                lblNumeroCoperti.Visibility = Visibility.Visible;
                if (!string.IsNullOrWhiteSpace(uc.Comanda.Cameriere))
                {
                    nomeCameriereENumeroCoperti += Strings.Cameriere + " " + uc.Comanda.Cameriere;
                }
                if (uc.Comanda.Conto.Coperti.Count > 0)
                {
                    nomeCameriereENumeroCoperti += (string.IsNullOrWhiteSpace(nomeCameriereENumeroCoperti) ? string.Empty : "\n") + Strings.WndAmministrazione_Statistiche_LblNumeroCoperti + " " + uc.Comanda.Conto.Coperti.Count.ToString();
                }

                if (uc.Comanda.Conto.Asporto is not null)
                {
                    // Takeaway text starts with the recipient's name. Time, phone and address are
                    // appended only when non-empty, the time on the same line and the others on
                    // new lines.
                    string asporto = Strings.WndTablet_GeneraRiepilogo_AsportoPer + uc.Comanda.Conto.Asporto.NominativoDestinatario;
                    if (!string.IsNullOrEmpty(uc.Comanda.Conto.Asporto.Ora))
                    {
                        asporto += " - " + Strings.WndTabletlblOraAsporto + " " + uc.Comanda.Conto.Asporto.Ora;
                    }
                    asporto += string.IsNullOrEmpty(uc.Comanda.Conto.Asporto.Telefono) ? string.Empty : "\n" + Strings.WndTabletlblTelefonoAsporto + " " + uc.Comanda.Conto.Asporto.Telefono;
                    asporto += string.IsNullOrEmpty(uc.Comanda.Conto.Asporto.Indirizzo) ? string.Empty : "\n" + Strings.WndTabletlblIndirizzoAsporto + " " + uc.Comanda.Conto.Asporto.Indirizzo;

                    nomeCameriereENumeroCoperti += (string.IsNullOrWhiteSpace(nomeCameriereENumeroCoperti) ? string.Empty : "\n") + asporto;
                }
                lblNumeroCoperti.Content = nomeCameriereENumeroCoperti;
            }
            else
            {
                lblNumeroCoperti.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// After confirmation, it delivers all remaining dishes on the server, then stamps the same
        /// time on the local undelivered ones. Held orders are kept in memory between refreshes, so
        /// these local dates are what move the card into the delivered group.
        /// </summary>
        private void bntEvadiComanda_Click(object sender, RoutedEventArgs e)
        {
            if (comandaSelezionata is not null)
            {
                WndConfermaEvasioneComanda wndEvasioneComanda = new();
                bool? res = wndEvasioneComanda.ShowDialog();
                if (res.HasValue && res.Value)
                {
                    DateTime now = DateTime.Now;
                    DataAccess.GetInstance(Strings.Lingua).ComandaManager.EvadiPortate(comandaSelezionata.Id, now);
                    foreach (ConsegnaPortata cons in comandaSelezionata.ConsegnePortata.ToList())
                    {
                        if (!cons.DataConsegna.HasValue)
                        {
                            cons.DataConsegna = now;
                        }
                    }

                    dtgComandaPortata.ItemsSource = null;
                    PortateSelezionatePerEvasione.Clear();
                    lblNumeroCoperti.Visibility = Visibility.Hidden;
                    comandaSelezionata = null!;

                    PopolaComande();
                }
            }
        }
        private void btnAnnullaSelezione_Click(object sender, RoutedEventArgs e)
        {
            DeselezionaTutto();
        }
        /// <summary>
        /// Paints delivered dishes green while their row is being created.
        /// </summary>
        private void dtgComandaPortata_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            if (((ConsegnaPortata)e.Row.DataContext).Consegnata)
            {
                e.Row.Background = new SolidColorBrush(Colors.GreenYellow);
            }
        }
        /// <summary>
        /// Uses the grid's SelectedItem as the dish whose checkbox changed, so the click must also
        /// select that row.
        /// </summary>
        private void OnSelezionaPortata(object sender, RoutedEventArgs e)
        {
            ConsegnaPortata portata = (ConsegnaPortata)dtgComandaPortata.SelectedItem;

            if (((CheckBox)sender).IsChecked!.Value)
            {
                PortateSelezionatePerEvasione.Add(portata.Id);
            }
            else
            {
                _ = PortateSelezionatePerEvasione.Remove(portata.Id);
            }
        }
        /// <summary>
        /// After confirmation, it deletes the dish line on the server and from the selected order
        /// in memory. It then resorts the grid by course type and description and refreshes the
        /// cards.
        /// </summary>
        private void OnDeletePortata(object sender, RoutedEventArgs e)
        {
            WndMessageBox wMB = new() { FinestraDiConferma = true, Testo = Strings.ConfermaEliminazioneComandaPortata };
            wMB.MostraMessaggio();
            bool? res = wMB.ShowDialog();
            if (res.HasValue && res.Value)
            {
                ConsegnaPortata portata = (ConsegnaPortata)dtgComandaPortata.SelectedItem;

                DataAccess.GetInstance(Strings.Lingua).ConsegnaPortataManager.Remove(portata.Id);

                _ = comandaSelezionata.ConsegnePortata.Remove(portata);

                dtgComandaPortata.ItemsSource = comandaSelezionata.ConsegnePortata.OrderBy(o => o.DescrizioneConNote).OrderBy(o => o.Portata.TipoPortata.Descrizione).ToList();

                PopolaComande();
            }
        }
        /// <summary>
        /// Delivers only the ticked dishes, all with one timestamp, on the server and in memory. If
        /// undelivered dishes remain, the ticks are cleared and the grid reloaded; otherwise the
        /// whole selection is dropped.
        /// </summary>
        private void bntEvadiComandaParziale_Click(object sender, RoutedEventArgs e)
        {
            if (comandaSelezionata is not null)
            {
                WndConfermaEvasioneComanda wndEvasioneComanda = new();
                bool? res = wndEvasioneComanda.ShowDialog();
                if (res.HasValue && res.Value)
                {
                    List<ConsegnaPortata> consegnePortata = comandaSelezionata.ConsegnePortata.ToList();

                    DateTime ora = DateTime.Now;
                    foreach (ConsegnaPortata cons in consegnePortata)
                    {
                        if (PortateSelezionatePerEvasione.Contains(cons.Id))
                        {
                            DataAccess.GetInstance(Strings.Lingua).ConsegnaPortataManager.EvadiConsegnaPortata(cons.Id, ora);
                            cons.DataConsegna = ora;
                        }
                    }

                    PopolaComande();
                    if (comandaSelezionata.ConsegnePortata.Where(o => !o.DataConsegna.HasValue).Any())
                    {
                        PortateSelezionatePerEvasione.Clear();
                        dtgComandaPortata.ItemsSource = comandaSelezionata.ConsegnePortata.OrderBy(o => o.DescrizioneConNote).OrderBy(o => o.Portata.TipoPortata.Descrizione).ToList();
                    }
                    else
                    {
                        DeselezionaTutto();
                    }
                }
            }
        }
        /// <summary>
        /// Clears the detail grid, the ticked dishes and every card highlight, and hides the info
        /// label.
        /// </summary>
        private void DeselezionaTutto()
        {
            dtgComandaPortata.ItemsSource = null;
            comandaSelezionata = null!;
            PortateSelezionatePerEvasione.Clear();
            foreach (UIElement UI in wrpPortate.Children)
            {
                ((UCComanda)UI).Unselect();
            }

            lblNumeroCoperti.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// A first manual print takes the next ticket number and records it. A later print of the
        /// same order reuses the recorded number. Drinks go to the drinks printer only when kitchen
        /// drink printing is on and the order has drinks.
        /// </summary>
        private void bntStampaComanda_Click(object sender, RoutedEventArgs e)
        {
            if (comandaSelezionata is not null)
            {
                if (!ComandeStampate.ContainsKey(comandaSelezionata.Id))
                {
                    Utilities.Prints.PrintComandaPortata(DimensioneCaratteri, VisualizzaNomiTavoli, comandaSelezionata, NumeroStampa, comandaSelezionata.Conto!.Coperti.Count, StampantePortate);
                    if (StampaBevandeSuCucina && comandaSelezionata.ConsegneBevanda.Count != 0)
                    {
                        Utilities.Prints.PrintComandaBevanda(DimensioneCaratteri, VisualizzaNomiTavoli, comandaSelezionata, NumeroStampa, comandaSelezionata.Conto!.Coperti.Count, StampanteBevande);
                    }
                    ComandeStampate.Add(comandaSelezionata.Id, NumeroStampa);
                    NumeroStampa++;
                }
                else
                {
                    Utilities.Prints.PrintComandaPortata(DimensioneCaratteri, VisualizzaNomiTavoli, comandaSelezionata, ComandeStampate[comandaSelezionata.Id], comandaSelezionata.Conto!.Coperti.Count, StampantePortate);
                    if (StampaBevandeSuCucina && comandaSelezionata.ConsegneBevanda.Count != 0)
                    {
                        Utilities.Prints.PrintComandaBevanda(DimensioneCaratteri, VisualizzaNomiTavoli, comandaSelezionata, ComandeStampate[comandaSelezionata.Id], comandaSelezionata.Conto!.Coperti.Count, StampanteBevande);
                    }
                }
            }
        }
        private void btnEsci_Click(object sender, RoutedEventArgs e)
        {
            Esci();
        }
        /// <summary>
        /// The timer is stopped before the window closes, so no further refresh runs against a
        /// closed window.
        /// </summary>
        private void Esci()
        {
            tmrUpdatePortate.Dispose();
            ControlsUtility.ChiudiFinestra(this, true);
        }
        /// <summary>
        /// Ticking the dishes box unticks the ingredients box, and the ingredients handler does the
        /// reverse, so at most one of the two is ticked.
        /// </summary>
        private void chkAbilitaDisabilitaPortate_Click(object sender, RoutedEventArgs e)
        {
            if (((CheckBox)sender).IsChecked!.Value)
            {
                chkAbilitaDisabilitaIngredienti.IsChecked = false;
            }
        }
        /// <summary>
        /// Toggles the selected dish, stamps the change time, saves it on the server and then
        /// updates the local copy. The in-memory flag is set before the save, and a failed save
        /// only shows the error text.
        /// </summary>
        private void OnAbilitaDisabilita(object sender, RoutedEventArgs e)
        {
            Portata portata = (Portata)dtgPortate.SelectedItem;
            portata.Attivo = ((CheckBox)sender).IsChecked!.Value;
            try
            {
                portata.DataUltimaModifica = DateTime.Now;
                DataAccess.GetInstance(Strings.Lingua).PortataManager.Modify(portata);
                PortataManager.Update(portata.GetLocal());
            }
            catch (Exception exc)
            {
                _ = MessageBox.Show(exc.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        /// <summary>
        /// Filters the local dish list by the search text. Because OrderBy is stable, the rows are
        /// ordered by course type and then by name.
        /// </summary>
        private void SearchPortate()
        {
            dtgPortate.ItemsSource = DataAccess.GetInstance(Strings.Lingua).PortataManager.GetAllLocal(txtCercaPortate.Text).OrderBy(o => o.Nome).OrderBy(o => o.TipoPortata.Descrizione);
        }
        private void txtCercaPortate_TextChanged(object sender, TextChangedEventArgs e)
        {
            SearchPortate();
        }
        private void chkAbilitaDisabilitaIngredienti_Click(object sender, RoutedEventArgs e)
        {
            if (((CheckBox)sender).IsChecked!.Value)
            {
                chkAbilitaDisabilitaPortate.IsChecked = false;
            }
        }
        /// <summary>
        /// Works like OnAbilitaDisabilita, but for ingredients.
        /// </summary>
        private void OnAbilitaDisabilitaIngrediente(object sender, RoutedEventArgs e)
        {
            Ingrediente ingrediente = (Ingrediente)dtgIngredienti.SelectedItem;
            ingrediente.Attivo = ((CheckBox)sender).IsChecked!.Value;
            try
            {
                ingrediente.DataUltimaModifica = DateTime.Now;
                DataAccess.GetInstance(Strings.Lingua).IngredienteManager.Modify(ingrediente);
                IngredienteManager.Update(ingrediente.GetLocal());
            }
            catch (Exception exc)
            {
                _ = MessageBox.Show(exc.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        private void SearchIngredienti()
        {
            dtgIngredienti.ItemsSource = DataAccess.GetInstance(Strings.Lingua).IngredienteManager.GetAllLocal(txtCercaIngredienti.Text).OrderBy(o => o.Descrizione);
        }
        private void txtCercaIngredienti_TextChanged(object sender, TextChangedEventArgs e)
        {
            SearchIngredienti();
        }

        /// <summary>
        /// Queued at ApplicationIdle and checked against UpdateTavoli when it runs, so unticking
        /// chkConto in the meantime stops a pending update.
        /// </summary>
        private void PopolaTavoli(TavoliAsporti? tavoliAsporti)
        {
            _ = Dispatcher.BeginInvoke
            (
                DispatcherPriority.ApplicationIdle,
                new Action(() =>
                {
                    if (UpdateTavoli)
                    {
                        ucConti.PopolaTavoli(tavoliAsporti);
                    }
                })
            );
        }

        /// <summary>
        /// Handles a bill edited in ucConti. Each held order that is also in the edited bill is
        /// replaced by the edited copy, linked back to that bill, and the list is resorted by date.
        /// Orders not already held are ignored here and left to the fetch.
        /// </summary>
        private void RefreshComande(object sender, UserControls.ContoModificatoEventArgs e)
        {
            //Aggiorno il conto in memoria, comande incluse
            lock (isRefreshing)
            {
                if (e.Conto is not null)
                {
                    foreach (Comanda comanda in e.Conto.Comande)
                    {
                        Comanda? daRimuovere = comande.Where(o => o.Id == comanda.Id).SingleOrDefault();
                        if (daRimuovere is not null)
                        {
                            comanda.Conto = e.Conto;
                            _ = comande.Remove(daRimuovere);
                            comande.Add(comanda);
                            comande = [.. comande.OrderBy(o => o.Data)];
                        }
                    }
                }
            }

            // Passes the tables from the event, so GetComandeContoAperto does not fetch them
            // again.
            PopolaComande(e.TavoliAsporti);
        }

        /// <summary>
        /// Turning the tables view on asks ucConti to load its tables at once, passing null,
        /// instead of waiting for the next timer tick.
        /// </summary>
        private void ChkConto_Click(object sender, RoutedEventArgs e)
        {
            UpdateTavoli = ((CheckBox)sender).IsChecked!.Value;
            if (UpdateTavoli)
            {
                ucConti.PopolaTavoli(null);
            }
        }

        /// <summary>
        /// Opens the stock window for dishes in loading mode and waits until it closes.
        /// </summary>
        private void btnCaricaMagazzino_Click(object sender, RoutedEventArgs e)
        {
            WndMagazzino wndMagazzino = new(MainWindow.IdUtente) { IsPortata = true, IsScaricaMagazzino = false };
            wndMagazzino.Mostra();
            _ = wndMagazzino.ShowDialog();
        }

        /// <summary>
        /// Same as the loading button, but in unloading mode.
        /// </summary>
        private void btnScaricaMagazzino_Click(object sender, RoutedEventArgs e)
        {
            WndMagazzino wndMagazzino = new(MainWindow.IdUtente) { IsPortata = true, IsScaricaMagazzino = true };
            wndMagazzino.Mostra();
            _ = wndMagazzino.ShowDialog();
        }

        /// <summary>
        /// Opens the order-taking window modally and refreshes at once when it closes, so new
        /// orders appear without waiting for the timer.
        /// </summary>
        private void btnNuovaOrdinazione_Click(object sender, RoutedEventArgs e)
        {
            WndTablet tablet = new(MainWindow.IdUtente, true);
            _ = tablet.ShowDialog();
            PopolaTavoli(PopolaComande());
        }

        /// <summary>
        /// Opens the address with the system shell's default handler.
        /// </summary>
        private void btnLinkToSite_Click(object sender, RoutedEventArgs e)
        {
            _ = Process.Start(new ProcessStartInfo("https://www.product-site.example")
            {
                UseShellExecute = true
            });
        }

        /// <summary>
        /// Standard dispose pattern; the only resource released is the refresh timer.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                tmrUpdatePortate?.Dispose();
            }
        }
        #endregion
    }
}
