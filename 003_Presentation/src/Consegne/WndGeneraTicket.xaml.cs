/*
 * Builds a customer ticket as a QR code image saved to a PNG file. The constructor stores the user
 * id and then fills the form from that user's settings: business name, business phone, and the
 * default order count and month count for the ticket. The operator types the customer data and
 * adjusts the two counts with the plus/minus buttons. On confirm, the four required fields are
 * checked, a save path is chosen, and the pipe-joined fields are encoded and written as PNG. The
 * window then closes with a true result.
 */
using System;
using System.Drawing.Imaging;
using System.Windows;
using Microsoft.Win32;
using Presentation.Objects;
using Presentation.Resources;
using Presentation.Utilities;
using DataAccess = DataAccessLayerProxy.Managers.Base.DataAccess;
using QRCoder;
using DataAccessLayer.Utilities;

namespace Presentation.Consegne
{
    public partial class WndGeneraTicket
    {
        /// <summary>
        /// User key for loading the settings in PopolaForm; also the first field of the QR payload.
        /// </summary>
        private readonly Guid IdUtente;

        public WndGeneraTicket(Guid IdUtente)
        {
            InitializeComponent();
            // Must be assigned before PopolaForm runs, because PopolaForm queries the settings
            // with this id.
            this.IdUtente = IdUtente;

            InizializzaStringhe();
            PopolaForm();
        }

        private void InizializzaStringhe()
        {
            lblTitolo.Content = Strings.GeneraTicket;
            lblHeaderDatiAttivita.Content = Strings.DatiAttivita;
            lblHeaderDatiCliente.Content = Strings.DatiCliente;
            lblHeaderScadenzaTicket.Content = Strings.ScadenzaTicket;

            lblNomeAttivita.Content = Strings.NomeAttivita;
            lblTelefonoAttivita.Content = Strings.TelefonoAttivita;

            lblNomeCliente.Content = Strings.WndTabletlblNomeCliente;
            lblTelefonoCliente.Content = Strings.WndTabletlblTelefonoAsporto;
            lblIndirizzoCliente.Content = Strings.WndTabletlblIndirizzoAsporto;
            lblNumOrdinazioni.Content = Strings.NumOrdinazioni;
            lblNumMesi.Content = Strings.NumMesi;
        }

        private void PopolaForm()
        {
            // Returns every setting of the user; the three lookups below pick single entries by
            // name.
            var listaImpostazioni = DataAccess.GetInstance(Strings.Lingua).ImpostazioneManager.GetAll(IdUtente);

            // Each looked-up setting must exist for the user; if Find matches nothing it returns
            // null and reading Valore throws.
            var servizioConsegna = new ServizioConsegneSetting(listaImpostazioni.Find(o => o.Nome == Settings.ServizioConsegne).Valore);
            txtNomeAttivita.Text = listaImpostazioni.Find(o => o.Nome == Settings.NomeAttivita).Valore;
            txtTelefonoAttivita.Text = listaImpostazioni.Find(o => o.Nome == Settings.TelefonoAttivita).Valore;

            // The plus/minus handlers read these labels back with ToString and int.Parse, so they
            // must hold integer text.
            txtNumOrdinazioni.Content = servizioConsegna.NumOrdinazioniTicket;
            txtNumMesi.Content = servizioConsegna.NumMesiTicket;
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            string errorMessage = string.Empty;
            // ValidaCampi collects the messages of every failed check into errorMessage, so one
            // warning can list all missing fields.
            if (ValidaCampi(ref errorMessage))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "PNG (*.png)|*.png";
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                // The default name uses the trimmed customer name, for example "Ticket-Rossi.png".
                saveFileDialog.FileName = "Ticket-" + txtNomeCliente.Text.Trim() + ".png";

                bool? result = saveFileDialog.ShowDialog();
                // A cancelled dialog gives false or null: nothing is written and the window stays
                // open.
                if (result == true)
                {
                    using var qrGenerator = new QRCodeGenerator();
                    // Fields go in a fixed order separated by '|': user id, current date, business
                    // name, business phone, customer name, customer phone, address, orders,
                    // months. A reader must split them in that order. ECC level Q lets a scanner
                    // recover about a quarter of damaged codewords.
                    using var qrCode = new QRCode(qrGenerator.CreateQrCode(IdUtente.ToString() + "|" + 
                                                                                        DateUtility.GetString(DateTime.Now) + "|" + 
                                                                                        txtNomeAttivita.Text.Trim() + "|" +
                                                                                        txtTelefonoAttivita.Text.Trim() + "|" +
                                                                                        txtNomeCliente.Text.Trim() + "|" +
                                                                                        txtTelefonoCliente.Text.Trim() + "|" +
                                                                                        txtIndirizzoCliente.Text.Trim() + "|" +
                                                                                        txtNumOrdinazioni.Content + "|" +
                                                                                        txtNumMesi.Content, QRCodeGenerator.ECCLevel.Q));
                    // Draws each QR module as a 20x20-pixel square.
                    using var qrImage = qrCode.GetGraphic(20);
                    qrImage.Save(saveFileDialog.FileName, ImageFormat.Png);

                    MessageBox.Show(Strings.OperazioneCompletataConSuccesso, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Information);
                    // Closes with true only after the file is saved.
                    ControlsUtility.ChiudiFinestra(this, true);
                }
            }
            else
            {
                //Errore
                MessageBox.Show(errorMessage, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// All four checks run even after one fails, sharing the same message and flag, so the
        /// result covers every field. The business phone is not checked.
        /// </summary>
        public bool ValidaCampi(ref string errorMessage)
        {
            var formValido = true;
            Validations.ValidaStringaObbligatoria(txtNomeAttivita.Text, Strings.DigitareNomeAttivita, ref errorMessage, ref formValido);
            Validations.ValidaStringaObbligatoria(txtNomeCliente.Text, Strings.DigitareNomeCliente, ref errorMessage, ref formValido);
            Validations.ValidaStringaObbligatoria(txtTelefonoCliente.Text, Strings.DigitareTelefonoCliente, ref errorMessage, ref formValido);
            Validations.ValidaStringaObbligatoria(txtIndirizzoCliente.Text, Strings.DigitareIndirizzoCliente, ref errorMessage, ref formValido);

            return formValido;
        }

        //Meno 5
        private void btnMenoNumOrdinazioni_Click(object sender, RoutedEventArgs e)
        {
            // int.Parse throws if the label does not hold integer text.
            int numOrdinazioni = int.Parse(txtNumOrdinazioni.Content.ToString());
            // Subtracts only while the value is above 5, for example 10 → 5, and then stops.
            if (numOrdinazioni > 5)
            {
                numOrdinazioni -= 5;
                txtNumOrdinazioni.Content = numOrdinazioni.ToString();
            }
        }

        //Più 5
        private void btnPiuNumOrdinazioni_Click(object sender, RoutedEventArgs e)
        {
            int numOrdinazioni = int.Parse(txtNumOrdinazioni.Content.ToString());
            // Adds only while the value is below 100, for example 95 → 100, and then stops.
            if (numOrdinazioni < 100)
            {
                numOrdinazioni += 5;
                txtNumOrdinazioni.Content = numOrdinazioni.ToString();
            }
        }

        //Meno 1
        private void btnMenoNumMesi_Click(object sender, RoutedEventArgs e)
        {
            int numMesi = int.Parse(txtNumMesi.Content.ToString());
            // Months never go below 1 from a starting value of 1 or more, for example 2 → 1.
            if (numMesi > 1)
            {
                numMesi--;
                txtNumMesi.Content = numMesi.ToString();
            }
        }

        //Più 1
        private void btnPiuNumMesi_Click(object sender, RoutedEventArgs e)
        {
            int numMesi = int.Parse(txtNumMesi.Content.ToString());
            // Months stop at 12, for example 11 → 12.
            if (numMesi < 12)
            {
                numMesi++;
                txtNumMesi.Content = numMesi.ToString();
            }
        }
    }
}
