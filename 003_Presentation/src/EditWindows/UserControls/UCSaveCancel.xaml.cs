/*
 * Reusable save/cancel button bar with localized labels that passes each button click to its host.
 * It does this through the SaveEvent and CancelEvent events.
 */
using System.Windows;
using System.Windows.Controls;
using Presentation.Resources;


namespace Presentation.EditWindows.UserControls
{
    public partial class UCSaveCancel : UserControl
    {
        public UCSaveCancel()
        {
            InitializeComponent();

            InizializzaStringhe();
        }

        //Metodo per l'internazionalizzazione
        private void InizializzaStringhe()
        {
            lblAnnulla.Content = Strings.BtnAnnulla;
            lblSalva.Content = Strings.BtnSalva;
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber the click is silently ignored.
            CancelEvent?.Invoke(this, e);
        }

        private void btnSalva_Click(object sender, RoutedEventArgs e)
        {
            // The host decides what saving means; this control only forwards the click.
            SaveEvent?.Invoke(this, e);
        }

        public delegate void SaveCancelHandler(object sender, RoutedEventArgs e);

        public event SaveCancelHandler SaveEvent;
        public event SaveCancelHandler CancelEvent;
    }
}
