using System.Windows;
using Presentation.Utilities;

namespace Presentation
{
    /// <summary>
    /// Logica di interazione per WndMessageBox.xaml
    /// </summary>
    public partial class WndMessageBox : Window
    {
        /// <summary>
        /// Gets or sets a value indicating whether la mia finestra mostra un messaggio di conferma o di sola chiusura.
        /// </summary>
        /// <value><c>true</c> se la finestra mostra un messaggio di conferma, <c>false</c> se la finestra chiude solamente.</value>
        public bool FinestraDiConferma { get; set; }

        /// <summary>
        /// Gets or sets il testo del mio messaggio.
        /// </summary>
        /// <value>Il testo del mio messaggio.</value>
        public string Testo { get; set; }

        /// <summary>
        /// Costruttore della classe.
        /// </summary>
        public WndMessageBox()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels this method writes to.
            this.InizializzaStringhe();
        }

        /// <summary>
        /// Inizializza tutte le stringhe del mio messaggio.
        /// </summary>
        private void InizializzaStringhe()
        {
            this.lblAnnulla.Content = Presentation.Resources.Strings.BtnAnnulla;
            this.lblSalva.Content = Presentation.Resources.Strings.BtnOk;
        }

        /// <summary>
        /// Mostra il mio messaggio.
        /// </summary>
        public void MostraMessaggio()
        {
            // Testo and FinestraDiConferma take effect only here, so set both before calling this
            // and call it before showing the window.
            this.lblMessaggio.Text = this.Testo;

            if (!this.FinestraDiConferma)
            {
                // Cancel is only ever collapsed, never made visible again, so a second call after
                // switching to confirmation mode leaves it hidden. Collapsed frees its width and
                // margin, leaving OK alone at the right.
                this.btnAnnulla.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Cancella e chiude il messaggio.
        /// </summary>
        /// <param name="sender"><see cref="object"/> that represents the origin <see cref="System.Windows.Controls.Button"/> that has sent the request.</param>
        /// <param name="e"><see cref="RoutedEventArgs"/> that represents the routed event.</param>
        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            // false tells the caller the user cancelled.
            ControlsUtility.ChiudiFinestra(this, false);
        }

        /// <summary>
        /// Conferma e chiude il messaggio.
        /// </summary>
        /// <param name="sender"><see cref="object"/> that represents the origin <see cref="System.Windows.Controls.Button"/> that has sent the request.</param>
        /// <param name="e"><see cref="RoutedEventArgs"/> that represents the routed event.</param>
        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            // true tells the caller the user confirmed.
            ControlsUtility.ChiudiFinestra(this, true);
        }
    }
}
