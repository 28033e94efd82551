/*
 * Edit dialog for a table's number and name. For a new table, PopolaForm proposes a number one
 * above the highest already stored. Confirming runs ValidaCampi, and only on success does
 * GetFromForm copy the number, name, user and time into Tavolo, creating it when the caller left
 * it null.
 */
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Presentation.Utilities;
using Presentation.Resources;
using System.Windows;

namespace Presentation.EditWindows
{
    /// <summary>
    /// Interaction logic for WndEditTavolo.xaml
    /// </summary>
    public partial class WndEditTavolo : Window, IEditWindow
    {
        /// <summary>
        /// Copied into Tavolo.IdUtente on each confirm.
        /// </summary>
        private readonly Guid IdUtente;
        public WndEditTavolo(Guid IdUtente)
        {
            InitializeComponent();
            this.IdUtente = IdUtente;
            txtNumeroTavolo.Focus();
            InizializzaStringhe();
        }

        /// <summary>
        /// Set by the caller before PopolaForm when editing; null means a new table.
        /// </summary>
        public Tavolo Tavolo { get; set; }

        /// <summary>
        /// Inizializza le stringhe in base alla lingua dell'utente loggato
        /// </summary>
        private void InizializzaStringhe()
        {
            this.lblNumero.Content = Strings.LblNumero;
            this.lblNome.Content = Strings.LblNome;
        }

        #region Events

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            string errorMessage = string.Empty;
            // The form is read back only when validation passes; otherwise the collected message
            // is shown and the window stays open.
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

        #endregion

        #region Methods

        public void PopolaForm()
        {
            if (Tavolo != null)
            {
                txtNumeroTavolo.Text = Tavolo.NumeroTavolo.ToString();
                txtNome.Text = Tavolo.Nome;
            }
            else
            {
                // For example, existing numbers 1, 2 and 5 give 6. The count check is needed
                // because Max throws on an empty sequence, so an empty list gives 1 instead.
                List<Tavolo> listaTavoli = DataAccess.GetInstance(Strings.Lingua).TavoloManager.GetAllLocal();
                int numeroTavolo;
                if (listaTavoli.Count > 0)
                    numeroTavolo = listaTavoli.Max(o => o.NumeroTavolo) + 1;
                else
                    numeroTavolo = 1;

                txtNumeroTavolo.Text = numeroTavolo.ToString();
            }
        }

        public bool ValidaCampi(ref string errorMessage)
        {
            bool formCompilato = true;

            // Only the number is checked; the name may be left empty.
            Validations.ValidaInteroNotNullAndPositivo(txtNumeroTavolo.Text, Strings.NumeroTavoloNonValido, ref errorMessage, ref formCompilato);

            return formCompilato;
        }

        public void GetFromForm()
        {
            if (Tavolo == null)
                Tavolo = new Tavolo();

            // int.Parse relies on the number having already passed ValidaCampi.
            Tavolo.NumeroTavolo = int.Parse(txtNumeroTavolo.Text);
            Tavolo.Nome = txtNome.Text;

            Tavolo.IdUtente = IdUtente;
            Tavolo.DataUltimaModifica = DateTime.Now;
        }

        #endregion

    }
}
