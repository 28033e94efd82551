/*
 * A table tile whose button text holds the state: a table number or name, or the takeaway letter.
 * NumeroTavolo and Asporto are parsed back from that text. Write-only properties fill the total
 * and covers labels, and both stay hidden unless given a positive value. Colora picks colors from
 * the takeaway and open-bill state, Select overrides them with a highlight and Unselect restores
 * them. A click raises TavoloClick with the takeaway id or the table number as sender instead of
 * the control.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Presentation.Resources;

namespace Presentation.Tablet.UserControls
{
    /// <summary>
    /// Logica di interazione per UCTavolo.xaml
    /// </summary>
    public partial class UCTavolo
    {
        public delegate void UserControlClickHandler(object sender, EventArgs e);

        public event UserControlClickHandler TavoloClick;

        public int NumeroTavolo
        {
            get
            {
                if (this.Asporto == false)
                {
                    // The number is the text before the first '-', trimmed. For example, "12 -
                    // Terrace" gives 12, and text with no leading integer makes int.Parse throw
                    // FormatException.
                    return int.Parse(this.btnTavolo.Content.ToString().Split('-')[0].Trim());
                }
                else
                {
                    // A takeaway tile has no table number, so callers must check Asporto first.
                    throw new InvalidOperationException(Strings.NumeroTavoloDaComandaAsporto);
                }
            }
            set => this.btnTavolo.Content = value;
        }

        public string NomeTavolo
        {
            set
            {
                // A name can be longer than a number, so the font is set to 20. NumeroTavolo still
                // works afterwards only if the name starts with a number.
                this.btnTavolo.FontSize = 20;
                btnTavolo.Content = value;
            }
        }

        public decimal Totale
        {
            set
            {
                // Zero or negative totals change nothing, so the label keeps its earlier state.
                // For example, 25.5 shows "25.5" followed by Strings.Valuta, with the number
                // formatted by the current culture.
                if (value > 0)
                {
                    this.lblTotale.Visibility = Visibility.Visible;
                    var sb = new System.Text.StringBuilder();
                    sb.Append(value);
                    sb.Append(Strings.Valuta);
                    this.lblTotale.Content = sb.ToString();
                }
            }
        }

        public int NumeroCoperti
        {
            set
            {
                if (value > 0)
                {
                    this.lblNumeroCoperti.Visibility = Visibility.Visible;
                    var sb = new System.Text.StringBuilder();
                    // The covers caption is added only for tables, so Asporto must be set before
                    // this property to leave it out.
                    if (this.Asporto == false)
                    {
                        sb.Append(Strings.WndAmministrazione_Statistiche_PltStatisticheCoperti_Title);
                        sb.Append(": ");
                    }

                    sb.Append(value);
                    this.lblNumeroCoperti.Content = sb.ToString();
                }
            }
        }

        public string AsportoPer
        {
            set
            {
                if (string.IsNullOrWhiteSpace(value) == false)
                {
                    // This reuses lblTotale, so AsportoPer and Totale overwrite each other and the
                    // one set last is shown.
                    this.lblTotale.Visibility = Visibility.Visible;
                    this.lblTotale.Content = value;
                }
            }
        }

        public bool ContoAperto { get; set; }

        public bool Asporto
        {
            // Takeaway is detected by the button text matching the takeaway letter, so assigning a
            // number or name later turns the tile back into a table.
            get => this.btnTavolo.Content.ToString() == Strings.LetteraAsporto;
            set
            {
                // Assigning false does nothing, so this setter cannot clear the takeaway state.
                if (value == true)
                {
                    this.btnTavolo.Content = Strings.LetteraAsporto;
                }
            }
        }

        public Guid? IdAsporto { get; set; }

        public UCTavolo()
        {
            InitializeComponent();
        }

        public void Select()
        {
            this.btnTavolo.Background = new SolidColorBrush(Colors.Blue);
            this.btnTavolo.Foreground = new SolidColorBrush(Colors.LightCyan);
        }

        public void Unselect()
        {
            this.Colora();
        }

        /// <summary>
        /// Takeaway wins over an open bill. Neither state gives the default black tile.
        /// </summary>
        public void Colora()
        {
            if (this.Asporto == true)
            {
                this.btnTavolo.Background = new SolidColorBrush(Colors.Red);
                this.btnTavolo.Foreground = new SolidColorBrush(Colors.White);
            }
            else if (this.ContoAperto == true)
            {
                this.btnTavolo.Background = new SolidColorBrush(Colors.LightCoral);
                this.btnTavolo.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                this.btnTavolo.Background = new SolidColorBrush(Colors.Black);
                this.btnTavolo.Foreground = new SolidColorBrush(Colors.White);
            }
        }

        private void btnTavolo_Click(object sender, RoutedEventArgs e)
        {
            // Handlers receive a boxed Guid? for takeaway tiles and a boxed int for tables as the
            // sender, so they must cast it to the right type.
            if (this.TavoloClick is not null)
            {
                if (this.Asporto == true)
                {
                    this.TavoloClick(this.IdAsporto, e);
                }
                else
                {
                    this.TavoloClick(this.NumeroTavolo, e);
                }
            }
        }
    }
}
