/*
 * Cash-desk window that periodically reloads open tables, takeaways and recently settled bills
 * from the data layer. The timer callback runs off the UI thread and queues the real work on the
 * Dispatcher. A slow refresh skips the next tick, and repeated failures end in an error dialog and
 * application shutdown. Users can also restore a settled bill or open the order tablet. The timer
 * is disposed on exit, on connection error, or through Dispose.
 */
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Managers.Base;
using Presentation.Tablet;
using Presentation.UserControls;
using Presentation.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace Presentation
{
    /// <summary>
    /// Interaction logic for WndCassa.xaml
    /// </summary>
    public partial class WndCassa : Window, IDisposable
    {
        #region Attributes
        /// <summary>
        /// Refresh period in milliseconds (35 s). A dueTime of 0 makes the first tick fire
        /// immediately.
        /// </summary>
        private readonly int intervalloAggiornamento = 35000;
        private readonly int numeroTentativiSincronizzazione = 6;
        /// <summary>
        /// A refresh slower than this many milliseconds sets skipUpdate.
        /// </summary>
        private readonly int slowResponseTreshold = 2000;
        private readonly Timer tmrUpdateConti;
        private readonly Guid IdUtente;
        /// <summary>
        /// Count of consecutive failed refreshes. It goes back to 0 on any success.
        /// </summary>
        private int numeroTentativo = 0;
        /// <summary>
        /// Written on the UI thread inside the queued refresh and read on the timer thread in
        /// UpdateGui.
        /// </summary>
        private bool skipUpdate = false;
        #endregion

        public WndCassa(Guid IdUtente)
        {
            InitializeComponent();
            // System.Threading.Timer calls UpdateGui on a thread-pool thread, which is why
            // UpdateGui reaches the controls only through Dispatcher.BeginInvoke.
            tmrUpdateConti = new Timer(UpdateGui, null, 0, intervalloAggiornamento);
            this.IdUtente = IdUtente;
            InizializzaStringhe();
        }

        private void InizializzaStringhe()
        {
            lblBtnOrdinazione.Content = Presentation.Resources.Strings.BtnOrdinazione;
            chkRipristinaConti.Content = Presentation.Resources.Strings.RipristinaConti;
            // Expects the grid defined in XAML to have at least two columns; otherwise the index
            // throws.
            dtgRipristinaConti.Columns[1].Header = Presentation.Resources.Strings.N_;
        }

        /// <summary>
        /// This may be called from any thread. It stops the refresh timer, marshals to the UI
        /// thread, shows the error dialog, then shuts down the application.
        /// </summary>
        private void ErroreDiConnessione()
        {
            tmrUpdateConti.Dispose();
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                WndMessageBox window = new WndMessageBox();
                window.FinestraDiConferma = false;
                window.Testo = Presentation.Resources.Strings.ErroreConnessione;
                window.MostraMessaggio();
                window.ShowDialog();
                Application.Current.Shutdown();
            }));
        }

        /// <summary>
        /// Each failed refresh resets the connection and waits 10 s without blocking the window.
        /// After six failures in a row, about three minutes, the connection error is shown. Any
        /// success sets the counter back to zero.
        /// </summary>
        private void UpdateGui(object? stateInfo)
        {
            // When skipUpdate is set, this tick only clears it, so one slow refresh skips exactly
            // one interval. Example: a refresh at 0 s that takes 2.5 s means the 35 s tick does
            // nothing and the next refresh runs at 70 s.
            if (!this.skipUpdate)
            {
                // The async lambda is cast to Action and runs as fire-and-forget on the UI thread.
                // Its failures are handled only by the catch below.
                Dispatcher.BeginInvoke((Action)(async () =>
                {
                    try
                    {
                        var stopWatch = Stopwatch.StartNew();

                        // With the box unchecked, the tables control gets null and the
                        // settled-bills grid keeps its current items.
                        if (chkRipristinaConti.IsChecked!.Value)
                        {
                            // One call returns both the tables with takeaways and the settled
                            // bills, so both views come from the same fetch.
                            var tavoliConti = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.GetTavoliConContoAsportiSaldati(IdUtente);
                            ucConti.PopolaTavoli(tavoliConti.TavoliAsporti);
                            BindGriglie(tavoliConti.Saldati);
                        }
                        else
                        {
                            ucConti.PopolaTavoli(null);
                        }

                        this.numeroTentativo = 0;

                        // The time measured covers only the fetch and binding. It is never checked
                        // when the refresh throws.
                        stopWatch.Stop();
                        if (stopWatch.ElapsedMilliseconds > slowResponseTreshold)
                            this.skipUpdate = true;
                    }
                    catch
                    {
                        // Awaiting Task.Delay leaves the UI thread free, so later ticks can queue
                        // more refreshes during the wait. The counter rises only after the 10 s
                        // wait.
                        ManagerProxy.ResetConnection();
                        await Task.Delay(10000);
                        numeroTentativo ++;

                        if (numeroTentativo >= this.numeroTentativiSincronizzazione)
                            ErroreDiConnessione();
                    }
                }));
            }
            else
            {
                this.skipUpdate = false;
            }
        }

        private void btnEsci_Click(object sender, RoutedEventArgs e)
        {
            // Stops the timer first so no further refresh is queued onto the closing window.
            tmrUpdateConti.Dispose();
            ControlsUtility.ChiudiFinestra(this, true);
        }

        private void OnRipristinaConto(object sender, RoutedEventArgs e)
        {
            Button? button = sender as Button;

            if (button != null)
            {
                // The button's DataContext is the grid row's Conto. After it is restored, the
                // tables and the settled list are reloaded together from one fetch.
                Conto? conto = (Conto)button.DataContext;

                if (conto != null)
                {
                    DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.Ripristina(conto.Id);

                    var tavoliConti = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.GetTavoliConContoAsportiSaldati(IdUtente);
                    ucConti.PopolaTavoli(tavoliConti.TavoliAsporti);
                    BindGriglie(tavoliConti.Saldati);
                }
            }
        }

        private void btnNuovaOrdinazione_Click(object sender, RoutedEventArgs e)
        {
            WndTablet tablet = new WndTablet(IdUtente, true);
            tablet.ShowDialog();
            // After the order dialog closes, PopolaTavoli is called with null, the same call the
            // refresh makes when the box is unchecked.
            ucConti.PopolaTavoli(null);
        }

        /// <summary>
        /// Reloads only the settled-bills grid when a bill changes.
        /// </summary>
        private void RefreshGriglie(object sender, ContoModificatoEventArgs e)
        {
            BindGriglie(null);
        }

        /// <summary>
        /// A null list means fetch the latest settled bills from ContoManager. A non-null list,
        /// coming from a combined fetch, is bound as it is.
        /// </summary>
        private void BindGriglie(List<Conto>? ultimiSaldati)
        {
            if (ultimiSaldati == null)
                ultimiSaldati = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.GetUltimiSaldati(IdUtente);

            dtgRipristinaConti.ItemsSource = ultimiSaldati;
        }

        private void btnLinkToSite_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo { FileName = "https://www.product-site.example", UseShellExecute = true });
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does work: it releases the timer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                tmrUpdateConti?.Dispose();
            }
        }

        /// <summary>
        /// Checking the box fills the grid at once instead of waiting up to 35 s for the next tick.
        /// </summary>
        private void ChkRipristinaConti_Checked(object sender, RoutedEventArgs e)
        {
            BindGriglie(null);
        }
    }
}
