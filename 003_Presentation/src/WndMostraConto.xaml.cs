/*
 * Shows one bill (Conto) in two grids, one for drink deliveries and one for dish deliveries, and
 * works out its total, the amount already paid and the amount still owed. The user can tick items
 * and covers toward a partial payment, add or remove a discount, print the bill, or settle it.
 * MostraConto rebuilds Totale and Pagato from the bill's orders and refreshes the labels, and
 * every change to Selezione recomputes the remaining amount. Deletions and settlements go through
 * DataAccess managers first; the in-memory Conto is then updated, or the returned table and
 * takeaway list is pushed to the UCContiAperti control. Neither constructor calls MostraConto, so
 * the totals are empty until it runs.
 */
using DataAccessLayerProxy.Managers.Base;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Presentation
{
    /// <summary>
    /// Logica di interazione per WndMostraConto.xaml
    /// </summary>
    public partial class WndMostraConto : Window
    {
        /// <summary>
        /// Open-bills control: after a full or partial settlement, its TavoliAsporti is replaced
        /// with the manager's result and PopolaTavoli redraws it.
        /// </summary>
        private readonly UserControls.UCContiAperti uCContiAperti;
        /// <summary>
        /// The bill on screen. The Sconto property reads and writes its discount directly, and the
        /// pay checkboxes change Pagata on its delivery objects in place.
        /// </summary>
        private readonly DataAccessLayerProxy.Objects.Conto Conto;

        /// <summary>
        /// Total before discount. For table bills it includes service and covers. MostraConto
        /// recomputes it from zero each time.
        /// </summary>
        private decimal Totale { get; set; }
        /// <summary>
        /// Amount already paid. For table bills it includes service on the paid items and the paid
        /// covers; the takeaway branch leaves it at 0.
        /// </summary>
        private decimal Pagato { get; set; }
        private decimal _Selezione;
        /// <summary>
        /// Amount the user has ticked for a partial payment. The setter also recomputes the
        /// remainder. Example: Totale 50, Pagato 10, Sconto 5 and a selection of 20 give a
        /// remainder of 15; a selection of 40 gives -5, which is shown as 0.
        /// </summary>
        private decimal Selezione
        {
            get { return _Selezione; }
            set
            {
                _Selezione = value;
                lblSelezione.Content = Presentation.Resources.Strings.WndMostraContoSelezione + value.ToString() + Presentation.Resources.Strings.Valuta;
                decimal residuo = (Totale - Pagato) - (Sconto.GetValueOrDefault() + value);
                // Clamped at zero. When it is 0, btnSaldaParziale_Click settles the whole bill
                // instead of recording a partial payment.
                _Residuo = residuo > 0 ? residuo : 0;
                lblRimasto.Content = Presentation.Resources.Strings.WndMostraContoResiduo + " " + _Residuo.ToString() + Presentation.Resources.Strings.Valuta;
            }
        }
        private decimal _Residuo;

        private decimal _ResiduoCoperto;
        /// <summary>
        /// Cover charges still unpaid and not selected. The + and - cover buttons move it by one
        /// CostoCoperto at a time, and its setter refreshes lblCoperto.
        /// </summary>
        private decimal ResiduoCoperto
        {
            get { return _ResiduoCoperto; }
            set
            {
                _ResiduoCoperto = value;
                lblCoperto.Content = Presentation.Resources.Strings.WndMostraContoResiduo + " " + _ResiduoCoperto.ToString() + Presentation.Resources.Strings.Valuta;
            }
        }

        /// <summary>
        /// Writes straight into Conto.Sconto and switches the discount label and the add/remove
        /// button text. Setting it does not save it; ImpostaSconto does that.
        /// </summary>
        private decimal? Sconto {
            get
            {
                return this.Conto.Sconto;
            }
            set
            {
                this.Conto.Sconto = value;
                if (value != null)
                {
                    lblSconto.Visibility = Visibility.Visible;
                    lblSconto.Content = Presentation.Resources.Strings.WndMostraContoSconto + " " + this.Conto.Sconto.ToString() + Presentation.Resources.Strings.Valuta;
                    btnAggiungi_Rimuovi_Sconto.Content = Presentation.Resources.Strings.RimuoviSconto;
                }
                else
                {
                    lblSconto.Visibility = Visibility.Hidden;
                    btnAggiungi_Rimuovi_Sconto.Content = Presentation.Resources.Strings.AggiungiSconto;
                }
            }
        }

        /// <summary>
        /// These cover and service settings are assigned only by the longer constructor. With the
        /// shorter one they stay false or 0, so no covers or service are charged.
        /// </summary>
        private readonly bool CopertoAttivo;
        private readonly decimal CostoCoperto;
        private readonly bool ServizioAttivo;
        private readonly int PercentualeServizio;
        private readonly string NomeAttivita;
        private readonly string IndirizzoAttivita;
        private readonly string TelefonoAttivita;
        private readonly bool VisualizzaNomiTavoli;
        private readonly int DimensioneCaratteri;
        private readonly string StampanteCassa;

        /// <summary>
        /// This is static so that CostoConverter, which has no window instance, can read
        /// it. Every constructed window overwrites it, so the most recently opened window decides
        /// how dish costs are computed.
        /// </summary>
        internal static bool ScalaCostoIngredienti;

        /// <summary>
        /// Stores the business and printer data through the shorter constructor first, then records
        /// the cover and service settings and the table-name option.
        /// </summary>
        public WndMostraConto(UserControls.UCContiAperti uCContiAperti, int DimensioneCaratteri, DataAccessLayerProxy.Objects.Conto Conto, bool CopertoAttivo, decimal CostoCoperto,  bool ServizioAttivo, int PercentualeServizio, bool VisualizzaNomiTavoli, string NomeAttivita, string IndirizzoAttivita, string TelefonoAttivita, string StampanteCassa, bool ScalaCostoIngredienti) 
            : this(uCContiAperti, DimensioneCaratteri, Conto, NomeAttivita, IndirizzoAttivita, TelefonoAttivita, StampanteCassa, ScalaCostoIngredienti)
        {
            this.CopertoAttivo = CopertoAttivo;
            this.CostoCoperto = CostoCoperto;
            this.ServizioAttivo = ServizioAttivo;
            this.PercentualeServizio = PercentualeServizio;
            this.VisualizzaNomiTavoli = VisualizzaNomiTavoli;
        }

        /// <summary>
        /// Builds the controls, stores the bill and the receipt details, and sets the shared static
        /// cost-scaling flag. It also loads the localized label and header texts.
        /// </summary>
        public WndMostraConto(UserControls.UCContiAperti uCContiAperti, int DimensioneCaratteri, DataAccessLayerProxy.Objects.Conto Conto, string NomeAttivita, string IndirizzoAttivita, string TelefonoAttivita, string StampanteCassa, bool scalaCostoIngredienti)
        {
            InitializeComponent();
            this.Conto = Conto;
            this.NomeAttivita = NomeAttivita;
            this.IndirizzoAttivita = IndirizzoAttivita;
            this.TelefonoAttivita = TelefonoAttivita;
            this.DimensioneCaratteri = DimensioneCaratteri;
            this.StampanteCassa = StampanteCassa;
            WndMostraConto.ScalaCostoIngredienti = scalaCostoIngredienti;
            this.uCContiAperti = uCContiAperti;
            #region Inizializza stringhe
            lblSaldaTutto.Content = Presentation.Resources.Strings.WndMostraContoLblSaldaTutto;
            lblAnnulla.Content = Presentation.Resources.Strings.WndMostraContoLblAnnulla;
            lblSaldoParziale.Content = Presentation.Resources.Strings.WndMostraContoLblSaldoParziale;
            lblStampa.Content = Presentation.Resources.Strings.WndMostraContoLblStampa;
            grbCoperti.Header = Presentation.Resources.Strings.WndAmministrazione_Statistiche_PltStatisticheCoperti_Title;
            grbSconto.Header = Presentation.Resources.Strings.Sconto;
            lblCopertiDaPagare.Content = Presentation.Resources.Strings.WndMostraContoLblCoperti;
            #endregion
        }

        /// <summary>
        /// Recomputes every amount from the bill's deliveries and updates the labels. It runs again
        /// after each deletion, so it must rebuild its totals from scratch.
        /// </summary>
        public void MostraConto()
        {
            if (Conto != null)
            {
                // The backing fields are reset directly, skipping the Selezione setter. The labels
                // therefore stay stale until Selezione = 0 at the end of the table branch.
                Totale = 0;
                Pagato = 0;
                _Selezione = 0;
                _Residuo = 0;
                // Assigning the current discount back to itself runs the setter again, which
                // refreshes the discount label and the button text.
                Sconto = Conto.Sconto;
                // Takeaway bills have no partial payment and no covers, so those controls and the
                // first grid column are hidden and only a plain total is summed.
                if (Conto.Asporto != null) //ASPORTO
                {
                    btnSaldaParziale.Visibility = Visibility.Hidden;
                    lblSelezione.Visibility = Visibility.Hidden;
                    lblRimasto.Visibility = Visibility.Hidden;
                    stpCoperti.Visibility = Visibility.Hidden;
                    grbCoperti.Visibility = Visibility.Hidden;
                    lblCoperto.Visibility = Visibility.Hidden;
                    dtgComandeBevande.Columns[0].Visibility = Visibility.Hidden;
                    dtgComandePortate.Columns[0].Visibility = Visibility.Hidden;
                    lblNumeroTavolo.Content = Presentation.Resources.Strings.WndMostraContoAsportoPer + " " + Conto.Asporto.NominativoDestinatario;
                    foreach (DataAccessLayerProxy.Objects.ConsegnaBevanda c in Conto.Comande.SelectMany(o => o.ConsegneBevanda))
                    {
                        Totale += c.Bevanda.Costo;
                    }
                    foreach (DataAccessLayerProxy.Objects.ConsegnaPortata p in Conto.Comande.SelectMany(o => o.ConsegnePortata))
                    {
                        // Dish cost depends on the shared ScalaCostoIngredienti flag, the same one
                        // the grid's CostoConverter uses.
                        Totale += p.GetCosto(ScalaCostoIngredienti);
                    }
                    // For takeaway the label shows the total after the discount.
                    lblTotale.Content = Presentation.Resources.Strings.WndMostraContoTot + " " + (Sconto != null ? Totale - Sconto : Totale) + Presentation.Resources.Strings.Valuta;
                }
                else
                {
                    // The table name is shown only when the option is on and the name is not
                    // blank; otherwise the number alone is shown.
                    if (this.VisualizzaNomiTavoli && !String.IsNullOrWhiteSpace(Conto.Tavolo.Nome))
                    {
                        lblNumeroTavolo.Content = Presentation.Resources.Strings.WndMostraContoTavoloN + Conto.Tavolo.NumeroENome;
                    }
                    else
                    {
                        lblNumeroTavolo.Content = Presentation.Resources.Strings.WndMostraContoTavoloN + Conto.Tavolo.NumeroTavolo.ToString();
                    }
                    // Every delivery adds to Totale, and the ones already marked paid also add to
                    // Pagato.
                    foreach (DataAccessLayerProxy.Objects.ConsegnaBevanda c in Conto.Comande.SelectMany(o => o.ConsegneBevanda))
                    {
                        Totale += c.Bevanda.Costo;
                        if (c.Pagata)
                        {
                            Pagato += c.Bevanda.Costo;
                        }
                    }
                    foreach (DataAccessLayerProxy.Objects.ConsegnaPortata p in Conto.Comande.SelectMany(o => o.ConsegnePortata))
                    {
                        Totale += p.GetCosto(ScalaCostoIngredienti);
                        if (p.Pagata)
                        {
                            Pagato += p.GetCosto(ScalaCostoIngredienti);
                        }
                    }
                    if (ServizioAttivo)
                    {
                        // Service is added to the paid amount and to the total as separate rounded
                        // percentages. Example at 10%: Pagato 20 becomes 22, and Totale 80 gives a
                        // service of 8 and becomes 88.
                        Pagato = Pagato + Math.Round((Pagato * PercentualeServizio) / 100, 2);
                        Decimal Servizio = Math.Round((Totale * PercentualeServizio) / 100, 2);
                        lblServizio.Visibility = Visibility.Visible;
                        lblServizio.Content = Presentation.Resources.Strings.WndMostraContoServizio + " " + Servizio.ToString() + Presentation.Resources.Strings.Valuta;
                        Totale += Servizio;
                    }
                    if (CopertoAttivo)
                    {
                        // Each cover costs CostoCoperto. Only covers flagged Pagato count toward
                        // the paid amount; the unpaid rest becomes ResiduoCoperto.
                        decimal Costo_Coperti = Conto.Coperti.Count * CostoCoperto;
                        decimal Coperti_Pagati = Conto.Coperti.Where(o => o.Pagato).Count() * CostoCoperto;
                        Pagato += Coperti_Pagati;
                        lblStatoCoperti.Content = Presentation.Resources.Strings.WndAmministrazione_Statistiche_LblNumeroCoperti + " " + Conto.Coperti.Count.ToString() + Presentation.Resources.Strings.WndMostraContoCopertoPagato + " x" + Conto.Coperti.Where(o => o.Pagato).Count().ToString() + " " + Coperti_Pagati.ToString() + Presentation.Resources.Strings.Valuta;
                        ResiduoCoperto = Costo_Coperti - Coperti_Pagati;
                        Totale += Costo_Coperti;
                    }
                    else
                    {
                        stpCoperti.Visibility = Visibility.Hidden;
                        grbCoperti.Visibility = Visibility.Hidden;
                        lblCoperto.Visibility = Visibility.Hidden;
                    }
                    lblTotale.Content = Presentation.Resources.Strings.WndMostraContoTot + " " + Totale + Presentation.Resources.Strings.WndMostraContoPagato + " " + Pagato + Presentation.Resources.Strings.Valuta;
                    // Resets the cover counter, then assigns Selezione so its setter writes the
                    // selection and remainder labels with the new totals.
                    txtNumeroCoperti.Content = "0";
                    Selezione = 0;
                }
            }
        }

        /// <summary>
        /// After confirmation, deletes the selected drink delivery in storage, removes it from
        /// whichever order in the bill holds it, then rebinds the grid and recomputes the totals.
        /// </summary>
        private void OnDeleteBevanda(object sender, RoutedEventArgs e)
        {
            WndMessageBox wndMessageBox = new WndMessageBox()
            {
                FinestraDiConferma = true,
                Testo = Presentation.Resources.Strings.ConfermaEliminazioneComandaBevanda
            };
            wndMessageBox.MostraMessaggio();
            if (wndMessageBox.ShowDialog() ?? false)
            {
                DataAccessLayerProxy.Objects.ConsegnaBevanda ConsegnaBevanda = (DataAccessLayerProxy.Objects.ConsegnaBevanda)dtgComandeBevande.SelectedItem;
                DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ConsegnaBevandaManager.Remove(ConsegnaBevanda.Id);
                foreach (DataAccessLayerProxy.Objects.Comanda c in this.Conto.Comande)
                {
                    if (c.ConsegneBevanda.Where(o => o.Id == ConsegnaBevanda.Id).Any())
                    {
                        // Removes by object reference. This matches the grid item because the grid
                        // is bound to these same delivery objects.
                        c.ConsegneBevanda.Remove(ConsegnaBevanda);
                    }
                }
                // The ItemsSource is reassigned because the old LINQ query would not tell the grid
                // that the collection changed.
                dtgComandeBevande.ItemsSource = Conto.Comande.Where(o => o.ConsegneBevanda.Count > 0).SelectMany(o => o.ConsegneBevanda).OrderBy(a => a.Bevanda.Nome);
                MostraConto();
            }
        }

        /// <summary>
        /// Same flow as OnDeleteBevanda, applied to dish deliveries and their grid.
        /// </summary>
        private void OnDeletePortata(object sender, RoutedEventArgs e)
        {
            WndMessageBox wndMessageBox = new WndMessageBox()
            {
                FinestraDiConferma = true,
                Testo = Presentation.Resources.Strings.ConfermaEliminazioneComandaPortata
            };
            wndMessageBox.MostraMessaggio();
            if (wndMessageBox.ShowDialog() ?? false)
            {
                DataAccessLayerProxy.Objects.ConsegnaPortata ConsegnaPortata = (DataAccessLayerProxy.Objects.ConsegnaPortata)dtgComandePortate.SelectedItem;
                DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ConsegnaPortataManager.Remove(ConsegnaPortata.Id);
                foreach (DataAccessLayerProxy.Objects.Comanda c in this.Conto.Comande)
                {
                    if (c.ConsegnePortata.Where(o => o.Id == ConsegnaPortata.Id).Any())
                    {
                        c.ConsegnePortata.Remove(ConsegnaPortata);
                    }
                }
                dtgComandePortate.ItemsSource = Conto.Comande.Where(o => o.ConsegnePortata.Count > 0).SelectMany(o => o.ConsegnePortata).OrderBy(a => a.Portata.Nome);
                MostraConto();
            }
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            Utilities.ControlsUtility.ChiudiFinestra(this, false);
        }

        /// <summary>
        /// Saves the whole bill as paid for Totale minus any discount, then redraws the open-bills
        /// control with the list the manager returns.
        /// </summary>
        private void PagaTutto()
        {
            this.uCContiAperti.TavoliAsporti = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.SaldaConto(this.Conto.Id, this.Totale - (Sconto ?? 0), DateTime.Now);
            this.uCContiAperti.PopolaTavoli(this.uCContiAperti.TavoliAsporti);
        }

        private void btnSaldaCondo_Click(object sender, RoutedEventArgs e)
        {
            PagaTutto();
            Utilities.ControlsUtility.ChiudiFinestra(this, true);
        }

        /// <summary>
        /// Records a partial payment, or a full one when nothing remains to pay. The window then
        /// closes with a true result either way.
        /// </summary>
        private void btnSaldaParziale_Click(object sender, RoutedEventArgs e)
        {
            if (this._Residuo == 0)
            {
                PagaTutto();
            }
            else
            {
                DateTime DataParziale = DateTime.Now;
                // The manager receives the Conto, with the Pagata flags set by the checkboxes, and
                // the number of covers chosen with the +/- buttons.
                this.uCContiAperti.TavoliAsporti = DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.SaldaContoParziale(this.Conto, int.Parse(txtNumeroCoperti.Content.ToString()), DataParziale);
                this.uCContiAperti.PopolaTavoli(this.uCContiAperti.TavoliAsporti);
                // Paid deliveries that have no DataConsegna get the same timestamp that was sent
                // to SaldaContoParziale. Deliveries that already have a date keep it.
                foreach (DataAccessLayerProxy.Objects.Comanda c in this.Conto.Comande)
                {
                    foreach (DataAccessLayerProxy.Objects.ConsegnaBevanda consegnaBevanda in c.ConsegneBevanda)
                    {
                        if (consegnaBevanda.Pagata)
                        {
                            if (!consegnaBevanda.DataConsegna.HasValue)
                            {
                                consegnaBevanda.DataConsegna = DataParziale;
                            }
                        }
                    }
                    foreach (DataAccessLayerProxy.Objects.ConsegnaPortata consegnaPortata in c.ConsegnePortata)
                    {
                        if (consegnaPortata.Pagata)
                        {
                            if (!consegnaPortata.DataConsegna.HasValue)
                            {
                                consegnaPortata.DataConsegna = DataParziale;
                            }
                        }
                    }
                }
            }
            Utilities.ControlsUtility.ChiudiFinestra(this, true);
        }

        /// <summary>
        /// Adds one cover to the selection. It cannot go past the number of unpaid covers, and it
        /// moves one CostoCoperto from ResiduoCoperto to Selezione.
        /// </summary>
        private void btnPiu_Click(object sender, RoutedEventArgs e)
        {
            int Quantita = int.Parse(txtNumeroCoperti.Content.ToString());
            if (Quantita < Conto.Coperti.Where(o => !o.Pagato).Count())
            {
                Quantita++;
                ResiduoCoperto -= CostoCoperto;
                txtNumeroCoperti.Content = Quantita.ToString();
                Selezione += CostoCoperto;
            }
        }

        /// <summary>
        /// Removes one cover from the selection without going below zero; this is the reverse of
        /// btnPiu_Click.
        /// </summary>
        private void btnMeno_Click(object sender, RoutedEventArgs e)
        {
            int Quantita = int.Parse(txtNumeroCoperti.Content.ToString());
            if (Quantita > 0)
            {
                Quantita--;
                ResiduoCoperto += CostoCoperto;
                txtNumeroCoperti.Content = Quantita.ToString();
                Selezione -= CostoCoperto;
            }
        }

        /// <summary>
        /// Binds the drinks grid, sorted by drink name, when it loads. Without a bill the window
        /// closes instead.
        /// </summary>
        private void dtgComandeBevande_Loaded(object sender, RoutedEventArgs e)
        {
            if (Conto != null)
            {
                dtgComandeBevande.ItemsSource = Conto.Comande.Where(o => o.ConsegneBevanda.Count > 0).SelectMany(o => o.ConsegneBevanda).OrderBy(a => a.Bevanda.Nome);
            }
            else
            {
                Presentation.Utilities.ControlsUtility.ChiudiFinestra(this, true);
            }
        }

        /// <summary>
        /// Paid drink rows are painted GreenYellow when the grid creates them.
        /// </summary>
        private void dtgComandeBevande_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            if (((DataAccessLayerProxy.Objects.ConsegnaBevanda)e.Row.DataContext).Pagata)
            {
                e.Row.Background = new SolidColorBrush(Colors.GreenYellow);
            }
        }

        private void dtgComandePortate_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            if (((DataAccessLayerProxy.Objects.ConsegnaPortata)e.Row.DataContext).Pagata)
            {
                e.Row.Background = new SolidColorBrush(Colors.GreenYellow);
            }
        }

        /// <summary>
        /// Binds the dishes grid, sorted by dish name, the same way the drinks grid is bound.
        /// </summary>
        private void dtgComandePortate_Loaded(object sender, RoutedEventArgs e)
        {
            if (Conto != null)
            {
                dtgComandePortate.ItemsSource = Conto.Comande.Where(o => o.ConsegnePortata.Count > 0).SelectMany(o => o.ConsegnePortata).OrderBy(a => a.Portata.Nome);
            }
            else
            {
                Presentation.Utilities.ControlsUtility.ChiudiFinestra(this, true);
            }
        }

        /// <summary>
        /// The checkbox marks the selected drink as paid or unpaid and moves its price plus rounded
        /// service into or out of Selezione. Example: 4.50 at 10% service changes the selection by
        /// 4.95.
        /// </summary>
        private void OnSelezionaBevanda(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.ConsegnaBevanda ConsegnaBevanda = (DataAccessLayerProxy.Objects.ConsegnaBevanda)dtgComandeBevande.SelectedItem;
            bool Pagata = ((CheckBox)sender).IsChecked.Value;
            ConsegnaBevanda.Pagata = Pagata;
            if (Pagata)
            {
                Selezione += ConsegnaBevanda.Bevanda.Costo + (ServizioAttivo ? Math.Round((ConsegnaBevanda.Bevanda.Costo * PercentualeServizio) / 100, 2) : 0);
            }
            else
            {
                Selezione -= ConsegnaBevanda.Bevanda.Costo + (ServizioAttivo ? Math.Round((ConsegnaBevanda.Bevanda.Costo * PercentualeServizio) / 100, 2) : 0);
            }
        }

        private void OnSelezionaPortata(object sender, RoutedEventArgs e)
        {
            DataAccessLayerProxy.Objects.ConsegnaPortata ConsegnaPortata = (DataAccessLayerProxy.Objects.ConsegnaPortata)dtgComandePortate.SelectedItem;
            bool Pagata = ((CheckBox)sender).IsChecked.Value;
            ConsegnaPortata.Pagata = Pagata;
            if (Pagata)
            {
                // The service here is rounded per item, the same way as in MostraConto, so ticking
                // items lines up with the computed totals.
                Selezione += ConsegnaPortata.GetCosto(ScalaCostoIngredienti) + (ServizioAttivo ? Math.Round((ConsegnaPortata.GetCosto(ScalaCostoIngredienti) * PercentualeServizio) / 100, 2) : 0);
            }
            else
            {
                Selezione -= ConsegnaPortata.GetCosto(ScalaCostoIngredienti) + (ServizioAttivo ? Math.Round((ConsegnaPortata.GetCosto(ScalaCostoIngredienti) * PercentualeServizio) / 100, 2) : 0);
            }
        }

        /// <summary>
        /// Sends the bill with all receipt settings to the till printer named in StampanteCassa.
        /// </summary>
        private void btnStampaConto_Click(object sender, RoutedEventArgs e)
        {
            Utilities.Prints.PrintConto(this.DimensioneCaratteri, this.VisualizzaNomiTavoli, this.Conto, CopertoAttivo, CostoCoperto, ServizioAttivo, PercentualeServizio, this.NomeAttivita, this.IndirizzoAttivita, this.TelefonoAttivita, this.StampanteCassa, ScalaCostoIngredienti);
        }

        /// <summary>
        /// Toggles the discount. Adding opens WndSconto with the current total and saves the chosen
        /// value; removing saves null. Either way the remainder is recomputed.
        /// </summary>
        private void btnAggiungi_Rimuovi_Sconto_Click(object sender, RoutedEventArgs e)
        {
            if (Sconto is null)
            {
                WndSconto wndSconto = new WndSconto()
                {
                    Totale = this.Totale
                };
                if (wndSconto.ShowDialog() ?? false)
                {
                    Sconto = wndSconto.Sconto;
                    DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.ImpostaSconto(this.Conto.Id, Sconto);
                    // Only the takeaway total label includes the discount. The table label shows
                    // the total and the paid amount without it.
                    if (Conto.Asporto != null)
                    {
                        lblTotale.Content = Presentation.Resources.Strings.WndMostraContoTot + " " + (Sconto != null ? Totale - Sconto : Totale) + Presentation.Resources.Strings.Valuta;
                    }
                }
            }
            else
            {
                if (Conto.Asporto != null)
                {
                    lblTotale.Content = Presentation.Resources.Strings.WndMostraContoTot + " " + Totale + Presentation.Resources.Strings.Valuta;
                }
                Sconto = null;
                DataAccess.GetInstance(Presentation.Resources.Strings.Lingua).ContoManager.ImpostaSconto(this.Conto.Id, Sconto);
            }
            // Uses the same formula as the Selezione setter. Assigning Selezione to itself would
            // have the same effect.
            decimal residuo = (Totale - Pagato) - Sconto.GetValueOrDefault() - Selezione;
            _Residuo = residuo > 0 ? residuo : 0;
            lblRimasto.Content = Presentation.Resources.Strings.WndMostraContoResiduo + " " + _Residuo.ToString() + Presentation.Resources.Strings.Valuta;
        }
    }

    /// <summary>
    /// Shows a dish delivery's cost in the grid. It reads the static flag because a binding
    /// converter has no reference to the window.
    /// </summary>
    public class CostoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((DataAccessLayerProxy.Objects.ConsegnaPortata)value).GetCosto(WndMostraConto.ScalaCostoIngredienti);
        }

        /// <summary>
        /// The binding is one-way, so converting back is not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
