/*
 * Account window for one user. It shows the licence expiry date worked out from a days-remaining
 * count and changes the password after local validation. It also opens a reset-password dialog,
 * opens a purchase page carrying the user's id, and shows connected devices after a second login
 * for the same user. On closing it plays a fade-out storyboard before the base closing logic runs.
 */
using DataAccessLayerProxy.Managers.Base;
using Presentation.Utilities;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Presentation
{
    /// <summary>
    /// Interaction logic for WndAccount.xaml
    /// </summary>
    public partial class WndAccount : Window
    {
        private readonly Guid IdUtente;
        /// <summary>
        /// Days from today until expiry, used only to compute the date shown in
        /// lblScadenzaPassword.
        /// </summary>
        private readonly int GiorniAllaScadenza;
        public WndAccount(Guid IdUtente, int GiorniAllaScadenza)
        {
            InitializeComponent();
            this.IdUtente = IdUtente;
            this.GiorniAllaScadenza = GiorniAllaScadenza;
            // Runs after InitializeComponent because the labels exist only once the XAML is
            // loaded. It also runs after the fields are set because the expiry label reads
            // GiorniAllaScadenza.
            InizializzaStringhe();
        }

        private void InizializzaStringhe()
        {
            Title = Presentation.Resources.Strings.WndAmministrazioneTbiAccount;

            lblHeaderAbbonamento.Content = Presentation.Resources.Strings.WndAmministrazioneHeaderAbbonamento;
            // Example: with GiorniAllaScadenza 30, the label shows the resource text followed by
            // today plus 30 days in the current culture's short date format. Date drops the time
            // of day.
            lblScadenzaPassword.Content = Presentation.Resources.Strings.ScadenzaLicenza + DateTime.Now.AddDays(GiorniAllaScadenza).Date.ToShortDateString();
            lblRinnova.Content = Presentation.Resources.Strings.Rinnova;

            lblHeaderModificaPassword.Content = Presentation.Resources.Strings.WndAmministrazioneHeaderModificaPassword;
            lblVecchiaPassword.Content = Presentation.Resources.Strings.WndAmministrazione_Account_LblVecchiaPassword;
            lblNuovaPassword.Content = Presentation.Resources.Strings.WndAmministrazione_Account_LblNuovaPassword;
            lblRipetiNuovaPassword.Content = Presentation.Resources.Strings.WndAmministrazione_Account_LblRipetiNuovaPassword;

            lblBtnModificaPassword.Content = Presentation.Resources.Strings.WndAmministrazione_Account_BtnModificaPassword;

            lblReimpostaPassword.Content = Presentation.Resources.Strings.WndLoginBtnReimpostaPassword;

            lblAnnulla.Content = Presentation.Resources.Strings.BtnAnnulla;

            lblBtnDispositiviConnessi.Content = Presentation.Resources.Strings.DispositiviConnessi;
        }

        private void btnModificaPassword_Click(object sender, RoutedEventArgs e)
        {
            var msg = string.Empty;
            // When validation fails, msg holds the text filled in by ValidaCampiPassword and the
            // data layer is never called.
            if (ValidaCampiPassword(ref msg))
            {
                // The old and new passwords are trimmed, matching the trimmed values that were
                // validated. A false result is reported as a wrong old password.
                var isOK = DataAccess
                    .GetInstance(Presentation.Resources.Strings.Lingua)
                    .UtenteManager
                    .CambiaPassword(IdUtente, txtVecchiaPassword.Password.Trim(), txtNuovaPassword.Password.Trim());
                if (isOK)
                {
                    MessageBox.Show(Presentation.Resources.Strings.PasswordModificataConSuccesso, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
                    // A successful change shuts down the whole application, not just this window.
                    Application.Current?.Shutdown();
                }
                else
                {
                    MessageBox.Show(Presentation.Resources.Strings.PasswordVecchiaSbagliata, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            {
                MessageBox.Show(msg, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btnReimpostaPassword_Click(object sender, RoutedEventArgs e)
        {
            WndReimpostaPassword window = new WndReimpostaPassword();
            window.ShowDialog();
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }


        /// <summary>
        /// Delegates to Validations.ValidaPassword with a minimum length of 4 and four localized
        /// messages. result starts true, and the helper may change it and errorMessage through the
        /// ref parameters.
        /// </summary>
        public bool ValidaCampiPassword(ref string errorMessage)
        {
            var result = true;
            Validations.ValidaPassword(txtNuovaPassword.Password.Trim(), txtRipetiNuovaPassword.Password.Trim(), 4,
                                        Presentation.Resources.Strings.PasswordObbligatoria,
                                        Presentation.Resources.Strings.PasswordNonCorrispondenti,
                                        Presentation.Resources.Strings.PasswordTroppoCorta,
                                        Presentation.Resources.Strings.PasswordContieneSpazi,
                                        ref errorMessage,
                                        ref result);

            return result;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            //chiudo la finestra con una bellissima animazione!
            Storyboard sb = (this.FindResource("FadeOut") as Storyboard);
            // base.OnClosing runs only in the storyboard's Completed handler, so Window's closing
            // logic waits until FadeOut has finished. FindResource throws if FadeOut is not found.
            sb.Completed += new EventHandler(delegate (object sender1, EventArgs e1)
            {
                base.OnClosing(e);
            });
            // Targets the storyboard at this window so its animations act on it.
            Storyboard.SetTarget(sb, this);
            sb.Begin();
        }

        private void BtnRinnova_Click(object sender, RoutedEventArgs e)
        {
            // The user id is appended as an id query parameter to the purchase address, which is
            // opened through the shell.
            Process.Start(new ProcessStartInfo { FileName = Presentation.Resources.Strings.UrlAcquisto + "?id=" + IdUtente.ToString(), UseShellExecute = true });
        }

        private void btnDispositiviConnessi_Click(object sender, RoutedEventArgs e)
        {
            WndLogin wl = new WndLogin(true);//richiesta conferma per amministratore
            // WndLogin is opened in its confirmation mode. Devices are shown only if the dialog
            // returns true and the confirmed login is this window's own user, so another account's
            // login is refused.
            if ((bool)wl.ShowDialog() == true && wl.IdUtente == IdUtente)
            {
                WndDispositiviConnessi wndDispositivi = new WndDispositiviConnessi(IdUtente);
                wndDispositivi.ShowDialog();
            }
        }
    }
}
