/*
 * Discount dialog where the user types either an amount or, with chkPercentuale ticked, a
 * percentage of Totale, which the caller sets beforehand. Confirming validates the text, stores
 * the resulting currency amount in Sconto and closes passing true. Invalid input shows the message
 * and keeps the window open.
 */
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
    /// Logica di interazione per WndSconto.xaml
    /// </summary>
    public partial class WndSconto : Window
    {
        /// <summary>
        /// Sconto always ends up as an amount in currency, even when a percentage was entered.
        /// </summary>
        public decimal Sconto = 0;
        public decimal Totale = 0;
        public WndSconto()
        {
            InitializeComponent();
            txtSconto.Focus();
            InizializzaStringhe();
        }

        private void InizializzaStringhe()
        {
            lblSconto.Content=Strings.WndMostraContoSconto;
            lblValuta.Content=Strings.Valuta;
        }

        public bool ValidaCampi(ref string errorMessage)
        {
            bool isValid = true;
            if(chkPercentuale.IsChecked.Value)
            {
                // Dots are replaced with commas before validating, the same way as before parsing,
                // so the checked text matches the parsed text.
                Validations.ValidaPercentuale(txtSconto.Text.Replace(".", ","), Strings.ScontoNonValido, ref errorMessage, ref isValid);
            }
            else
            {
                Validations.ValidaDoublePositivo(txtSconto.Text.Replace(".", ","), Strings.ScontoNonValido, ref errorMessage, ref isValid);
            }

            return isValid;
        }

        public void GetFromForm()
        {
            if (chkPercentuale.IsChecked.Value)
            {
                // Percentage case: with Totale 80 and input 10, Sconto = 80 * 10 / 100 = 8.
                Sconto = ((this.Totale * decimal.Parse(txtSconto.Text.Replace(".", ","))) / 100);
            }
            else
            {
                // Fixed-amount case: the input itself becomes the discount, e.g. 5.5 is turned
                // into 5,5 before parsing.
                Sconto = decimal.Parse(txtSconto.Text.Replace(".", ","));
            }
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            string errorMessage = string.Empty;
            if (ValidaCampi(ref errorMessage))
            {
                this.GetFromForm();
                ControlsUtility.ChiudiFinestra(this, true);
            }
            else
            {
                MessageBox.Show(errorMessage, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        /// <summary>
        /// Ticking or clearing the box switches the unit label between the percentage and currency
        /// strings.
        /// </summary>
        private void ChkPercentuale_Checked(object sender, RoutedEventArgs e)
        {
            lblValuta.Content=Strings.Percentuale;
        }

        private void ChkPercentuale_Unchecked(object sender, RoutedEventArgs e)
        {
            lblValuta.Content = Strings.Valuta;
        }
    }
}
