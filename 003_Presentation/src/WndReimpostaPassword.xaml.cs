/*
 * Password-reset dialog that asks for an email address. Confirming first checks the address format
 * locally, then asks UtenteManager.ReimpostaPassword to reset the account with that email. A true
 * result shows a success message and closes the window passing true. A false result reports that
 * no account was found and keeps the window open for another try.
 */
using DataAccessLayerProxy.Managers;
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using DataAccessLayerProxy.Objects.Base;
using Presentation.Resources;
using Presentation.Utilities;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Xaml;

namespace Presentation
{
    /// <summary>
    /// Logica di interazione per WndReimpostaPassword.xaml
    /// </summary>
    public partial class WndReimpostaPassword : Window
    {
        public WndReimpostaPassword()
        {
            InitializeComponent();
            InizializzaStringhe();
            txtEmail.Focus();
        }

        private void InizializzaStringhe()
        {
            lbl1.Content = Strings.WndReimpostaPasswordLbl1;
            lbl2.Content = Strings.WndReimpostaPasswordLbl2;
            lbl3.Content = Strings.WndReimpostaPasswordLbl3;
            lblAnnulla.Content = Strings.BtnAnnulla;
            lblSalva.Content = Strings.BtnConferma;
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            string errorMessage = string.Empty;
            if (this.ValidaCampi(ref errorMessage))
            {
                // The email is trimmed here but validated untrimmed in ValidaCampi, so leading or
                // trailing spaces reach the format check but not the reset call.
                if (DataAccess.GetInstance(Strings.Lingua).UtenteManager.ReimpostaPassword(txtEmail.Text.Trim()))
                {
                    System.Windows.MessageBox.Show(Strings.PasswordReimpostataConSuccesso, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
                    ControlsUtility.ChiudiFinestra(this, true);
                }
                else
                {
                    System.Windows.MessageBox.Show(Strings.AccountNonTrovatoPerEmail, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            {
                System.Windows.MessageBox.Show(errorMessage, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private bool ValidaCampi(ref string errorMessage)
        {
            bool isValid = true;
            // The email is the only field checked; any error is appended to errorMessage and
            // clears isValid.
            Validations.ValidaEmail(txtEmail.Text, Strings.EmailObbligatoria, Strings.EmailNonValida, ref errorMessage, ref isValid);

            return isValid;
        }
    }
}
