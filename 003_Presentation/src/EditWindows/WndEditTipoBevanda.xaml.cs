/*
 * Edit dialog for a drink type that holds only a description. The caller sets TipoBevanda (null
 * for a new one) and calls PopolaForm. Confirming requires a filled description, then GetFromForm
 * writes the description, user and time into the existing object or a new one before the window
 * closes with true. Cancel closes with false and leaves the object alone.
 */
using DataAccessLayerProxy.Objects;
using Presentation.Utilities;
using Presentation.Resources;
using System.Windows;

namespace Presentation.EditWindows
{
    /// <summary>
    /// Interaction logic for WndEditTipoBevanda.xaml
    /// </summary>
    public partial class WndEditTipoBevanda : Window, IEditWindow
    {
        /// <summary>
        /// Copied into TipoBevanda.IdUtente on each confirm.
        /// </summary>
        private readonly Guid IdUtente;
        public WndEditTipoBevanda(Guid IdUtente)
        {
            InitializeComponent();
            this.IdUtente = IdUtente;
            txtDescrizione.Focus();
            InizializzaStringhe();
        }

        public TipoBevanda TipoBevanda { get; set; }

        /// <summary>
        /// Inizializza le stringhe in base alla lingua dell'utente loggato
        /// </summary>
        private void InizializzaStringhe()
        {
            this.lblDescrizione.Content = Strings.LblDescrizione;
        }

        public void PopolaForm()
        {
            // Nothing is preset for a new type; only an existing one loads its description.
            if (TipoBevanda != null)
            {
                txtDescrizione.Text = TipoBevanda.Descrizione;
            }
        }

        public bool ValidaCampi(ref string errorMessage)
        {
            bool formCompilato = true;

            Validations.ValidaStringaObbligatoria(txtDescrizione.Text, Strings.DescrizioneTipoBevandaObbligatoria, ref errorMessage, ref formCompilato);

            return formCompilato;
        }

        public void GetFromForm()
        {
            // An existing object is updated in place, so the caller's reference sees the changes.
            if (TipoBevanda == null)
                TipoBevanda = new TipoBevanda();

            TipoBevanda.Descrizione = txtDescrizione.Text;
            TipoBevanda.IdUtente = IdUtente;
            TipoBevanda.DataUltimaModifica = DateTime.Now;
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            string errorMessage = string.Empty;
            // The object is written only after this check succeeds.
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
