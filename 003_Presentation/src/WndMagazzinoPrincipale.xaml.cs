/*
 * Lists the drinks and courses whose stock is tracked in two grids, and lets the user switch
 * tracking off, load or unload quantities, and see items below their alert threshold highlighted.
 * Each list is fetched once, from local storage first or, if that returns nothing, from the
 * warehouse query for the current user, and is re-sorted on every read. Load and unload handlers
 * record the operation through the matching warehouse manager, adjust the cached item's stock by
 * the same amount and rebind the grid, which reapplies the row highlighting. Closing the window
 * first plays a fade-out animation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

using DataAccessLayer.Managers;
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;

using Presentation;
using Presentation.EditWindows;
using Presentation.Resources;
using Presentation.Utilities;

using Strings = Presentation.Resources.Strings;

namespace Presentation
{
    /// <summary>
    /// Logica di interazione per WndMagazzinoPrincipale.xaml
    /// </summary>
    public partial class WndMagazzinoPrincipale : Window
    {
        #region COLLEZIONI DATI DELLA FINESTRA

        private List<Bevanda> _bevande;
        private List<Portata> _portate;

        /// <summary>
        /// User Id from the constructor, used only as the argument of the warehouse query when the
        /// local list is empty.
        /// </summary>
        private readonly Guid IdUtente;

        private List<Bevanda> Bevande
        {
            get
            {
                // Loaded lazily on first read; an empty local result falls back to the warehouse
                // list for IdUtente.
                if (_bevande == null)
                {
                    _bevande = DataAccess.GetInstance(Strings.Lingua).BevandaManager.GetAllLocal(string.Empty);
                    if (_bevande.Count == 0)
                        _bevande = DataAccess.GetInstance(Strings.Lingua).BevandaManager.GetAllMagazzino(IdUtente);
                }
                // Each read replaces the cache with a new sorted list of the same objects. The
                // second OrderBy sets the main key and, because OrderBy is stable, name order
                // survives within each type: Water and Cola of type Soft come out as Cola, Water,
                // after any items of type Beer.
                _bevande = new List<Bevanda>(_bevande.OrderBy(o => o.Nome).OrderBy(o => o.TipoBevanda.Descrizione));
                return _bevande;
            }
            set
            {
                _bevande = value;
            }
        }

        private List<Portata> Portate
        {
            get
            {
                // Same lazy load and fallback as Bevande, using the course manager.
                if (_portate == null)
                {
                    _portate = DataAccess.GetInstance(Strings.Lingua).PortataManager.GetAllLocal(string.Empty);
                    if (Portate.Count == 0)
                        _portate = DataAccess.GetInstance(Strings.Lingua).PortataManager.GetAllMagazzino(IdUtente);
                }
                _portate = new List<Portata>(_portate.OrderBy(o => o.Nome).OrderBy(o => o.TipoPortata.Descrizione));
                return _portate;
            }
            set
            {
                _portate = value;
            }
        }

        #endregion


        #region COSTRUTTORE

        public WndMagazzinoPrincipale(Guid IdUtente)
        {
            InitializeComponent();
            // Set before BindGriglie, because the first read of the lists may need it for the
            // warehouse fallback.
            this.IdUtente = IdUtente;
            InizializzaStringhe();
            BindGriglie();
        }

        #endregion


        #region METODI PRIVATI


        private void InizializzaStringhe()
        {
            Title = Strings.WndAmministrazioneTbiMagazzino;
            lblGrpBevandeMagazzino.Content = Strings.WndAmministrazioneHeaderBevande;
            lblGrpPortateMagazzino.Content = Strings.WndAmministrazioneHeaderPortate;
            
            // Indexes 0 to 4 expect the grid columns in this order: name, managed flag, stock,
            // load, unload.
            dtgBevandeMagazzino.Columns[0].Header = Strings.DtgNome;
            dtgBevandeMagazzino.Columns[1].Header = Strings.DtgGestisciInMagazzino;
            dtgBevandeMagazzino.Columns[2].Header = Strings.DtgGiacenzaMagazzino;
            dtgBevandeMagazzino.Columns[3].Header = Strings.DtgCarica;
            dtgBevandeMagazzino.Columns[4].Header = Strings.DtgScarica;

            dtgPortateMagazzino.Columns[0].Header = Strings.DtgNome;
            dtgPortateMagazzino.Columns[1].Header = Strings.DtgGestisciInMagazzino;
            dtgPortateMagazzino.Columns[2].Header = Strings.DtgGiacenzaMagazzino;
            dtgPortateMagazzino.Columns[3].Header = Strings.DtgCarica;
            dtgPortateMagazzino.Columns[4].Header = Strings.DtgScarica;
        }

        private void BindGriglie()
        {
            // Bevande...
            BindBevandeMagazzino();

            // Portate...
            BindPortateMagazzino();
        }

        #endregion


        #region METODI PRIVATI PORTATE


        private void BindPortateMagazzino()
        {
            // Clearing ItemsSource first makes the grid regenerate its rows, so LoadingRow
            // recolours them with current stock; only courses with GestisciInMagazzino set are
            // listed.
            dtgPortateMagazzino.ItemsSource = null;
            dtgPortateMagazzino.ItemsSource = Portate.Where(o => o.GestisciInMagazzino);
        }

        private void OnClickPortataMagazzinoMagazzino(object sender, RoutedEventArgs e)
        {
            Portata oPortata = (Portata)dtgPortateMagazzino.SelectedItem;
            // The clicked CheckBox state is applied to the selected course; unchecking it drops
            // the course from the grid at the next rebind.
            oPortata.GestisciInMagazzino = ((CheckBox)sender).IsChecked.Value;
            try
            {
                // The timestamp is set before saving, and the change is written through the data
                // access manager and then to the local store before rebinding.
                oPortata.DataUltimaModifica = DateTime.Now;
                DataAccess.GetInstance(Strings.Lingua).PortataManager.Modify(oPortata);
                PortataManager.Update(oPortata.GetLocal());
                BindPortateMagazzino();
            }
            catch (Exception ex)
            {
                // Any failure while saving or rebinding is shown as a warning instead of
                // propagating.
                MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btnCaricaPortataMagazzino(object sender, RoutedEventArgs e)
        {
            try
            {
                WndQuantita oWndQuantita = new WndQuantita();
                if (oWndQuantita.ShowDialog().Value)
                {
                    Portata oPortata = (Portata)dtgPortateMagazzino.SelectedItem;
                    int nQuantita = oWndQuantita.Quantita;
                    // Passing false records a load; the cached course is then raised by the same
                    // quantity without reloading the list, so stock 10 plus 4 becomes 14.
                    DataAccess.GetInstance(Strings.Lingua).OperazioneMagazzinoPortataManager.EffettuaCaricoScarico(oPortata.Id, false, nQuantita);
                    _portate.Where(o => o.Id == oPortata.Id).Single().GiacenzaMagazzino += nQuantita;
                    BindPortateMagazzino();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btnScaricaPortataMagazzino(object sender, RoutedEventArgs e)
        {
            try
            {
                WndQuantita oWndQuantita = new WndQuantita();
                if (oWndQuantita.ShowDialog().Value)
                {
                    Portata oPortata = (Portata)dtgPortateMagazzino.SelectedItem;
                    int nQuantita = oWndQuantita.Quantita;
                    // Passing true records an unload; stock 10 minus 4 leaves 6 in the cached
                    // course.
                    DataAccess.GetInstance(Strings.Lingua).OperazioneMagazzinoPortataManager.EffettuaCaricoScarico(oPortata.Id, true, nQuantita);
                    _portate.Where(o => o.Id == oPortata.Id).Single().GiacenzaMagazzino -= nQuantita;
                    BindPortateMagazzino();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void dtgPortateMagazzino_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            Portata portata = (Portata)e.Row.DataContext;
            // Strict comparison: stock 3 with threshold 5 is shown bold on a red background, while
            // stock 5 with threshold 5 is not.
            if (portata.GiacenzaMagazzino < portata.SogliaAlertMagazzino)
            {
                e.Row.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 80, 80));
                e.Row.FontWeight = FontWeights.Bold;
            }
        }

        #endregion


        #region METODI PRIVATI BEVANDE


        private void BindBevandeMagazzino()
        {
            // Same clear-then-rebind as for courses, listing only drinks with GestisciInMagazzino
            // set.
            dtgBevandeMagazzino.ItemsSource = null;
            dtgBevandeMagazzino.ItemsSource = Bevande.Where(o => o.GestisciInMagazzino);
        }

        private void OnClickBevandaMagazzinoMagazzino(object sender, RoutedEventArgs e)
        {
            Bevanda oBevanda = (Bevanda)dtgBevandeMagazzino.SelectedItem;
            // Same pattern as the course handler, saved through the data access BevandaManager and
            // the local BevandaManager.
            oBevanda.GestisciInMagazzino = ((CheckBox)sender).IsChecked.Value;
            try
            {
                oBevanda.DataUltimaModifica = DateTime.Now;
                DataAccess.GetInstance(Strings.Lingua).BevandaManager.Modify(oBevanda);
                BevandaManager.Update(oBevanda.GetLocal());
                BindBevandeMagazzino();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btnCaricaBevandaMagazzino(object sender, RoutedEventArgs e)
        {
            try
            {
                WndQuantita oWndQuantita = new WndQuantita();
                if (oWndQuantita.ShowDialog().Value)
                {
                    Bevanda oBevanda = (Bevanda)dtgBevandeMagazzino.SelectedItem;
                    int nQuantita = oWndQuantita.Quantita;
                    DataAccess.GetInstance(Strings.Lingua).OperazioneMagazzinoBevandaManager.EffettuaCaricoScarico(oBevanda.Id, false, nQuantita);
                    // Single throws unless exactly one cached drink has this Id, and that
                    // exception ends in the warning box.
                    _bevande.Where(o => o.Id == oBevanda.Id).Single().GiacenzaMagazzino += nQuantita;
                    BindBevandeMagazzino();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btnScaricaBevandaMagazzino(object sender, RoutedEventArgs e)
        {
            try
            {
                WndQuantita oWndQuantita = new WndQuantita();
                if (oWndQuantita.ShowDialog().Value)
                {
                    Bevanda oBevanda = (Bevanda)dtgBevandeMagazzino.SelectedItem;
                    int nQuantita = oWndQuantita.Quantita;
                    DataAccess.GetInstance(Strings.Lingua).OperazioneMagazzinoBevandaManager.EffettuaCaricoScarico(oBevanda.Id, true, nQuantita);
                    _bevande.Where(o => o.Id == oBevanda.Id).Single().GiacenzaMagazzino -= nQuantita;
                    BindBevandeMagazzino();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void dtgBevandeMagazzino_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            Bevanda bevanda = (Bevanda)e.Row.DataContext;
            // Same strict below-threshold highlight as for courses.
            if (bevanda.GiacenzaMagazzino < bevanda.SogliaAlertMagazzino)
            {
                e.Row.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 80, 80));
                e.Row.FontWeight = FontWeights.Bold;
            }
        }

        #endregion


        #region EVENTI DI INTERFACCIA

        protected override void OnClosing(CancelEventArgs e)
        {
            Storyboard storyboard = FindResource("FadeOut") as Storyboard;
            // The base closing logic runs only when the FadeOut storyboard completes, so the
            // window animates before base OnClosing is reached.
            storyboard.Completed += (s1, e1) => base.OnClosing(e);
            Storyboard.SetTarget(storyboard, this);
            storyboard.Begin();
        }

        #endregion
    }
}
