/*
 * Registration dialog that collects a username, password and email, checks them, and on success
 * fills the public Utente property as a new, unvalidated account. The OK handler runs ValidaCampi
 * first and calls GetDatiFromForm only when it passes, so the object never holds rejected input.
 * On failure, all collected messages are shown together and the window stays open. Nothing is
 * saved here: the window just closes passing true and leaves the filled Utente to the code that
 * opened it.
 */
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Presentation.Resources;
using Presentation.Utilities;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Presentation
{
    /// <summary>
    /// Logica di interazione per WndRegistra.xaml
    /// </summary>
    public partial class WndRegistra : Window
    {
        public Utente Utente { get; set; }

        public WndRegistra()
        {
            InitializeComponent();
            txtUsername.Focus();
            InizializzaStringhe();
        }

        private void InizializzaStringhe()
        {
            lblUsername.Content = Strings.WndRegistraLblUsername;
            lblPassword.Content = Strings.WndRegistraLblPassword;
            lblRipetiPassword.Content = Strings.WndRegistraLblRipetiPassword;
            lblEmail.Content = Strings.WndRegistraLblEmail;
            lblAnnulla.Content = Strings.BtnAnnulla;
            lblSalva.Content = Strings.BtnConferma;
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            string errorMessage = string.Empty;
            if (this.ValidaCampi(ref errorMessage))
            {
                GetDatiFromForm();
                System.Windows.MessageBox.Show(Strings.MessaggioCompletamentoRegistrazione, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
                ControlsUtility.ChiudiFinestra(this, true);
            }
            else
            {
                System.Windows.MessageBox.Show(errorMessage, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void GetDatiFromForm() {
            // An Utente set by the caller beforehand is reused and overwritten; otherwise a new
            // one is created.
            if (this.Utente == null)
            {
                this.Utente = new Utente();
            }

            // Username and password are trimmed the same way as in ValidaCampi, so the stored
            // values are the ones that were checked.
            this.Utente.Username = txtUsername.Text.Trim();
            this.Utente.Password = txtPassword.Password.Trim();
            this.Utente.Email = txtEmail.Text.Trim();
            this.Utente.IsValidated = false;
            this.Utente.IsNew = true;
            this.Utente.DataUltimaModifica = DateTime.Now;
            // The licence expiry is 30 days after the moment of confirming; for example, a
            // registration at noon expires at noon thirty days later.
            this.Utente.DataScadenzaLicenza = DateTime.Now.AddDays(30);
        }

        /// <summary>
        /// Effettua la validazione dei campi
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        private bool ValidaCampi(ref string errorMessage)
        {
            bool isValid = true;
            Validations.ValidaStringaObbligatoria(txtUsername.Text.Trim(), Strings.UsernameObbligatorio, ref errorMessage, ref isValid);
            Validations.StringContieneSpazi(txtUsername.Text.Trim(), Strings.UsernameContieneSpazi, ref errorMessage, ref isValid);
            // The database lookup runs only when the username is non-empty and has no spaces. The
            // password and email checks below always run, so every problem is reported at once.
            if (isValid)
            {
                // Receives both the username and the email. A false result marks the form invalid
                // and appends the UsernameOEmailGiaInUso message.
                isValid = DataAccess.GetInstance(Strings.Lingua).UtenteManager.ValidaUsername(txtUsername.Text.Trim(), txtEmail.Text.Trim());
                if (!isValid)
                {
                    errorMessage += Strings.UsernameOEmailGiaInUso + "\n";
                }
            }
            // The value 4 is passed as the minimum length, together with the message for a
            // password that is too short.
            Validations.ValidaPassword(txtPassword.Password.Trim(), txtRipetiPassword.Password.Trim(), 4, Strings.PasswordObbligatoria, Strings.PasswordNonCorrispondenti, Strings.PasswordTroppoCorta, Strings.PasswordContieneSpazi, ref errorMessage, ref isValid);
            Validations.ValidaEmail(txtEmail.Text, Strings.EmailObbligatoria, Strings.EmailNonValida, ref errorMessage, ref isValid);

            return isValid;
        }
    }
}
