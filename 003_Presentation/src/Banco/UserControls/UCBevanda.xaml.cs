/*
 * Shows one drink as a row. ShowBevanda stores the Bevanda, decodes its Base64 photo into the
 * image and writes its name. The buttons let the user change the quantity, open the photo in a
 * modal window or ask for removal. The control only raises RimuoviClick and QuantitaClick, and the
 * subscriber reads Quantita and Bevanda from the sender to act on them.
 */
using DataAccessLayerProxy.Objects;
using Presentation.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Presentation.Banco.UserControls
{
    /// <summary>
    /// Logica di interazione per UCBevanda.xaml
    /// </summary>
    public partial class UCBevanda : UserControl
    {
        public UCBevanda()
        {
            InitializeComponent();
        }

        public delegate void UserControlClickHandler(object sender, EventArgs e);
        public event UserControlClickHandler RimuoviClick;
        public event UserControlClickHandler QuantitaClick;

        public Bevanda Bevanda { get; set; }
        /// <summary>
        /// The setter also refreshes the label, so every assignment, including one made from
        /// outside, is shown at once.
        /// </summary>
        public int Quantita
        {
            get => _quantita;
            set
            {
                _quantita = value;
                lblQuantita.Content = _quantita;
            }
        }
        /// <summary>
        /// The initializer sets the field directly without running Quantita's setter, so the label
        /// shows only what the XAML gives it until Quantita is first assigned.
        /// </summary>
        public int _quantita = 1; // default quantità = 1

        public void ShowBevanda(Bevanda Bevanda)
        {
            this.Bevanda = Bevanda;

            // Carica l'immagine
            imgBevanda.Source = ImageUtility.ByteToImage(Convert.FromBase64String(Bevanda.Foto));
            lblNomeBevanda.Content = Bevanda.Nome;
        }

        private void btnRimuovi_Click(object sender, RoutedEventArgs e)
        {
            RimuoviClick?.Invoke(this, e);
        }
        private void btnMostraFoto_Click(object sender, RoutedEventArgs e)
        {
            var wndMostraFoto = new WndMostraFoto
            {
                Foto = Convert.FromBase64String(Bevanda.Foto),
                Descrizione = Bevanda.Descrizione,
                Nome = Bevanda.Nome,
            };
            wndMostraFoto.MostraFoto();
            wndMostraFoto.ShowDialog();

        }

        private void btnMinus_Click(object sender, RoutedEventArgs e)
        {
            // At 1 nothing happens and no event fires, so the minus button never takes the
            // quantity below 1.
            if (Quantita > 1)
            {
                Quantita--;
                QuantitaClick?.Invoke(this, e);
            }
        }

        private void btnPlus_Click(object sender, RoutedEventArgs e)
        {
            Quantita++;
            QuantitaClick?.Invoke(this, e);
        }
    }
}
