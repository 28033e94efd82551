/*
 * Runs the main menu window. At construction it makes sure a user id exists, showing a login
 * dialog when none is stored, then checks the license days left and whether the device is still
 * connected, and shuts the application down when either check fails. Once both pass, a thread-pool
 * timer calls Sync, which downloads the remote id/date lists and reconciles the local TipiPortata,
 * Portate, TipiBevanda, Bevande, Ingredienti and Tavoli by Id and modification date. Menu buttons
 * open the other windows modally, either after a fade-out or by hiding this window, and bring it
 * back when they close. Sync's attempt and skip counters share one lock, and repeated failures end
 * the application through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using DataAccessLayer.Objects;
using DataAccessLayerProxy.Managers.Base;
using Presentation.Banco;
using Presentation.Resources;
using Presentation.Tablet;
using LocalSettings = Presentation.Properties.Settings;
using DataAccessLayer.Managers;
using Presentation.Utilities;

namespace Presentation
{
    /// <summary>
    /// Logica di interazione per MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IDisposable
    {
        public int numeroStampeComandePortate = 1;
        public int numeroStampeComandeBevande = 1;
        public Dictionary<Guid, int> stampePortateEffettuate = [];
        public Dictionary<Guid, int> stampeBevandeEffettuate = [];

        private readonly int intervalloAggiornamento = 120000; //Ogni quanti millisecondi effettuare update.

        private readonly int numeroTentativiSincronizzazione = 6; //Numero tentativi da effettuare prima di segnalare errore
        private readonly int synchSkipNumber = 5;//Dopo le 20 si effettuerà solo una sincronizzazione ogni synchSkipNumber.

        /// <summary>
        /// Lock object held by every Sync run around the download and around the skip counter,
        /// because timer callbacks run on thread-pool threads and can overlap when a sync takes
        /// longer than the period.
        /// </summary>
        private readonly object isSynching = new();

        /// <summary>
        /// Filled by InitializeAll from the license check and later passed to WndAccount.
        /// </summary>
        private int GiorniAllaScadenza;

        /// <summary>
        /// Created only when every startup check passes, so it stays null on each early exit;
        /// Dispose allows for that.
        /// </summary>
        private Timer tmrUpdate;

        /// <summary>
        /// Consecutive failed Sync attempts; reset to 0 by any fully successful sync.
        /// </summary>
        private int numeroTentativo = 0;
        /// <summary>
        /// Evening counter that decides which timer ticks sync after 20:00; changed only inside the
        /// lock.
        /// </summary>
        private int currentSkip = 0;

        /// <summary>
        /// Returns the remembered user id when one is stored, otherwise the provisional id saved by
        /// the last login without remembered credentials. It is used for the license, device and
        /// sync calls and passed to most windows opened from here.
        /// </summary>
        public static Guid IdUtente
        {
            get
            {
                if (LocalSettings.Default.IdUtente.CompareTo(Guid.Empty) != 0)
                    return LocalSettings.Default.IdUtente;
                else
                    return LocalSettings.Default.IdUtenteProvvisorio;
            }
        }

        /// <summary>
        /// Builds the window only when a user id is available, either remembered from an earlier
        /// run or supplied by the login dialog now; cancelling the login shuts down without
        /// building the window's components.
        /// </summary>
        public MainWindow()
        {
            //FrameRateOptimization
            Timeline.DesiredFrameRateProperty.OverrideMetadata(typeof(Timeline), new FrameworkPropertyMetadata { DefaultValue = 30 });
            if (LocalSettings.Default.IdUtente.CompareTo(Guid.Empty) == 0)
            {
                WndLogin wndLogin = new(false);
                if (wndLogin.ShowDialog() == true)
                {
                    // Remembered credentials go to IdUtente and skip the login on later starts.
                    // Otherwise the id goes to IdUtenteProvvisorio, which IdUtente falls back to,
                    // but the login is still shown on the next start because IdUtente stays empty.
                    if (wndLogin.MemorizzaCredenziali)
                    {
                        LocalSettings.Default.IdUtente = wndLogin.IdUtente;
                        LocalSettings.Default.Save();
                    }
                    else
                    {
                        LocalSettings.Default.IdUtenteProvvisorio = wndLogin.IdUtente;
                        LocalSettings.Default.Save();
                    }
                    InitializeAll();
                }
                else
                    Application.Current?.Shutdown();
            }
            else
                InitializeAll();
        }

        /// <summary>
        /// Fills the button labels from the Strings resources; it must run after
        /// InitializeComponent, which creates these labels.
        /// </summary>
        private void InizializzaStringhe()
        {
            lblBtnCucina.Content = Strings.WndMainWindowBtnCucina;
            lblBtnPianoBar.Content = Strings.WndMainWindowBtnPianoBar;
            lblBtnOrdinazioni.Content = Strings.WndMainWindowBtnOrdinazioni;
            lblBtnCassa.Content = Strings.WndMainWindowBtnCassa;
            lblBtnBanco.Content = Strings.WndMainWindowBtnBanco;
            lblBtnAmministrazione.Content = Strings.WndAmministrazioneTbiImpostazioni;
            lblBtnEsci.Content = Strings.WndMainWindowBtnEsci;
            lblMenu.Content = Strings.WndMainWindowBtnMenu;
            lblHelp.Content = Strings.WndMainWindowBtnHelp;
            lblStatistiche.Content = Strings.WndAmministrazioneTbiStatistiche;
            lblMagazzino.Content = Strings.WndAmministrazioneTbiMagazzino;
            lblAccount.Content = Strings.WndAmministrazioneTbiAccount;
            lblRichiediAssistenza.Content = Strings.RichiediAssistenza;
        }

        /// <summary>
        /// Builds the components, then runs the startup checks in order: license days, then device
        /// connection, then the timers. Any exception from either check lands in the catch and ends
        /// the application through ErroreDiConnessione with no message.
        /// </summary>
        private void InitializeAll()
        {
            InitializeComponent();
            InizializzaStringhe();
            try
            {
                GiorniAllaScadenza = DataAccess.GetInstance(Strings.Lingua).UtenteManager.GiorniAllaScadenza(IdUtente);

                // Zero or fewer days shows a blocking notice and shuts down; the return keeps the
                // timers from starting.
                if (GiorniAllaScadenza <= 0)
                {
                    WndMessageBox wndMessageBox = new()
                    {
                        FinestraDiConferma = false,
                        Testo = Strings.LicenzaScaduta
                    };
                    wndMessageBox.MostraMessaggio();
                    wndMessageBox.ShowDialog();
                    Application.Current.Shutdown();
                    return;
                }
                else if (GiorniAllaScadenza < 7)
                {
                    WndMessageBox wndMessageBox = new()
                    {
                        FinestraDiConferma = false,
                        Testo = Strings.LicenzaInScadenza1 +
                                GiorniAllaScadenza + Strings.LicenzaInScadenza2
                    };
                    wndMessageBox.MostraMessaggio();
                    wndMessageBox.ShowDialog();
                }

                // CheckDevice returns a '|'-separated string whose first field must parse as a
                // bool; "True|…" gives true, and text that bool.Parse rejects throws into the
                // catch.
                bool isConnectedDevice = bool.Parse(DataAccess.GetInstance(Strings.Lingua).DeviceManager.CheckDevice(IdUtente).Split("|")[0]);
                if (!isConnectedDevice)
                {
                    WndMessageBox wndMessageBox = new()
                    {
                        FinestraDiConferma = false,
                        Testo = Strings.DispositivoDisconnesso
                    };
                    wndMessageBox.MostraMessaggio();
                    wndMessageBox.ShowDialog();
                    // Clearing the remembered id forces the login dialog on the next start; the
                    // provisional id is left as it is.
                    LocalSettings.Default.IdUtente = Guid.Empty;
                    LocalSettings.Default.Save();
                    Application.Current.Shutdown();
                    return;
                }
                InizializzaTimers();
            }
            catch
            {
                ErroreDiConnessione();
            }
        }

        /// <summary>
        /// Queues the shutdown on this window's dispatcher at ApplicationIdle priority, so Sync can
        /// call it from a thread-pool thread and the shutdown runs only after pending UI work is
        /// done.
        /// </summary>
        private void ErroreDiConnessione()
        {
            Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(delegate ()
            {
                Application.Current.Shutdown();
            }));
        }

        private void InizializzaTimers()
        {
            // A due time of 0 runs the first Sync at once on a thread-pool thread, then again
            // every 120000 ms, that is every two minutes.
            tmrUpdate = new Timer(Sync, null, 0, intervalloAggiornamento);
        }

        /// <summary>
        /// Before 20:00 every tick syncs and leaves currentSkip unchanged. From 20:00 a tick syncs
        /// only when currentSkip is 0, and each such tick advances the counter, wrapping at
        /// synchSkipNumber. With 5, ticks see 0 (sync), 1, 2, 3, 4, then 0 again, which gives one
        /// sync every five ticks, or every ten minutes.
        /// </summary>
        private void Sync(object stateInfo)
        {
            // Controlliamo se l'ora attuale è minore di 20 o se currentSkip è uguale a 0.
            if (DateTime.Now.Hour < 20 || currentSkip == 0)
            {
                lock (isSynching)
                {
                    //Sync list object
                    try
                    {
                        // One call returns the id/date lists for all kinds; a null list for a kind
                        // leaves that kind untouched locally.
                        var syncAll = DataAccess.GetInstance(Strings.Lingua).SyncManager.Sync(IdUtente);

                        // Types are added and updated before the Portate and Bevande that point to
                        // them.
                        SyncTipiPortata(syncAll.TipiPortata);
                        SyncPortate(syncAll.Portate);
                        SyncTipiBevanda(syncAll.TipiBevanda);
                        SyncBevande(syncAll.Bevande);
                        // A type is removed only once the dishes and drinks that point to it are synced.
                        if (syncAll.TipiPortata != null)
                            TipoPortataManager.Remove(GetObjectsToDelete(TipoPortataManager.GetUpdatable(), syncAll.TipiPortata));
                        if (syncAll.TipiBevanda != null)
                            TipoBevandaManager.Remove(GetObjectsToDelete(TipoBevandaManager.GetUpdatable(), syncAll.TipiBevanda));
                        SyncIngredienti(syncAll.Ingredienti);
                        SyncTavoli(syncAll.Tavoli);
                        // Reached only when every step succeeded, so the counter measures
                        // consecutive failures.
                        numeroTentativo = 0;
                    }
                    catch
                    {
                        // An exception from any step resets the proxy connection and counts one
                        // attempt; changes applied before the failure are kept. On the sixth
                        // consecutive failure (numeroTentativiSincronizzazione) the application
                        // shuts down.
                        ManagerProxy.ResetConnection();
                        numeroTentativo++;
                        if (numeroTentativo >= numeroTentativiSincronizzazione)
                            ErroreDiConnessione();
                    }
                }
            }

            // Se ora >= 20, incrementa currentSkip
            lock (isSynching)
            {
                // This runs in a separate lock so the counter advances on every evening tick,
                // including the ones that skipped the sync.
                if (DateTime.Now.Hour >= 20)
                {
                    currentSkip++;
                    if (currentSkip == synchSkipNumber)
                    {
                        currentSkip = 0;
                    }
                }
            }
        }

        #region Tipo portata
        /// <summary>
        /// Adds and updates local TipiPortata from the remote list; removal is left to Sync, which
        /// runs it after the Portate.
        /// </summary>
        private void SyncTipiPortata(List<UpdatableObject> remoteObjects)
        {
            var localObjects = TipoPortataManager.GetUpdatable();

            // A null remote list changes nothing locally, not even removals. An empty list removes
            // every local object through GetObjectsToDelete, which Sync runs after the dishes.
            if (remoteObjects != null)
            {
                GetObjectsToRequest(remoteObjects, localObjects, out List<Guid> objectToAdd, out List<Guid> objectToUpdate, out List<Guid> objectToRequest);

                if (objectToRequest.Count > 0)
                {
                    // Only objects the server returns are applied. A requested id that does not
                    // come back stays missing or outdated locally, so it is requested again on the
                    // next tick.
                    var objects = DataAccess.GetInstance(Strings.Lingua).TipoPortataManager.Get(objectToRequest);
                    if (objects != null)
                    {
                        List<DataAccessLayer.Objects.TipoPortata> objectDataElementsToAdd = [];
                        List<DataAccessLayer.Objects.TipoPortata> objectDataElementsToUpdate = [];

                        foreach (var o in objects)
                        {
                            // Each fetched object goes into the add list or the update list
                            // according to GetObjectsToRequest; ids in neither list are ignored.
                            if (objectToAdd.Contains(o.Id))
                                objectDataElementsToAdd.Add(o.GetLocal());
                            else if (objectToUpdate.Contains(o.Id))
                                objectDataElementsToUpdate.Add(o.GetLocal());
                        }

                        // Add and Update are called even when their lists are empty.
                        TipoPortataManager.Add(objectDataElementsToAdd);
                        TipoPortataManager.Update(objectDataElementsToUpdate);
                    }
                }
            }
        }
        #endregion

        #region Tipo bevanda
        /// <summary>
        /// Same flow as SyncTipiPortata for TipiBevanda, also with no removal; Sync removes them
        /// after the Bevande.
        /// </summary>
        private void SyncTipiBevanda(List<UpdatableObject> remoteObjects)
        {
            var localObjects = TipoBevandaManager.GetUpdatable();

            if (remoteObjects != null)
            {

                GetObjectsToRequest(remoteObjects, localObjects, out List<Guid> objectToAdd, out List<Guid> objectToUpdate, out List<Guid> objectToRequest);

                if (objectToRequest.Count > 0)
                {
                    var objects = DataAccess.GetInstance(Strings.Lingua).TipoBevandaManager.Get(objectToRequest);
                    if (objects != null)
                    {
                        List<DataAccessLayer.Objects.TipoBevanda> objectDataElementsToAdd = [];
                        List<DataAccessLayer.Objects.TipoBevanda> objectDataElementsToUpdate = [];

                        foreach (var o in objects)
                        {
                            if (objectToAdd.Contains(o.Id))
                                objectDataElementsToAdd.Add(o.GetLocal());
                            else if (objectToUpdate.Contains(o.Id))
                                objectDataElementsToUpdate.Add(o.GetLocal());
                        }

                        TipoBevandaManager.Add(objectDataElementsToAdd);
                        TipoBevandaManager.Update(objectDataElementsToUpdate);
                    }
                }
            }
        }
        #endregion

        #region Portata
        /// <summary>
        /// Same add/update flow as the type methods, followed by removal of local Portate that are
        /// absent from the remote list.
        /// </summary>
        private void SyncPortate(List<UpdatableObject> remoteObjects)
        {
            var localObjects = PortataManager.GetUpdatable();

            if (remoteObjects != null)
            {

                GetObjectsToRequest(remoteObjects, localObjects, out List<Guid> objectToAdd, out List<Guid> objectToUpdate, out List<Guid> objectToRequest);

                if (objectToRequest.Count > 0)
                {
                    var objects = DataAccess.GetInstance(Strings.Lingua).PortataManager.Get(objectToRequest);
                    if (objects != null)
                    {
                        List<DataAccessLayer.Objects.Portata> objectDataElementsToAdd = [];
                        List<DataAccessLayer.Objects.Portata> objectDataElementsToUpdate = [];

                        foreach (var o in objects)
                        {
                            if (objectToAdd.Contains(o.Id))
                                objectDataElementsToAdd.Add(o.GetLocal());
                            else if (objectToUpdate.Contains(o.Id))
                                objectDataElementsToUpdate.Add(o.GetLocal());
                        }

                        PortataManager.Add(objectDataElementsToAdd);
                        PortataManager.Update(objectDataElementsToUpdate);
                    }
                }

                // localObjects is the snapshot taken before Add, and objects just added come from
                // the remote list, so they are never removed. The removal runs even when the fetch
                // returned null or nothing needed requesting.
                PortataManager.Remove(GetObjectsToDelete(localObjects, remoteObjects));
            }
        }
        #endregion

        #region Bevanda
        /// <summary>
        /// Same add/update/remove flow as SyncPortate, for Bevande.
        /// </summary>
        private void SyncBevande(List<UpdatableObject> remoteObjects)
        {
            var localObjects = BevandaManager.GetUpdatable();

            if (remoteObjects != null)
            {
                GetObjectsToRequest(remoteObjects, localObjects, out List<Guid> objectToAdd, out List<Guid> objectToUpdate, out List<Guid> objectToRequest);

                if (objectToRequest.Count > 0)
                {
                    var objects = DataAccess.GetInstance(Strings.Lingua).BevandaManager.Get(objectToRequest);
                    if (objects != null)
                    {
                        List<DataAccessLayer.Objects.Bevanda> objectDataElementsToAdd = [];
                        List<DataAccessLayer.Objects.Bevanda> objectDataElementsToUpdate = [];

                        foreach (var o in objects)
                        {
                            if (objectToAdd.Contains(o.Id))
                                objectDataElementsToAdd.Add(o.GetLocal());
                            else if (objectToUpdate.Contains(o.Id))
                                objectDataElementsToUpdate.Add(o.GetLocal());
                        }

                        BevandaManager.Add(objectDataElementsToAdd);
                        BevandaManager.Update(objectDataElementsToUpdate);
                    }
                }

                BevandaManager.Remove(GetObjectsToDelete(localObjects, remoteObjects));
            }
        }
        #endregion

        #region Ingrediente
        /// <summary>
        /// Same add/update/remove flow as SyncPortate, for Ingredienti.
        /// </summary>
        private void SyncIngredienti(List<UpdatableObject> remoteObjects)
        {
            var localObjects = IngredienteManager.GetUpdatable();

            if (remoteObjects != null)
            {

                GetObjectsToRequest(remoteObjects, localObjects, out List<Guid> objectToAdd, out List<Guid> objectToUpdate, out List<Guid> objectToRequest);

                if (objectToRequest.Count > 0)
                {
                    var objects = DataAccess.GetInstance(Strings.Lingua).IngredienteManager.Get(objectToRequest);
                    if (objects != null)
                    {
                        List<DataAccessLayer.Objects.Ingrediente> objectDataElementsToAdd = [];
                        List<DataAccessLayer.Objects.Ingrediente> objectDataElementsToUpdate = [];

                        foreach (var o in objects)
                        {
                            if (objectToAdd.Contains(o.Id))
                                objectDataElementsToAdd.Add(o.GetLocal());
                            else if (objectToUpdate.Contains(o.Id))
                                objectDataElementsToUpdate.Add(o.GetLocal());
                        }

                        IngredienteManager.Add(objectDataElementsToAdd);
                        IngredienteManager.Update(objectDataElementsToUpdate);
                    }
                }

                IngredienteManager.Remove(GetObjectsToDelete(localObjects, remoteObjects));
            }
        }
        #endregion

        #region Tavolo
        /// <summary>
        /// Same add/update/remove flow as SyncPortate, for Tavoli.
        /// </summary>
        private void SyncTavoli(List<UpdatableObject> remoteObjects)
        {
            var localObjects = TavoloManager.GetUpdatable();

            if (remoteObjects != null)
            {
                GetObjectsToRequest(remoteObjects, localObjects, out List<Guid> objectToAdd, out List<Guid> objectToUpdate, out List<Guid> objectToRequest);

                if (objectToRequest.Count > 0)
                {
                    var objects = DataAccess.GetInstance(Strings.Lingua).TavoloManager.Get(objectToRequest);
                    if (objects != null)
                    {
                        List<DataAccessLayer.Objects.Tavolo> objectDataElementsToAdd = [];
                        List<DataAccessLayer.Objects.Tavolo> objectDataElementsToUpdate = [];

                        foreach (var o in objects)
                        {
                            if (objectToAdd.Contains(o.Id))
                                objectDataElementsToAdd.Add(o.GetLocal());
                            else if (objectToUpdate.Contains(o.Id))
                                objectDataElementsToUpdate.Add(o.GetLocal());
                        }

                        TavoloManager.Add(objectDataElementsToAdd);
                        TavoloManager.Update(objectDataElementsToUpdate);
                    }
                }

                TavoloManager.Remove(GetObjectsToDelete(localObjects, remoteObjects));
            }
        }
        #endregion

        #region Comandi Generici
        /// <summary>
        /// Compares each remote entry with the local list by Id. Missing ids go to objectToAdd,
        /// local copies that compare as older go to objectToUpdate, and objectToRequest holds both
        /// so one server call fetches them. A null remote list gives three empty lists.
        /// </summary>
        private static void GetObjectsToRequest(List<UpdatableObject> remoteObjects, List<UpdatableObject> localObjects, out List<Guid> objectToAdd, out List<Guid> objectToUpdate, out List<Guid> objectToRequest)
        {
            objectToAdd = [];
            objectToUpdate = [];
            objectToRequest = [];

            if (remoteObjects != null)
            {
                foreach (var remoteObject in remoteObjects)
                {
                    // SingleOrDefault throws when two local objects share an Id, and Sync's catch
                    // counts that as a failed attempt. Each lookup scans the whole local list.
                    var localUpdatableObject = localObjects.Where(o => o.Id == remoteObject.Id).SingleOrDefault();
                    if (localUpdatableObject == null)
                    {
                        objectToAdd.Add(remoteObject.Id);
                        objectToRequest.Add(remoteObject.Id);
                    }
                    else if (TimeUtility.CompareDate(localUpdatableObject.DataUltimaModifica, remoteObject.DataUltimaModifica) < 0)
                    {
                        objectToUpdate.Add(remoteObject.Id);
                        objectToRequest.Add(remoteObject.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Returns, as strings, the ids of local objects that have no remote entry with the same
        /// Id. For local {A, B, C} and remote {A, C} it gives ["B"], and an empty remote list
        /// returns every local id.
        /// </summary>
        private static List<string> GetObjectsToDelete(List<UpdatableObject> localObjects, List<UpdatableObject> remoteObjects)
        {
            List<string> objectToRemove = [];

            foreach (var localObject in localObjects)
            {
                var remoteUpdatableObject = remoteObjects.Where(o => o.Id == localObject.Id).SingleOrDefault();
                if (remoteUpdatableObject == null)
                    objectToRemove.Add(localObject.Id.ToString());
            }

            return objectToRemove;
        }
        #endregion

        /// <summary>
        /// This window receives the main window itself rather than IdUtente; it opens after the
        /// fade-out.
        /// </summary>
        private void btnGestionePortate_Click(object sender, RoutedEventArgs e)
        {
            WndComandePortate wndComandePortate = new WndComandePortate(this);
            NascondiFinestra(wndComandePortate);
        }

        private void btnGestioneBevande_Click(object sender, RoutedEventArgs e)
        {
            WndComandeBevande wndComandeBevande = new WndComandeBevande(this);
            NascondiFinestra(wndComandeBevande);
        }

        /// <summary>
        /// Hides this window while the modal settings window is open. If that window returns true,
        /// this one stays hidden; any exception from showing it again is ignored.
        /// </summary>
        private void btnAmministrazione_Click(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
            bool? result = new WndImpostazioni(IdUtente).ShowDialog();
            if (result == null || result == false)
            {
                try
                {
                    Visibility = Visibility.Visible;
                }
                catch { }
            }
        }

        private void btnTablet_Click(object sender, RoutedEventArgs e)
        {
            WndTablet wndTablet = new WndTablet(IdUtente, false);
            NascondiFinestra(wndTablet);
        }

        private void btnEsci_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void btnCassa_Click(object sender, RoutedEventArgs e)
        {
            WndCassa wndCassa = new WndCassa(IdUtente);
            NascondiFinestra(wndCassa);
        }

        private void btnBanco_Click(object sender, RoutedEventArgs e)
        {
            WndBanco wndBanco = new WndBanco(IdUtente);
            NascondiFinestra(wndBanco);
        }

        private void btnMenu_Click(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
            bool? result = new WndMenu(IdUtente).ShowDialog();
            if (result == null || result == false)
            {
                try
                {
                    Visibility = Visibility.Visible;
                }
                catch { }
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            // Opens the Strings.UrlGuida link through the shell, so the system's default handler
            // shows it.
            ProcessStartInfo url = new ProcessStartInfo(Strings.UrlGuida) { UseShellExecute = true };
            Process.Start(url);
        }

        private void btnStatistiche_Click(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
            bool? result = new WndStatistiche(IdUtente).ShowDialog();
            if (result == null || result == false)
            {
                try
                {
                    Visibility = Visibility.Visible;
                }
                catch { }
            }
        }

        private void btnMagazzino_Click(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
            bool? result = new WndMagazzinoPrincipale(IdUtente).ShowDialog();
            if (result == null || result == false)
            {
                try
                {
                    Visibility = Visibility.Visible;
                }
                catch { }
            }
        }

        private void btnRichiediAssistenza_Click(object sender, RoutedEventArgs e)
        {
            String email = "support@helpdesk.example";
            String subject = Strings.RichiediAssistenza;
            // Opens the default mail client through a mailto link whose subject comes from
            // Strings.RichiediAssistenza.
            ProcessStartInfo mailto = new ProcessStartInfo("mailto:" + email + "?subject=" + subject) { UseShellExecute = true };
            Process.Start(mailto);
        }

        private void btnAccount_Click(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
            bool? result = new WndAccount(IdUtente, GiorniAllaScadenza).ShowDialog();
            if (result == null || result == false)
            {
                try
                {
                    Visibility = Visibility.Visible;
                }
                catch { }
            }
        }

        #region OperazioniUI
        /// <summary>
        /// Holds the handler last attached to the FadeOut storyboard so the next call can detach
        /// it.
        /// </summary>
        private event EventHandler closeWindow;
        /// <summary>
        /// Fades this window out, then, from the storyboard's Completed handler, hides it, shows
        /// the given window modally and fades back in once that window closes. The window passed in
        /// is already built before the fade starts.
        /// </summary>
        private void NascondiFinestra(Window window)
        {
            //Effettuo transizione per fade nero
            Storyboard sb = FindResource("FadeOut") as Storyboard;
            // When FindResource hands back the same storyboard, handlers from earlier calls are
            // still attached. Without this step, opening Cassa and then Banco would also run the
            // Cassa handler again when Banco's fade completes.
            if (closeWindow != null)
                sb.Completed -= closeWindow;

            closeWindow = delegate (object sender1, EventArgs e1)
            {
                //Nascondo la finestra
                Visibility = Visibility.Hidden;
                // ShowDialog blocks inside the Completed handler until the child window closes, so
                // the reshow and the FadeIn run only afterwards.
                window.ShowDialog();
                Visibility = Visibility.Visible;
                Storyboard sb1 = FindResource("FadeIn") as Storyboard;
                Storyboard.SetTarget(sb1, this);
                sb1.Begin();
                // Forces a collection once the child window has closed.
                GC.Collect();
            };

            sb.Completed += closeWindow;
            Storyboard.SetTarget(sb, this);
            sb.Begin();
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Disposes the timer and skips finalization, following the standard dispose pattern.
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
                // Stops further Sync ticks; tmrUpdate is null when startup ended before the timers
                // were created.
                tmrUpdate?.Dispose();
            }
        }
        #endregion
    }
}
