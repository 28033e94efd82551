/*
 * Shows one Comanda as a clickable tile. Its colors reflect the minutes elapsed since Comanda.Data
 * and whether deliveries are still pending, read from ConsegnePortata or ConsegneBevanda depending
 * on ForPortata. Set Comanda and ForPortata before calling MostraComanda, which calls Colora and
 * then fills the table or takeaway label, the minutes label and the partial-delivery marker.
 * Select applies a blue highlight and raises isSelected, which makes Colora skip its time-based
 * colors. Unselect clears the flag and recolors the tile. Clicks on the tile button are forwarded
 * through ComandaClick.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using DataAccessLayerProxy.Objects;

namespace Presentation.UserControls
{
    public partial class UCComanda : UserControl
    {
        public UCComanda()
        {
            InitializeComponent();
        }

        public Comanda Comanda { get; set; }

        /// <summary>
        /// Chooses both the deliveries list and the pair of thresholds the tile uses, so it must be
        /// set before MostraComanda or Colora runs.
        /// </summary>
        public bool ForPortata = false;

        /// <summary>
        /// Minutes after which a tile with pending deliveries turns orange: 5 for drinks and 10 for
        /// courses.
        /// </summary>
        private int minutiArancione
        {
            get
            {
                return !ForPortata ? _minutiArancioneBevanda : _minutiArancionePortata;
            }
        }

        /// <summary>
        /// Minutes after which a tile with pending deliveries turns red: 10 for drinks and 15 for
        /// courses.
        /// </summary>
        private int minutiRosso
        {
            get
            {
                return !ForPortata ? _minutiRossoBevanda : _minutiRossoPortata;
            }
        }

        private readonly int _minutiArancioneBevanda = 5;
        private readonly int _minutiRossoBevanda = 10;
        private readonly int _minutiArancionePortata = 10;
        private readonly int _minutiRossoPortata = 15;

        public event UserControlClickHandler ComandaClick;
        public delegate void UserControlClickHandler(object sender, EventArgs e);

        /// <summary>
        /// Does nothing while Comanda is null. The label follows a fixed precedence: the takeaway
        /// letter first, then number plus name when names are requested and the name is not blank,
        /// and otherwise the bare number.
        /// </summary>
        public void MostraComanda(bool VisualizzaNomiTavoli)
        {
            if (Comanda != null)
            {
                Colora();

                if (Comanda.Conto.Asporto != null)
                {
                    lblNumeroTavolo.Content = Presentation.Resources.Strings.LetteraAsporto;
                    // The recipient's name, with the time on a second line only when Ora is not
                    // blank.
                    AsportoPer = Comanda.Conto.Asporto.NominativoDestinatario + (string.IsNullOrWhiteSpace(Comanda.Conto.Asporto.Ora) ? string.Empty : "\n" + Comanda.Conto.Asporto.Ora);
                }
                else if (VisualizzaNomiTavoli && !string.IsNullOrWhiteSpace(Comanda.Conto.Tavolo.Nome))
                {
                    // Only this branch sets the font size, and the other branches leave it
                    // unchanged.
                    lblNumeroTavolo.FontSize = 20;
                    lblNumeroTavolo.Content = Comanda.Conto.Tavolo.NumeroENome;
                }
                else
                {
                    lblNumeroTavolo.Content = Comanda.Conto.Tavolo.NumeroTavolo;
                }  

                // The int cast truncates, so 7.9 elapsed minutes shows as 7, while Colora compares
                // the fractional value.
                lblMinuti.Content = ((int)((DateTime.Now - Comanda.Data).TotalMinutes)).ToString() + Presentation.Resources.Strings.MinutiAbbreviati;

                bool existConsegnaParziale;
                if (ForPortata)
                {
                    // Partial means at least one delivered item and at least one pending item. An
                    // empty list, or one that is fully delivered or fully pending, hides the
                    // marker.
                    existConsegnaParziale = Comanda.ConsegnePortata.Where(o => o.DataConsegna != null).Any() && Comanda.ConsegnePortata.Where(o => o.DataConsegna == null).Any();
                }
                else
                {
                    existConsegnaParziale = Comanda.ConsegneBevanda.Where(o => o.DataConsegna != null).Any() && Comanda.ConsegneBevanda.Where(o => o.DataConsegna == null).Any();
                }

                if (existConsegnaParziale)
                {
                    lblParziale.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    lblParziale.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Write-only. A blank value leaves the label as it was, so the label is never hidden from
        /// here.
        /// </summary>
        private string AsportoPer
        {
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    lblAsportoPer.Visibility = System.Windows.Visibility.Visible;
                    lblAsportoPer.Content = value;
                }
            }
        }

        private void btnDettaglioComanda_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards the button click with the control itself as sender.
            ComandaClick?.Invoke(this, e);
        }

        private bool isSelected { get; set; }

        /// <summary>
        /// Overrides the current colors. The flag stops later Colora calls from repainting the time
        /// colors until Unselect runs.
        /// </summary>
        public void Select()
        {
            isSelected = true;
            btnDettaglioComanda.Background = new SolidColorBrush(Colors.Blue);
            lblNumeroTavolo.Foreground = new SolidColorBrush(Colors.LightCyan);
            lblMinuti.Foreground = new SolidColorBrush(Colors.White);
            lblAsportoPer.Foreground = new SolidColorBrush(Colors.White);
        }

        public void Unselect()
        {
            isSelected = false;
            Colora();
        }

        /// <summary>
        /// Delivered tiles are painted light blue and disabled whether or not they are selected.
        /// Pending tiles get time colors only when not selected; for example, a course at 12
        /// minutes is above 10 but not above 15, so it turns orange.
        /// </summary>
        private void Colora()
        {
            bool tutteConsegnate = false;
            
            if (ForPortata)
            {
                // An empty deliveries list has no pending item, so it counts as fully delivered.
                tutteConsegnate = !Comanda.ConsegnePortata.Where(o => o.DataConsegna == null).Any();
            }
            else
            {
                tutteConsegnate = !Comanda.ConsegneBevanda.Where(o => o.DataConsegna == null).Any();
            }

            if (tutteConsegnate)
            {
                btnDettaglioComanda.Background = new SolidColorBrush(Colors.LightBlue);
                lblNumeroTavolo.Foreground = new SolidColorBrush(Colors.Black);
                // Disabling the button stops further clicks on a finished tile.
                btnDettaglioComanda.IsEnabled = false;
                lblMinuti.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                if (!isSelected)
                {
                    // Fractional minutes are used, so a drink at 10.5 minutes is above 10 and
                    // turns red.
                    double minuti = (DateTime.Now - Comanda.Data).TotalMinutes;

                    if (minuti > minutiRosso)
                    {
                        btnDettaglioComanda.Background = new SolidColorBrush(Colors.Red);
                        lblNumeroTavolo.Foreground = new SolidColorBrush(Colors.White);
                        lblMinuti.Foreground = new SolidColorBrush(Colors.Yellow);
                        lblAsportoPer.Foreground = new SolidColorBrush(Colors.Yellow);
                    }
                    else if (minuti > minutiArancione)
                    {
                        btnDettaglioComanda.Background = new SolidColorBrush(Colors.Orange);
                        lblNumeroTavolo.Foreground = new SolidColorBrush(Colors.Black);
                        lblMinuti.Foreground = new SolidColorBrush(Colors.Yellow);
                        lblAsportoPer.Foreground = new SolidColorBrush(Colors.Yellow);
                    }
                    else
                    {
                        btnDettaglioComanda.Background = new SolidColorBrush(Colors.LightGreen);
                        lblNumeroTavolo.Foreground = new SolidColorBrush(Colors.Black);
                        lblMinuti.Foreground = new SolidColorBrush(Colors.Black);
                        lblAsportoPer.Foreground = new SolidColorBrush(Colors.Black);
                    }
                }
            }            
        }
    }
}
