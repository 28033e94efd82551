/*
 * Lets the user create or edit an ingredient in a dialog. The caller sets Ingrediente, or leaves
 * it null for a new one, and then calls PopolaForm to fill the controls. The confirm button runs
 * ValidaCampi, and only if that passes does GetFromForm copy the controls back into Ingrediente
 * before the window closes. Cancel closes the window without touching the object.
 */
using DataAccessLayerProxy.Objects;
using Presentation.Utilities;
using Presentation.Resources;
using System.Windows;
using System.Windows.Controls;

namespace Presentation.EditWindows
{
    /// <summary>
    /// Interaction logic for WndEditIngrediente.xaml
    /// </summary>
    public partial class WndEditIngrediente : Window, IEditWindow
    {
        /// <summary>
        /// Copied into Ingrediente.IdUtente on every confirm, together with the modification time.
        /// </summary>
        private readonly Guid IdUtente;
        public WndEditIngrediente(Guid IdUtente)
        {
            InitializeComponent();
            this.IdUtente = IdUtente;
            txtDescrizioneIngrediente.Focus();
            InizializzaStringhe();
        }

        /// <summary>
        /// Both the input and the output of the dialog: PopolaForm reads it, and GetFromForm fills
        /// it or creates it. For an edit it must be set before PopolaForm is called.
        /// </summary>
        public Ingrediente Ingrediente { get; set; }

        /// <summary>
        /// Inizializza le stringhe in base alla lingua dell'utente loggato
        /// </summary>
        private void InizializzaStringhe()
        {
            this.lblDescrizione.Content = Strings.LblDescrizione;
            this.lblCosto.Content = Strings.LblCosto;
            this.chkAttivo.Content = Strings.DtgAttivo;
            this.chkVisibileACliente.Content = Strings.VisibileACliente;
        }

        public void PopolaForm()
        {
            if (Ingrediente != null)
            {
                txtDescrizioneIngrediente.Text = Ingrediente.Descrizione;
                txtCostoIngrediente.Text = Ingrediente.Costo.ToString();
                chkAttivo.IsChecked = Ingrediente.Attivo;
                chkVisibileACliente.IsChecked = Ingrediente.VisibileACliente;
                ucFoto.MostraFoto(Ingrediente.Foto);
            }
            else
            {
                // A new ingredient starts with cost 0 and both flags on, which also gives the cost
                // box a value that passes the number check.
                txtCostoIngrediente.Text = "0";
                chkAttivo.IsChecked = true;
                chkVisibileACliente.IsChecked = true;
            }
        }

        public bool ValidaCampi(ref string errorMessage)
        {
            // Starts true and is passed by ref, along with the shared errorMessage, to each check,
            // which can clear it. Both checks run even when the first one fails.
            bool formCompilato = true;

            Validations.ValidaStringaObbligatoria(txtDescrizioneIngrediente.Text, Strings.DescrizioneIngredienteObbligatoria, ref errorMessage, ref formCompilato);
            // The dot is turned into a comma before checking, so "3.50" is checked as "3,50".
            // GetFromForm applies the same replacement before parsing, so the two stay in step.
            Validations.ValidaDouble(txtCostoIngrediente.Text.Replace(".", ","), Strings.CostoNonValido, ref errorMessage, ref formCompilato);
            return formCompilato;
        }

        public void GetFromForm()
        {
            // Editing updates the instance the caller passed in; an object is created only in the
            // new case.
            if (Ingrediente == null)
                Ingrediente = new Ingrediente();

            Ingrediente.Attivo = chkAttivo.IsChecked.Value;
            Ingrediente.VisibileACliente = chkVisibileACliente.IsChecked.Value;
            // Parsed only after ValidaCampi has succeeded, from the same text with the same
            // dot-to-comma swap.
            Ingrediente.Costo = decimal.Parse(txtCostoIngrediente.Text.Replace(".", ","));
            Ingrediente.Descrizione = txtDescrizioneIngrediente.Text;
            Ingrediente.Foto = ucFoto.GetFoto();
            Ingrediente.IdUtente = IdUtente;
            Ingrediente.DataUltimaModifica = DateTime.Now;
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            string errorMessage = string.Empty;
            // GetFromForm runs only when validation passes; otherwise the window stays open and
            // shows the message.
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
