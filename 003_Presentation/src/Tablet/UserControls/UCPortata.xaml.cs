/*
 * A tablet order line for one dish: ShowPortata stores the dish, shows its photo and starts empty
 * lists of added and removed ingredients, then ShowText builds the label from the name, both lists
 * and the notes. The two ingredient buttons open the same list dialog seeded with the matching
 * list and take its list back only when the dialog is confirmed. Quantity, notes, photo and remove
 * work as on the drink line, and the three radio buttons give the course number through Uscita.
 */
using DataAccessLayerProxy.Objects;
using Presentation.Resources;
using Presentation.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Presentation.Tablet.UserControls
{
    /// <summary>
    /// Logica di interazione per UCPortata.xaml
    /// </summary>
    public partial class UCPortata : UserControl
    {
        private readonly bool MostraTastieraSuSchermo;
        public string Note;

        public delegate void UserControlClickHandler(object sender, EventArgs e);
        public event UserControlClickHandler RimuoviClick;

        public Portata Portata { get; set; }
        public int Quantita
        {
            get
            {
                return this._quantita;
            }
            set
            {
                this._quantita = value;
                this.lblQuantita.Content = this._quantita;
            }
        }
        /// <summary>
        /// Course number taken from whichever radio button is checked, tested in order 1, 2, 3.
        /// When none is checked, the result falls back to 1.
        /// </summary>
        public int Uscita
        {
            get
            {
                if (rdbUscita1.IsChecked.Value)
                {
                    return 1;
                }
                else if (rdbUscita2.IsChecked.Value)
                {
                    return 2;
                }
                else if (rdbUscita3.IsChecked.Value)
                {
                    return 3;
                }

                return 1;
            }
        }
        public int _quantita = 1;

        /// <summary>
        /// These lists are null until ShowPortata runs, which is why ShowText tests them for null.
        /// </summary>
        public List<Ingrediente> Ingredienti { get; set; }
        public List<Ingrediente> IngredientiRimossi { get; set; }

        public UCPortata(bool MostraTastieraSuSchermo)
        {
            InitializeComponent();
            // Sets the localized course caption before the control is shown.
            this.InizializzaStringhe();
            this.MostraTastieraSuSchermo = MostraTastieraSuSchermo;
        }

        private void InizializzaStringhe()
        {
            this.lblUscita.Content = Strings.Uscita;
        }

        /// <summary>
        /// Mostra in corso di comanda la selezionata
        /// </summary>
        /// <param name="Portata">Portata</param>
        public void ShowPortata(Portata Portata)
        {
            this.Portata = Portata;
            imgPortata.Source = ImageUtility.ByteToImage(Convert.FromBase64String(Portata.Foto));
            // Calling ShowPortata again replaces both lists with new empty ones, which drops
            // earlier ingredient choices but leaves Note as it was.
            Ingredienti = new List<Ingrediente>();
            IngredientiRimossi = new List<Ingrediente>();
            this.ShowText();
        }

        //Mostra nome portata comprensiva di ingredienti aggiunti e tolti
        private void ShowText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Portata.Nome);

            //Aggiungi
            if (this.Ingredienti != null)
            {
                foreach (Ingrediente i in this.Ingredienti)
                {
                    sb.Append("\n+" + i.Descrizione);
                }
            }

            //Rimuovi
            if (this.IngredientiRimossi != null && this.IngredientiRimossi.Count != 0)
            {
                sb.Append("\n" + Strings.Senza);
                foreach (Ingrediente i in this.IngredientiRimossi)
                {
                    sb.Append("\n-" + i.Descrizione);
                }
            }

            if (!string.IsNullOrWhiteSpace(this.Note))
            {
                sb.Append("\n(" + this.Note + ")");
            }

            lblNomePortata.Content = sb.ToString();
        }

        private void btnAggiungiIngrediente_Click(object sender, RoutedEventArgs e)
        {
            WndListaIngredienti wndListaIngredienti = new WndListaIngredienti();
            // The dialog starts from the current added list. A cancel keeps the old list, while a
            // confirm replaces it with whatever list the dialog exposes.
            wndListaIngredienti.Ingredienti = this.Ingredienti;
            if (wndListaIngredienti.ShowDialog() == true)
            {
                this.Ingredienti = wndListaIngredienti.Ingredienti;
                this.ShowText();
            }
        }

        private void btnRimuoviIngrediente_Click(object sender, RoutedEventArgs e)
        {
            WndListaIngredienti wndListaIngredienti = new WndListaIngredienti();
            // The same dialog class serves removals, seeded with and written back to
            // IngredientiRimossi instead.
            wndListaIngredienti.Ingredienti = this.IngredientiRimossi;
            if (wndListaIngredienti.ShowDialog() == true)
            {
                this.IngredientiRimossi = wndListaIngredienti.Ingredienti;
                this.ShowText();
            }
        }

        private void btnNote_Click(object sender, RoutedEventArgs e)
        {
            // Note is passed by reference, and the label is redrawn only when the helper returns
            // true.
            if (UCUtility.MostraNote(this.MostraTastieraSuSchermo, ref this.Note) == true)
            {
                ShowText();
            }
        }

        private void btnRimuovi_Click(object sender, RoutedEventArgs e)
        {
            this.RimuoviClick?.Invoke(this, e);
        }

        private void btnMostraFoto_Click(object sender, RoutedEventArgs e)
        {
            // Requires ShowPortata to have set Portata, and Foto must be valid Base64 or the
            // conversion throws before the window opens.
            WndMostraFoto wndMostraFoto = new WndMostraFoto()
            {
                Foto = Convert.FromBase64String(this.Portata.Foto),
                Descrizione = this.Portata.Descrizione,
                Nome = this.Portata.Nome
            };
            wndMostraFoto.MostraFoto();
            wndMostraFoto.ShowDialog();
        }

        private void btnMinus_Click(object sender, RoutedEventArgs e)
        {
            // The quantity never goes below 1.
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
