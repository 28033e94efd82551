/*
 * A tablet order line for one drink: ShowBevanda stores the drink, decodes its Base64 photo into
 * the image and draws the name label, which ShowText rebuilds whenever the notes change. The
 * quantity starts at 1 and the minus and plus buttons change it, with the label kept in step by
 * the Quantita setter. The notes, photo and remove buttons open dialogs or raise RimuoviClick for
 * the owning view, and the first two read Bevanda, so ShowBevanda has to be called before they are
 * used.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DataAccessLayerProxy.Objects;
using Presentation.Utilities;

namespace Presentation.Tablet.UserControls
{
    /// <summary>
    /// Logica di interazione per UCBevanda.xaml
    /// </summary>
    public partial class UCBevanda : UserControl
    {
        /// <summary>
        /// Passed to the notes dialog helper to choose whether an on-screen keyboard is offered.
        /// </summary>
        private readonly bool MostraTastieraSuSchermo;
        public string Note;

        public delegate void UserControlClickHandler(object sender, EventArgs e);
        public event UserControlClickHandler RimuoviClick;

        public Bevanda Bevanda { get; set; }
        public int Quantita
        {
            get
            {
                return this._quantita;
            }
            set
            {
                this._quantita = value;
                // Each assignment also refreshes the label, so the displayed count cannot drift
                // from the value.
                this.lblQuantita.Content = this._quantita; 
            }
        }
        public int _quantita = 1;

        public UCBevanda(bool MostraTastieraSuSchermo)
        {
            InitializeComponent();
            this.MostraTastieraSuSchermo = MostraTastieraSuSchermo;
        }

        /// <summary>
        /// Mostra in corso di comanda la selezionata
        /// </summary>
        /// <param name="Bevanda">Bevanda</param>
        public void ShowBevanda(Bevanda Bevanda)
        {
            this.Bevanda = Bevanda;
            // Convert.FromBase64String throws if Foto is null or not valid Base64, and then the
            // name label is left undrawn.
            imgBevanda.Source = ImageUtility.ByteToImage(Convert.FromBase64String(Bevanda.Foto));
            this.ShowText();
        }

        //Mostra nome bevanda comprensivo delle note
        private void ShowText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Bevanda.Nome);

            // Blank or whitespace-only notes add nothing, so the label shows only the drink name.
            // For example, Nome "Tea" with Note "no sugar" gives "Tea\n(no sugar)".
            if (!string.IsNullOrWhiteSpace(this.Note))
            {
                sb.Append("\n(" + this.Note + ")");
            }

            lblNomeBevanda.Content = sb.ToString();
        }

        private void btnNote_Click(object sender, RoutedEventArgs e)
        {
            // Note is passed by reference so the helper can replace it, and the label is redrawn
            // only when the helper returns true.
            if (UCUtility.MostraNote(this.MostraTastieraSuSchermo, ref this.Note) == true)
            {
                ShowText();
            }
        }

        private void btnRimuovi_Click(object sender, RoutedEventArgs e)
        {
            // The owning view decides what removal means, and this control is passed as the
            // sender.
            this.RimuoviClick?.Invoke(this, e);
        }

        private void btnMostraFoto_Click(object sender, RoutedEventArgs e)
        {
            WndMostraFoto wndMostraFoto = new WndMostraFoto()
            {
                Foto = Convert.FromBase64String(this.Bevanda.Foto),
                Descrizione = this.Bevanda.Descrizione,
                Nome = this.Bevanda.Nome
            };
            wndMostraFoto.MostraFoto();
            wndMostraFoto.ShowDialog();
        }

        private void btnMinus_Click(object sender, RoutedEventArgs e)
        {
            // The minimum is 1, so at 1 a minus click does nothing. There is no upper limit on
            // plus.
            if (this.Quantita > 1)
            {
                this.Quantita--;
            }
        }

        private void btnPlus_Click(object sender, RoutedEventArgs e)
        {
            this.Quantita++;
        }
    }
}
