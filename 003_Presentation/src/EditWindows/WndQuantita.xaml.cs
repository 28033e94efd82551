/*
 * Dialog that asks for a whole-number quantity. Typed input is filtered to digits. Confirm rejects
 * text that is not an integer, stores the value in Quantita and closes with true. Cancel closes
 * with false and leaves Quantita unchanged.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Presentation.Resources;
using Presentation.Utilities;


namespace Presentation.EditWindows
{
    public partial class WndQuantita
    {
        /// <summary>
        /// Set only on the confirm path; stays 0 if the dialog is cancelled.
        /// </summary>
        public int Quantita { get; set; }

        public WndQuantita()
        {
            InitializeComponent();
            txtQuantita.Focus();

            InizializzaStringhe();
        }

        private void InizializzaStringhe()
        {
            lblQuantita.Content = Strings.WndQuantitaLblQuantita;
        }

        private void txtQuantita_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects a keystroke whose text contains any non-digit. Paste does not raise this
            // event, so confirm checks the text again.
            e.Handled = !IsTextAllowed(e.Text);
        }

        private static bool IsTextAllowed(string text)
        {
            // "12" passes; "1a" and "-3" are rejected because they contain a non-digit run.
            return !NonDigitRegex().IsMatch(text);
        }

        /// <summary>
        /// The pattern is generated at compile time and matches any run of characters other than
        /// 0-9.
        /// </summary>
        [GeneratedRegex("[^0-9]+")]
        private static partial Regex NonDigitRegex();


        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            // Blank text is allowed and becomes 0. Spaces are removed before parsing, so "1 200"
            // is accepted as 1200.
            if (!string.IsNullOrWhiteSpace(txtQuantita.Text) && !int.TryParse(txtQuantita.Text.Replace(" ", string.Empty), out _))
            {
                MessageBox.Show(Strings.GiacenzaMagazzinoNonValida, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            Quantita = GetIntFromTextBox();

            ControlsUtility.ChiudiFinestra(this, true);
        }

        private int GetIntFromTextBox()
        {
            // Empty or blank text gives 0. btnConferma_Click has already refused text that
            // int.Parse would reject, such as digits beyond 2147483647 or pasted non-digits.
            return !string.IsNullOrWhiteSpace(txtQuantita.Text) ? int.Parse(txtQuantita.Text.Replace(" ", string.Empty)) : 0;
        }
    }
}
