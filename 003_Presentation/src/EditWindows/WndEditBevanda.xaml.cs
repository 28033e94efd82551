/*
 * Edit dialog for a Bevanda record. The caller may assign Bevanda and then call PopolaForm to load
 * an existing record into the controls, or leave it null to get defaults for a new one. On
 * confirm, ValidaCampi gathers error messages from the Validations helpers. Only when every check
 * passes does GetFromForm copy the controls back into Bevanda, creating it if null, before true is
 * passed to ControlsUtility.ChiudiFinestra; cancel passes false. The stock fields are shown by the
 * checkbox, and are validated and copied only while it is checked.
 */
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Presentation.Resources;
using Presentation.Utilities;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Presentation.EditWindows
{
    /// <summary>
    /// Interaction logic for WndEditBevanda.xaml
    /// </summary>
    public partial class WndEditBevanda : Window, IEditWindow
    {
        /// <summary>
        /// User id given at construction and written to Bevanda.IdUtente on each save.
        /// </summary>
        private readonly Guid IdUtente;
        public Bevanda Bevanda { get; set; }

        public WndEditBevanda(Guid IdUtente)
        {
            InitializeComponent();
            this.IdUtente = IdUtente;
            txtNomeBevanda.Focus();
            InizializzaStringhe();
        }

        private void InizializzaStringhe()
        {
            lblTipoBevanda.Content = Strings.LblTipoBevanda;
            lblNome.Content = Strings.LblNome;
            lblCosto.Content = Strings.LblCosto;
            chkAttivo.Content = Strings.DtgAttivo;
            chkVisibileACliente.Content = Strings.VisibileACliente;
            chkGestisciInMagazzino.Content = Strings.ChkGestisciInMagazzino;
            lblGiacenzaMagazzino.Content = Strings.LblGiacenzaMagazzino;
            lblSogliaAlertMagazzino.Content = Strings.LblSogliaAlertMagazzino;
            lblHeaderDescrizione.Content = Strings.LblHeaderDescrizione;
        }

        /// <summary>
        /// Call after Bevanda is assigned. With null it only sets new-record defaults: cost "0",
        /// active, and visible to customers. The stock grid is only ever made visible here, never
        /// collapsed.
        /// </summary>
        public void PopolaForm()
        {
            if (Bevanda is not null)
            {
                txtNomeBevanda.Text = Bevanda.Nome;
                txtDescrizione.Text = Bevanda.Descrizione;
                txtCostoBevanda.Text = Bevanda.Costo.ToString();
                chkAttivo.IsChecked = Bevanda.Attivo;
                chkVisibileACliente.IsChecked = Bevanda.VisibileACliente;
                chkGestisciInMagazzino.IsChecked = Bevanda.GestisciInMagazzino;
                txtGiacenzaMagazzino.Text = Bevanda.GiacenzaMagazzino.ToString();
                txtSogliaAlertMagazzino.Text = Bevanda.SogliaAlertMagazzino.ToString();
                ucFoto.MostraFoto(Bevanda.Foto);

                if (Bevanda.GestisciInMagazzino)
                {
                    grdMagazzino.Visibility = Visibility.Visible;
                }
            }
            else
            {
                txtCostoBevanda.Text = "0";
                chkAttivo.IsChecked = true;
                chkVisibileACliente.IsChecked = true;
            }
        }

        /// <summary>
        /// Every check runs even after an earlier one fails, sharing errorMessage and valid by
        /// reference, so one call can report several problems together.
        /// </summary>
        public bool ValidaCampi(ref string errorMessage)
        {
            bool valid = true;
            Validations.ValidaStringaObbligatoria(txtNomeBevanda.Text, Strings.NomeBevandaObbligatorio, ref errorMessage, ref valid);
            // Dots become commas before the check, so "2.50" is validated as "2,50"; GetFromForm
            // parses the same transformed text.
            Validations.ValidaDouble(txtCostoBevanda.Text.Replace(".", ","), Strings.CostoNonValido, ref errorMessage, ref valid);
            Validations.ValidaOggettoNotNull(cmbTipoBevanda.SelectedValue, Strings.LblTipoBevanda, ref errorMessage, ref valid);

            // Stock quantity and alert threshold are checked only for stock-managed drinks;
            // otherwise their text is ignored.
            if ((bool)chkGestisciInMagazzino.IsChecked)
            {
                Validations.ValidaInteroNotNullGreatEqualZero(txtGiacenzaMagazzino.Text, Strings.GiacenzaMagazzinoNonValida, ref errorMessage, ref valid);
                Validations.ValidaInteroNotNullGreatEqualZero(txtSogliaAlertMagazzino.Text, Strings.SogliaAlertMagazzinoNonValida, ref errorMessage, ref valid);
            }

            return valid;
        }

        public void GetFromForm()
        {
            // A null Bevanda means a new record; it is created here so the caller reads the result
            // from the property.
            if (Bevanda is null)
            {
                Bevanda = new();
            }

            Bevanda.Costo = decimal.Parse(txtCostoBevanda.Text.Replace(".", ","));
            Bevanda.Descrizione = txtDescrizione.Text;
            // ValidaCampi has checked that a type is selected, so the unboxing cannot fail.
            Bevanda.IdTipoBevanda = (Guid)cmbTipoBevanda.SelectedValue;
            Bevanda.Nome = txtNomeBevanda.Text;
            Bevanda.Foto = ucFoto.GetFoto();
            Bevanda.Attivo = (bool)chkAttivo.IsChecked;
            Bevanda.VisibileACliente = (bool)chkVisibileACliente.IsChecked;
            Bevanda.GestisciInMagazzino = (bool)chkGestisciInMagazzino.IsChecked;

            // When stock management is off, the previous stock and threshold values on Bevanda are
            // left as they were.
            if ((bool)chkGestisciInMagazzino.IsChecked)
            {
                Bevanda.SogliaAlertMagazzino = int.Parse(txtSogliaAlertMagazzino.Text);
                Bevanda.GiacenzaMagazzino = int.Parse(txtGiacenzaMagazzino.Text);
            }

            Bevanda.IdUtente = IdUtente;
            // Every save stamps the local time of the edit.
            Bevanda.DataUltimaModifica = DateTime.Now;
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Empty;
            // GetFromForm runs only after validation passes, because its parses expect text that
            // already passed the checks.
            if (ValidaCampi(ref message))
            {
                GetFromForm();
                ControlsUtility.ChiudiFinestra(this, true);
            }
            else
            {
                // The message shows every failure collected, and the window stays open so the user
                // can correct the fields.
                MessageBox.Show(message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void cmbTipoBevanda_Loaded(object sender, RoutedEventArgs e)
        {
            // Types come from the local list of the DataAccess instance for the current language.
            List<TipoBevanda> listaTipoBevanda = DataAccess.GetInstance(Strings.Lingua).TipoBevandaManager.GetAllLocal();
            cmbTipoBevanda.ItemsSource = listaTipoBevanda;

            // An existing drink selects its own type by id; a new one defaults to the first type,
            // and with an empty list nothing is selected, so validation rejects the form.
            if (Bevanda is not null)
            {
                cmbTipoBevanda.SelectedValue = Bevanda.IdTipoBevanda;
            }
            else
            {
                if (listaTipoBevanda.Count > 0)
                {
                    cmbTipoBevanda.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Checking shows the stock fields.
        /// </summary>
        private void chkGestisciInMagazzino_Checked(object sender, RoutedEventArgs e)
        {
            grdMagazzino.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Collapsed hides the stock fields and also removes the space they take in the layout.
        /// </summary>
        private void chkGestisciInMagazzino_Unchecked(object sender, RoutedEventArgs e)
        {
            grdMagazzino.Visibility = Visibility.Collapsed;
        }
    }
}
