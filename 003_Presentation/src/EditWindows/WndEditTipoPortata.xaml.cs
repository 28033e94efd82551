/*
 * Edit dialog for a course type that holds only a description. The caller sets TipoPortata, or
 * leaves it null to create one, and then calls PopolaForm. Confirm runs ValidaCampi and, only on
 * success, GetFromForm copies the description, user and current time into the object and closes
 * with true. Cancel closes with false without changing anything.
 */
using DataAccessLayerProxy.Objects;
using Presentation.Utilities;
using Presentation.Resources;
using System.Windows;

namespace Presentation.EditWindows
{
    /// <summary>
    /// Interaction logic for WndEditTipoPortata.xaml
    /// </summary>
    public partial class WndEditTipoPortata : Window, IEditWindow
    {
        /// <summary>
        /// Written into TipoPortata.IdUtente when the form is confirmed.
        /// </summary>
        private readonly Guid IdUtente;
        public WndEditTipoPortata(Guid IdUtente)
        {
            InitializeComponent();
            this.IdUtente = IdUtente;
            txtDescrizione.Focus();
            InizializzaStringhe();
        }

        public TipoPortata TipoPortata { get; set; }

        /// <summary>
        /// Inizializza le stringhe in base alla lingua dell'utente loggato
        /// </summary>
        private void InizializzaStringhe()
        {
            this.lblDescrizione.Content = Strings.LblDescrizione;
        }

        public void PopolaForm()
        {
            // For a new type the description box is not preset.
            if (TipoPortata != null)
            {
                txtDescrizione.Text = TipoPortata.Descrizione;
            }
        }

        public bool ValidaCampi(ref string errorMessage)
        {
            bool formCompilato = true;

            Validations.ValidaStringaObbligatoria(txtDescrizione.Text, Strings.DescrizioneTipoPortataObbligatoria, ref errorMessage, ref formCompilato);

            return formCompilato;
        }

        public void GetFromForm()
        {
            // Reusing the caller's instance means an edit mutates the object that was passed in.
            if (TipoPortata == null)
                TipoPortata = new TipoPortata();

            TipoPortata.Descrizione = txtDescrizione.Text;
            TipoPortata.IdUtente = IdUtente;
            TipoPortata.DataUltimaModifica = DateTime.Now;
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            string errorMessage = string.Empty;
            // On failure the window stays open and the warning box shows the message that was
            // built.
            if (ValidaCampi(ref errorMessage))
            {
                GetFromForm();
                ControlsUtility.ChiudiFinestra(this, true);
            }
            else
            {
                MessageBox.Show(errorMessage, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
