/*
 * Shows one course with its quantity and the ingredients the user adds to it or removes from it.
 * ShowPortata stores the Portata, loads its Base64 photo and starts both ingredient lists empty,
 * then ShowText rebuilds the label from the name and the two lists. Each ingredient button opens
 * WndListaIngredienti as a modal dialog on one list. Only when the dialog returns true does the
 * control take the list back, redraw the label and raise IngredienteClick. The quantity and
 * removal buttons just raise events, and the parent reads Quantita, Ingredienti and
 * IngredientiRimossi from the sender.
 */
using DataAccessLayerProxy.Objects;
using Presentation.Resources;
using Presentation.Tablet;
using Presentation.Utilities;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Presentation.Banco.UserControls
{
    /// <summary>
    /// Logica di interazione per UCPortata.xaml
    /// </summary>
    public partial class UCPortata : UserControl
    {
        public UCPortata()
        {
            InitializeComponent();
        }

        public delegate void UserControlClickHandler(object sender, EventArgs e);
        public event UserControlClickHandler RimuoviClick;
        public event UserControlClickHandler IngredienteClick;
        public event UserControlClickHandler QuantitaClick;

        public Portata Portata { get; set; }
        public int Quantita
        {
            get => _quantita;
            set
            {
                _quantita = value;
                lblQuantita.Content = _quantita;
            }
        }
        public List<Ingrediente> Ingredienti { get; set; }
        public List<Ingrediente> IngredientiRimossi { get; set; }
        public int _quantita = 1; // default quantità = 1

        /// <summary>
        /// Calling this again discards any added or removed ingredients, because both lists are
        /// replaced with new empty ones before the label is drawn.
        /// </summary>
        public void ShowPortata(Portata Portata)
        {
            this.Portata = Portata;

            // Carica l'immagine
            imgPortata.Source = ImageUtility.ByteToImage(Convert.FromBase64String(Portata.Foto));
            Ingredienti = new List<Ingrediente>();
            IngredientiRimossi = new List<Ingrediente>();
            ShowText();
        }
        /// <summary>
        /// Example: a course named Pasta with one added ingredient Basil and one removed ingredient
        /// Onion gives the lines Pasta, +Basil, the Senza string and -Onion. When nothing has been
        /// removed, the Senza header is left out.
        /// </summary>
        private void ShowText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{Portata.Nome}");

            if (Ingredienti != null)
            {
                foreach (var ingrediente in Ingredienti)
                {
                    sb.Append($"\n+{ingrediente.Descrizione}");
                }
            }
            if (IngredientiRimossi != null && IngredientiRimossi.Count > 0)
            {
                sb.Append($"\n{Strings.Senza}");
                foreach (var ingrediente in IngredientiRimossi)
                {
                    sb.Append($"\n-{ingrediente.Descrizione}");
                }
            }
            lblNomePortata.Content = sb.ToString();
        }

        private void btnAggiungiIngrediente_Click(object sender, RoutedEventArgs e)
        {
            WndListaIngredienti wnd = new WndListaIngredienti { Ingredienti = this.Ingredienti };
            var isEdit = wnd.ShowDialog();
            // ShowDialog returns a nullable bool, so closing the dialog in any way other than with
            // true leaves the lists, the label and the listeners untouched.
            if (isEdit == true)
            {
                Ingredienti = wnd.Ingredienti;
                ShowText();
                IngredienteClick?.Invoke(this, e);
            }
        }
        private void btnRimuoviIngrediente_Click(object sender, RoutedEventArgs e)
        {
            WndListaIngredienti wnd = new WndListaIngredienti { Ingredienti = IngredientiRimossi };
            var isEdit = wnd.ShowDialog();
            if (isEdit == true)
            {
                IngredientiRimossi = wnd.Ingredienti;
                ShowText();
                IngredienteClick?.Invoke(this, e);
            }
        }
        private void btnRimuovi_Click(object sender, RoutedEventArgs e)
        {
            RimuoviClick?.Invoke(this, e);
        }
        private void btnMostraFoto_Click(object sender, RoutedEventArgs e)
        {
            var wndMostraFoto = new WndMostraFoto
            {
                Foto = Convert.FromBase64String(Portata.Foto),
                Descrizione = Portata.Descrizione,
                Nome = Portata.Nome,
            };
            wndMostraFoto.MostraFoto();
            wndMostraFoto.ShowDialog();

        }

        /// <summary>
        /// Keeps the quantity at 1 or more; at 1 the click does nothing and raises no event.
        /// </summary>
        private void btnMinus_Click(object sender, RoutedEventArgs e)
        {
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
