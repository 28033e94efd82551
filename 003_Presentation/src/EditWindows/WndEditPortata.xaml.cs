/*
 * Edit dialog for a course (Portata) with type, cost, description, photo, flags and optional stock
 * tracking. The caller sets Portata (null for a new one) and calls PopolaForm, while the type
 * combo fills itself when it loads and selects either the course's type or the first one.
 * Confirming runs ValidaCampi, and only on success does GetFromForm write the controls back. The
 * stock fields are checked and copied only while chkGestisciInMagazzino is ticked, and that
 * checkbox's events show or hide their grid.
 */
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Presentation.Utilities;
using Presentation.Resources;
using System.Windows;
using System.Windows.Controls;

namespace Presentation.EditWindows
{
    /// <summary>
    /// Interaction logic for WndEditPortata.xaml
    /// </summary>
    public partial class WndEditPortata : Window, IEditWindow
    {
        /// <summary>
        /// Copied into Portata.IdUtente on each confirm, next to the modification time.
        /// </summary>
        private readonly Guid IdUtente;
        public WndEditPortata(Guid IdUtente)
        {
            InitializeComponent();
            this.IdUtente = IdUtente;
            txtNomePortata.Focus();
            InizializzaStringhe();
        }

        /// <summary>
        /// Set by the caller before PopolaForm for an edit, left null for a new course; GetFromForm
        /// creates it in that case, and cmbTipoPortata_Loaded reads it to choose the selection.
        /// </summary>
        public Portata Portata { get; set; }

        /// <summary>
        /// Inizializza le stringhe in base alla lingua dell'utente loggato
        /// </summary>
        private void InizializzaStringhe()
        {
            this.lblTipoPortata.Content = Strings.LblTipoPortata;
            this.lblNome.Content = Strings.LblNome;
            this.lblCosto.Content = Strings.LblCosto;
            this.chkAttivo.Content = Strings.DtgAttivo;
            this.chkVisibileACliente.Content = Strings.VisibileACliente;
            this.chkGestisciInMagazzino.Content = Strings.ChkGestisciInMagazzino;
            this.lblGiacenzaMagazzino.Content = Strings.LblGiacenzaMagazzino;
            this.lblSogliaAlertMagazzino.Content = Strings.LblSogliaAlertMagazzino;
            this.lblHeaderDescrizione.Content = Strings.LblHeaderDescrizione;
        }

        public void PopolaForm()
        {
            if (Portata != null)
            {
                txtNomePortata.Text = Portata.Nome;
                txtDescrizione.Text = Portata.Descrizione;
                txtCostoPortata.Text = Portata.Costo.ToString();
                chkAttivo.IsChecked = Portata.Attivo;
                chkVisibileACliente.IsChecked = Portata.VisibileACliente;
                chkGestisciInMagazzino.IsChecked = Portata.GestisciInMagazzino;
                txtGiacenzaMagazzino.Text = Portata.GiacenzaMagazzino.ToString();
                txtSogliaAlertMagazzino.Text = Portata.SogliaAlertMagazzino.ToString();
                ucFoto.MostraFoto(Portata.Foto);

            }
            else
            {
                // A new course starts with cost 0 and both visibility flags on; the stock checkbox
                // and stock boxes keep their initial control values.
                txtCostoPortata.Text = "0";
                chkAttivo.IsChecked = true;
                chkVisibileACliente.IsChecked = true;
            }
        }

        public bool ValidaCampi(ref string errorMessage)
        {
            bool formCompilato = true;

            Validations.ValidaStringaObbligatoria(txtNomePortata.Text, Strings.NomePortataObbligatorio, ref errorMessage, ref formCompilato);
            // "4.5" is checked as "4,5"; GetFromForm parses the same replaced text, so whatever
            // passes here also parses there.
            Validations.ValidaDouble(txtCostoPortata.Text.Replace(".", ","), Strings.CostoNonValido, ref errorMessage, ref formCompilato);
            // GetFromForm casts SelectedValue straight to Guid, so this check must stay ahead of
            // it.
            Validations.ValidaOggettoNotNull(cmbTipoPortata.SelectedValue, Strings.LblTipoPortata, ref errorMessage, ref formCompilato);

            // Stock numbers are checked only when tracking is on; with it off, any text in those
            // two boxes is ignored.
            if (chkGestisciInMagazzino.IsChecked.Value)
            {
                // GetFromForm calls int.Parse on both boxes under the same condition, so these two
                // checks are what keep that parse from failing.
                Validations.ValidaInteroNotNullGreatEqualZero(txtGiacenzaMagazzino.Text, Strings.GiacenzaMagazzinoNonValida, ref errorMessage, ref formCompilato);
                Validations.ValidaInteroNotNullGreatEqualZero(txtSogliaAlertMagazzino.Text, Strings.SogliaAlertMagazzinoNonValida, ref errorMessage, ref formCompilato);
            }


            return formCompilato;
        }

        public void GetFromForm()
        {
            if (Portata == null)
                Portata = new Portata();

            // Runs only after ValidaCampi has passed, using the same dot-to-comma replacement that
            // was validated.
            Portata.Costo = decimal.Parse(txtCostoPortata.Text.Replace(".", ","));
            Portata.Descrizione = txtDescrizione.Text;
            // The cast cannot meet null here because ValidaOggettoNotNull has already checked the
            // selection.
            Portata.IdTipoPortata = (Guid)cmbTipoPortata.SelectedValue;
            Portata.Nome = txtNomePortata.Text;
            Portata.Foto = ucFoto.GetFoto();
            Portata.Attivo = chkAttivo.IsChecked.Value;
            Portata.VisibileACliente = chkVisibileACliente.IsChecked.Value;
            Portata.GestisciInMagazzino = chkGestisciInMagazzino.IsChecked.Value;

            // With tracking off, the stored stock and alert values are left as they were, so
            // switching it back on later shows the old numbers again in PopolaForm.
            if (chkGestisciInMagazzino.IsChecked.Value)
            {
                Portata.SogliaAlertMagazzino = int.Parse(txtSogliaAlertMagazzino.Text);
                Portata.GiacenzaMagazzino = int.Parse(txtGiacenzaMagazzino.Text);
            }

            Portata.IdUtente = IdUtente;
            Portata.DataUltimaModifica = DateTime.Now;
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
                GetFromForm();
                ControlsUtility.ChiudiFinestra(this, true);
            }
            else
            {
                MessageBox.Show(errorMessage, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void cmbTipoPortata_Loaded(object sender, RoutedEventArgs e)
        {
            // Fetched with the DataAccess instance obtained for Strings.Lingua each time the combo
            // loads; the list becomes the combo's items.
            List<TipoPortata> listaTipiPortata = DataAccess.GetInstance(Strings.Lingua).TipoPortataManager.GetAllLocal();
            cmbTipoPortata.ItemsSource = listaTipiPortata;

            if (Portata != null)
            {
                // Selection is by value, so the combo's values must be the Guid ids that
                // GetFromForm later casts back.
                cmbTipoPortata.SelectedValue = Portata.IdTipoPortata;
            }
            else
            {
                // With no types, the combo stays without a selection, which the
                // ValidaOggettoNotNull check in ValidaCampi then tests.
                if (listaTipiPortata.Count > 0)
                    cmbTipoPortata.SelectedIndex = 0;
            }
        }

        private void chkGestisciInMagazzino_Checked(object sender, RoutedEventArgs e)
        {
            // These two handlers keep the stock grid visible only while tracking is ticked;
            // PopolaForm changing IsChecked raises them as well.
            grdMagazzino.Visibility = Visibility.Visible;
        }

        private void chkGestisciInMagazzino_Unchecked(object sender, RoutedEventArgs e)
        {
            grdMagazzino.Visibility = Visibility.Collapsed;
        }
    }
}
