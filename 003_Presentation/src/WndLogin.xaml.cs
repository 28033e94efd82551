/*
 * Shows a login dialog that checks the typed username and password through the shared data access
 * instance and, on success, keeps the user's Id and closes with a positive result. The constructor
 * localizes the labels, shows or hides the Caps Lock warning and focuses the username box. When
 * the dialog is used to lock the interface, a flag hides the remember, register and reset-password
 * controls. The Caps Lock warning is rechecked whenever Caps Lock is pressed, and the register and
 * reset-password buttons open their own modal windows.
 */
using System;
using System.Windows;
using System.Windows.Input;

using i18n = Presentation.Resources;
using Presentation.Utilities;

using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;

namespace Presentation
{
    /// <summary>
    /// Logica di interazione per WndLogin.xaml
    /// </summary>
    public partial class WndLogin : Window
    {
        public bool MemorizzaCredenziali { get { return chkMemorizza.IsChecked.Value; } }
        /// <summary>
        /// Stays Guid.Empty until a login succeeds, so callers can read it after the dialog closes.
        /// </summary>
        public Guid IdUtente = Guid.Empty;

        #region COSTRUTTORE

        public WndLogin(bool forBloccaInterfaccia)
        {
            InitializeComponent();
            checkCapsLock();
            txtUsername.Focus();
            InizializzaStringhe();
            // In lock mode only the login fields remain; otherwise the register button is also
            // hidden in June, July and August, since months 6 to 8 pass the check while May (5)
            // and September (9) do not.
            if (forBloccaInterfaccia)
            {
                chkMemorizza.Visibility = Visibility.Collapsed;
                btnRegistra.Visibility = Visibility.Collapsed;
                btnReimpostaPassword.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Verifico se fare apparire il pulsate "Registra"...
                if (DateTime.Now.Month > 5 && DateTime.Now.Month < 9)
                    btnRegistra.Visibility = Visibility.Collapsed;
            }
        }
        #endregion


        #region METODI PRIVATI


        private void InizializzaStringhe()
        {
            lblUsername.Content = i18n.Strings.WndLoginLblUsername;
            lblPassword.Content = i18n.Strings.WndLoginLblPassword;
            chkMemorizza.Content = i18n.Strings.WndLoginChkMemorizza;
            btnRegistra.Content = i18n.Strings.WndLoginBtnRegistra;
            btnReimpostaPassword.Content = i18n.Strings.WndLoginBtnReimpostaPassword;
            lblAnnulla.Content = i18n.Strings.BtnAnnulla;
            lblSalva.Content = i18n.Strings.BtnOk;
            lblMaiuscoloAttivato.Content = i18n.Strings.WndLoginLblMaiuscoloAttivato;
        }

        private void checkCapsLock()
        {
            if (Keyboard.IsKeyToggled(Key.CapsLock))
                stkCapsLock.Visibility = Visibility.Visible;
            else
                stkCapsLock.Visibility = Visibility.Collapsed;
        }

        #endregion


        #region EVENTI DI INTERFACCIA


        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Both fields are trimmed before the check, so spaces around the password are ignored;
            // a null user means the credentials were rejected.
            Utente oUtente = DataAccess.GetInstance(i18n.Strings.Lingua).UtenteManager.Login(txtUsername.Text.Trim(), txtPassword.Password.Trim());
            if (oUtente == null)
            {
                MessageBox.Show(i18n.Strings.Login_CredenzialiNonValide, i18n.Strings.Attenzione);
                txtPassword.Password = string.Empty;
            }
            else
            {
                IdUtente = oUtente.Id;
                ControlsUtility.ChiudiFinestra(this, true);
            }
        }

        private void btnRegistra_Click(object sender, RoutedEventArgs e)
        {
            WndRegistra oWndRegistra = new WndRegistra();
            // The new user is stored only when the registration dialog returns true.
            if(oWndRegistra.ShowDialog().Value)
                DataAccess.GetInstance(i18n.Strings.Lingua).UtenteManager.Add(oWndRegistra.Utente, oWndRegistra.Utente.Password);
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.CapsLock)
                checkCapsLock();
        }

        private void btnReimpostaPassword_Click(object sender, RoutedEventArgs e)
        {
            WndReimpostaPassword oWnd = new WndReimpostaPassword();
            oWnd.ShowDialog();
        }

        #endregion
    }
}
