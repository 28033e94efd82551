/*
 * Shows a user's daily, monthly and yearly statistics in a WPF window, with period pickers,
 * totals, grids of consumed items grouped by type and, for month and year, OxyPlot line charts.
 * The constructor localizes the captions and fills the pickers. Each Aggiorna button disables
 * itself and queues a Bind method on the dispatcher, which queries ContoManager with IdUtente and
 * the picked period, stores the result through a property and calls the matching mostra method.
 * The three nullable statistic fields are shared by the display, save and load paths, and their
 * property setters turn on the save buttons once a value arrives. Save and load wrap the
 * statistics in serializable types and go through SerializeObject and DeSerializeObject, which
 * report failures in a warning box instead of throwing. Deleting statistics rebinds all three
 * periods, and closing runs a FadeOut storyboard before the base closing logic.
 */
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Microsoft.Win32;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Legends;
using OxyPlot.Series;
using Presentation.Resources;
using Presentation.Utilities;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace Presentation
{
    /// <summary>
    /// Logica di interazione per WndStatistiche.xaml
    /// </summary>
    public partial class WndStatistiche : Window
    {
        #region ATTRIBUTI
        /// <summary>
        /// Identificativo dell'utente
        /// </summary>
        private readonly Guid IdUtente;

        /// <summary>
        /// Rappresenta le statistiche giornaliere associate al pub
        /// </summary>
        private StatisticaGiornaliera? _statisticaGiornaliera;

        /// <summary>
        /// Rappresenta le statistiche mensili associate al pub
        /// </summary>
        private Statistica? _statisticaMensile;

        /// <summary>
        /// Rappresenta le statistiche annuali associate al pub
        /// </summary>
        private Statistica? _statisticaAnnuale;
        #endregion

        #region PROPRIETA
        /// <summary>
        /// Ottiene o imposta le statistiche giornaliere
        /// </summary>
        private StatisticaGiornaliera? statisticaGiornaliera
        {
            // Reads the backing field directly. Display, save and load all go through this
            // property, so mostraStatisticaGiornaliera shows whatever the last setter stored,
            // whether it came from the database or from an XML file.
            get => _statisticaGiornaliera;
            set
            {
                _statisticaGiornaliera = value;
                // Only a non-null value turns the save button on. Assigning null leaves the
                // button's state as it was, and nothing in this class turns it off again.
                if (_statisticaGiornaliera != null)
                    btnSalvaStatisticheGiornaliere.IsEnabled = true;
            }
        }

        /// <summary>
        /// Ottiene o imposta le statistiche mensili
        /// </summary>
        private Statistica? statisticaMensile
        {
            get => _statisticaMensile;
            set
            {
                _statisticaMensile = value;
                // Same rule as the daily setter: a non-null monthly result enables the monthly
                // save button, and null does not disable it.
                if (_statisticaMensile != null)
                    btnSalvaStatisticheMensili.IsEnabled = true;
            }
        }

        /// <summary>
        /// Ottiene o imposta le statistiche annuali
        /// </summary>
        private Statistica? statisticaAnnuale
        {
            get => _statisticaAnnuale;
            set
            {
                _statisticaAnnuale = value;
                // Same rule for the annual result and the annual save button.
                if (_statisticaAnnuale != null)
                    btnSalvaStatisticheAnnuali.IsEnabled = true;
            }
        }
        #endregion

        #region COSTRUTTORI
        /// <summary>
        /// Costrutore Standard
        /// </summary>
        public WndStatistiche(Guid IdUtente)
        {
            // Must run first, because the named controls used below and by every later method are
            // created here and are null before it.
            InitializeComponent();

            // Kept for every ContoManager query and for the delete, so all data shown and removed
            // belongs to this one user.
            this.IdUtente = IdUtente;

            InizializzaStringhe();

            // Only fills the pickers. No statistics are fetched until an Aggiorna button, an open
            // button or the delete button is used, so the result fields stay null until then.
            CaricaStatistiche();
        }
        #endregion

        #region METODI
        #region INIZIALIZZATORI
        /// <summary>
        /// Inizializza le stringhe
        /// </summary>
        private void InizializzaStringhe()
        {
            // Captions come from the Strings resources, so they follow the current language.
            // Several labels across the three tabs reuse one string, for example the month and
            // year labels and the grid group headers.
            Title = Strings.WndAmministrazioneTbiStatistiche;
            lblBtnEliminaStatistiche.Content = Strings.WndStatisticheBtnEliminaStatistiche;
            lblTbiStatisticheGiornaliere.Content = Strings.WndAmministrazioneTbiStatisticheGiornaliere;
            lblTbiStatisticheMensili.Content = Strings.WndAmministrazioneTbiStatisticheMensili;
            lblTbiStatisticheAnnuali.Content = Strings.WndAmministrazioneTbiStatisticheAnnuali;
            lblGiornoStatisticheGiornaliere.Content = Strings.WndAmministrazione_Statistiche_LblGiorno;
            lblMeseStatisticheGiornaliere.Content = Strings.WndAmministrazione_Statistiche_LblMese;
            lblAnnoStatisticheGiornaliere.Content = Strings.WndAmministrazione_Statistiche_LblAnno;
            lblGrpStatisticheGiornaliereIncassi.Content = Strings.WndAmministrazione_Statistiche_lblGrbIncassi;
            lblLblIncassiAsporto.Content = Strings.WndAmministrazione_Statistiche_LblIncassiAsporto;
            lblLblIncassiBanco.Content = Strings.WndAmministrazione_Statistiche_LblIncassiBanco;
            lblLblIncassiTavoli.Content = Strings.WndAmministrazione_Statistiche_LblIncassiTavoli;
            lblLblIncassiTotali.Content = Strings.WndAmministrazione_Statistiche_LblIncassiTotali;
            lblLblSconti.Content = Strings.WndAmministrazione_Statistiche_LblSconti;
            lblLblNumeroConti.Content = Strings.WndAmministrazione_Statistiche_LblNumeroConti;
            lblLblNumeroComande.Content = Strings.WndAmministrazione_Statistiche_LblNumeroComande;
            lblLblNumeroCoperti.Content = Strings.WndAmministrazione_Statistiche_LblNumeroCoperti;
            lblGrpPortateConsumate.Content = Strings.WndAmministrazione_Statistiche_LblGrpPortateConsumate;
            lblGrpBevandeConsumate.Content = Strings.WndAmministrazione_Statistiche_LblGrpBevandeConsumate;
            lblGrpPortateConsumateMensili.Content = Strings.WndAmministrazione_Statistiche_LblGrpPortateConsumate;
            lblGrpBevandeConsumateMensili.Content = Strings.WndAmministrazione_Statistiche_LblGrpBevandeConsumate;
            lblGrpPortateConsumateAnnuali.Content = Strings.WndAmministrazione_Statistiche_LblGrpPortateConsumate;
            lblGrpBevandeConsumateAnnuali.Content = Strings.WndAmministrazione_Statistiche_LblGrpBevandeConsumate;
            lblMeseStatisticheMensili.Content = Strings.WndAmministrazione_Statistiche_LblMese;
            lblAnnoStatisticheMensili.Content = Strings.WndAmministrazione_Statistiche_LblAnno;
            lblAnnoStatisticheAnnuali.Content = Strings.WndAmministrazione_Statistiche_LblAnno;
            // The three refresh buttons share the Aggiorna text, and each tab's save and open
            // buttons reuse the generic BtnSalva and BtnApri strings.
            lblBtnAggiornaGiornaliere.Content = Strings.Aggiorna;
            lblBtnAggiornaMensili.Content = Strings.Aggiorna;
            lblBtnAggiornaAnnuali.Content = Strings.Aggiorna;
            lblBtnSalvaStatisticheGiornaliere.Content = Strings.BtnSalva;
            lblBtnCaricaStatisticheGiornaliere.Content = Strings.BtnApri;
            lblBtnSalvaStatisticheMensili.Content = Strings.BtnSalva;
            lblBtnCaricaStatisticheMensili.Content = Strings.BtnApri;
            lblBtnSalvaStatisticheAnnuali.Content = Strings.BtnSalva;
            lblBtnCaricaStatisticheAnnuali.Content = Strings.BtnApri;
        }
        #endregion

        #region STATISTICHE GIORNALIERE

        #region COMBOBOX
        /// <summary>
        /// Carica le statistiche
        /// </summary>
        private void CaricaStatistiche()
        {
            // Year and month of the daily tab are set before the day list, because
            // CaricaComboGiornoStatisticheGiornaliere sizes the day list from those two
            // selections. It falls back to the current month only when either selection is still
            // null.
            CaricaComboAnnoStatisticheGiornaliere();

            CaricaComboMeseStatisticheGiornaliere();

            // If the year and month SelectionChanged handlers run while those pickers are filled,
            // they set the day to 1. This call comes after them and selects today's day.
            CaricaComboGiornoStatisticheGiornaliere(DateTime.Now.Day);

            // The monthly and yearly tabs have their own pickers, each defaulting to the current
            // period. They do not follow the daily tab's choice.
            CaricaComboMeseStatisticheMensili();

            CaricaComboAnnoStatisticheMensili();

            CaricaComboAnnoStatisticheAnnuali();
        }

        /// <summary>
        /// Carica il combobox relativo all'anno
        /// </summary>
        private void CaricaComboAnnoStatisticheGiornaliere()
        {
            // The later (int) casts of SelectedItem need this list to hold boxed ints. Selecting
            // DateTime.Now.Year matches an item only if the list contains the current year.
            cmbAnnoStatisticheGiornaliere.ItemsSource = TimeUtility.GetAnni();
            cmbAnnoStatisticheGiornaliere.SelectedValue = DateTime.Now.Year;
        }

        /// <summary>
        /// Carica il combobox relativo a mese
        /// </summary>
        private void CaricaComboMeseStatisticheGiornaliere()
        {
            // Same pattern for months: the current month number is selected, which needs int items
            // both for the match and for the later casts.
            cmbMeseStatisticheGiornaliere.ItemsSource = TimeUtility.GetMesi();
            cmbMeseStatisticheGiornaliere.SelectedValue = DateTime.Now.Month;
        }

        /// <summary>
        /// Carica il combobox relativo al giorno
        /// </summary>
        /// <param name="giorno">Giorno selezionato</param>
        private void CaricaComboGiornoStatisticheGiornaliere(int giorno)
        {
            List<int> giorni = new();
            int NumeroGiorni;
            // Both selections are needed to size the list, and SelectedValue is unboxed straight
            // to int. While either picker is still empty, for example if the year handler fires
            // before the month picker is filled, the current year and month are used instead.
            if ((cmbAnnoStatisticheGiornaliere.SelectedValue != null) && (cmbMeseStatisticheGiornaliere.SelectedValue != null))
                NumeroGiorni = TimeUtility.GetGiorniMese((int)cmbAnnoStatisticheGiornaliere.SelectedValue, (int)cmbMeseStatisticheGiornaliere.SelectedValue);
            else
                NumeroGiorni = TimeUtility.GetGiorniMese(DateTime.Now.Year, DateTime.Now.Month);
            // Builds one entry per day from 1 to NumeroGiorni inclusive. A count of 30 gives the
            // list 1, 2, …, 30.
            for (int i = 1; i <= NumeroGiorni; i++)
                giorni.Add(i);
            // A new ItemsSource replaces the whole day list, so the previous selection is not
            // carried over. The caller's giorno is applied below.
            cmbGiornoStatisticheGiornaliere.ItemsSource = giorni;
            // Clearing first makes the combo pass through no selection before the requested day is
            // set. If giorno is larger than the new list's count, no item matches and no day ends
            // up selected.
            cmbGiornoStatisticheGiornaliere.SelectedValue = null;
            cmbGiornoStatisticheGiornaliere.SelectedValue = giorno;
        }

        /// <summary>
        /// Cambia l'anno relativo
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void cmbAnnoStatisticheGiornaliere_SelectionChanged(object sender, SelectionChangedEventArgs e)
            => CaricaComboGiornoStatisticheGiornaliere(1);

        /// <summary>
        /// Cambia il mese relativo
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void cmbMeseStatisticheGiornaliere_SelectionChanged(object sender, SelectionChangedEventArgs e)
            => CaricaComboGiornoStatisticheGiornaliere(1);
        #endregion

        #region SINCRONIZZAZIONE STATISTICHE GIORNALIERE
        /// <summary>
        /// Carica in maniera async le statistiche della giornata
        /// </summary>
        private async void BindStatisticheGiornaliere()
        {
            // Task.Run only queues the real work. Its lambda posts a callback to the window's
            // Dispatcher at ApplicationIdle priority and returns at once. The query, the display
            // and the re-enabling therefore all run later on the UI thread, where touching the
            // controls is allowed, and the await finishes before the data arrives.
            await Task.Run(() =>
            {
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
                {
                    // The pickers are read when the callback runs, not when the button was
                    // pressed, so a selection changed in between is the one queried. Each
                    // SelectedItem is unboxed to int.
                    int Anno = (int)cmbAnnoStatisticheGiornaliere.SelectedItem;
                    int Mese = (int)cmbMeseStatisticheGiornaliere.SelectedItem;
                    int Giorno = (int)cmbGiornoStatisticheGiornaliere.SelectedItem;
                    // Assigning through the property, not the field, is what enables the daily
                    // save button when a result comes back.
                    statisticaGiornaliera = DataAccess.GetInstance(Strings.Lingua).ContoManager.GetStatisticheGiornaliere(IdUtente, Anno, Mese, Giorno);
                    // Runs after the assignment because it reads the property just set.
                    mostraStatisticaGiornaliera();
                    // Re-enables the button that btnAggiornaGiornaliere_Click disabled, but only
                    // after the new figures are on screen. That button therefore cannot queue a
                    // second daily refresh while this one is pending.
                    btnAggiornaGiornaliere.IsEnabled = true;
                });
            });
        }

        /// <summary>
        /// Mostra le statistiche giornaliere
        /// </summary>
        private void mostraStatisticaGiornaliera()
        {
            // Counts are shown as raw values. Money figures are shown as ToString() plus
            // Strings.ValutaConSpazio.
            lblNumeroComande.Content = statisticaGiornaliera.NumeroComande;
            lblNumeroConti.Content = statisticaGiornaliera.NumeroConti;
            lblNumeroCoperti.Content = statisticaGiornaliera.NumeroCoperti;
            lblIncassiAsporto.Content = statisticaGiornaliera.IncassiAsporto.ToString() + Strings.ValutaConSpazio;
            lblIncassiBanco.Content = statisticaGiornaliera.IncassiBanco.ToString() + Strings.ValutaConSpazio;
            lblIncassiTavoli.Content = statisticaGiornaliera.IncassiTavoli.ToString() + Strings.ValutaConSpazio;
            // The total is computed here rather than read from the statistic, as asporto + banco +
            // tavoli. For example, 10 + 5 + 20 gives 35 followed by the currency suffix.
            lblIncassiTotali.Content = (statisticaGiornaliera.IncassiAsporto + statisticaGiornaliera.IncassiBanco + statisticaGiornaliera.IncassiTavoli).ToString() + Strings.ValutaConSpazio;
            lblSconti.Content = statisticaGiornaliera.Sconti.ToString() + Strings.ValutaConSpazio;

            // Turns the Guid-to-count map into display rows. Each Guid is resolved through
            // PortataManager.GetLocal, and ids with no local course are skipped, so their counts
            // do not appear in the grid.
            List<OggettoConsumabile> PortateConsumate = new();

            foreach (KeyValuePair<Guid, int> item in statisticaGiornaliera.PortateConsumate)
            {
                Portata? Portata = DataAccess.GetInstance(Strings.Lingua).PortataManager.GetLocal(item.Key);
                if (Portata != null)
                    PortateConsumate.Add(new(Portata.TipoPortata.Descrizione, Portata.Nome, item.Value));
            }

            // Rows are sorted by Numero descending before being wrapped, so within each Tipo group
            // the most consumed item comes first. For example, counts 3, 9, 5 show as 9, 5, 3.
            // ToList takes a snapshot, so the view does not rerun the ordering.
            ListCollectionView lcvPortate = new(PortateConsumate.OrderByDescending(o => o.Numero).ToList());
            // Grouping by the Tipo property of OggettoConsumabile gives the grid one group header
            // per type.
            lcvPortate.GroupDescriptions.Add(new PropertyGroupDescription("Tipo"));
            dtgPortateConsumate.ItemsSource = lcvPortate;

            // Drinks go through the same resolve, skip, sort and group steps via BevandaManager
            // and end up in the drinks grid.
            List<OggettoConsumabile> BevandeConsumate = new();

            foreach (KeyValuePair<Guid, int> item in statisticaGiornaliera.BevandeConsumate)
            {
                Bevanda? Bevanda = DataAccess.GetInstance(Strings.Lingua).BevandaManager.GetLocal(item.Key);
                if (Bevanda != null)
                    BevandeConsumate.Add(new(Bevanda.TipoBevanda.Descrizione, Bevanda.Nome, item.Value));
            }

            ListCollectionView lcvBevande = new(BevandeConsumate.OrderByDescending(o => o.Numero).ToList());
            lcvBevande.GroupDescriptions.Add(new PropertyGroupDescription("Tipo"));
            dtgBevandeConsumate.ItemsSource = lcvBevande;
        }
        #endregion

        #region BOTTONI
        /// <summary>
        /// Salva le statistiche giornaliere in XML
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void BtnSalvaStatisticheGiornaliere_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is saved until a daily statistic exists, which is also when the property
            // setter enables this button.
            if (statisticaGiornaliera != null)
            {
                // The file name comes from the pickers' current selection, not from the statistic
                // itself. After a file is loaded, the suggested name can therefore describe a
                // different day than the data.
                int Anno = (int)cmbAnnoStatisticheGiornaliere.SelectedItem;
                int Mese = (int)cmbMeseStatisticheGiornaliere.SelectedItem;
                int Giorno = (int)cmbGiornoStatisticheGiornaliere.SelectedItem;

                // Suggests the desktop and an .xml name made of day, month and year joined by
                // underscores, with no zero padding. The user can change both.
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    Filter = "Xml|*.xml",
                    FileName = Giorno.ToString() + "_" + Mese.ToString() + "_" + Anno.ToString() + ".xml"
                };

                // ShowDialog returns a nullable bool, and only an explicit true, meaning the user
                // confirmed a path, leads to writing.
                bool? dialogResult = saveFileDialog.ShowDialog();
                // The statistic is wrapped in StatisticaGiornalieraSerializzabile before
                // serializing. Any write error is shown as a warning by SerializeObject and is not
                // rethrown.
                if (dialogResult.HasValue && dialogResult.Value)
                    SerializeObject(new StatisticaGiornalieraSerializzabile(statisticaGiornaliera), saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Carica le statistiche giornaliere da XML
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void BtnCaricaStatisticheGiornaliere_Click(object sender, RoutedEventArgs e)
        {
            // CheckFileExists makes the dialog refuse names of files that do not exist, so only
            // existing paths reach DeSerializeObject.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Xml|*.xml",
                CheckFileExists = true
            };

            bool? dialogResult = openFileDialog.ShowDialog();
            // The conditions short-circuit: deserialization runs only after the user confirmed a
            // file, and the pattern match binds letta only for a non-null result of the expected
            // type.
            if (dialogResult.HasValue && dialogResult.Value && DeSerializeObject<StatisticaGiornalieraSerializzabile>(openFileDialog.FileName) is StatisticaGiornalieraSerializzabile letta)
            {
                // The file must contain a StatisticaGiornalieraSerializzabile. DeSerializeObject
                // warns and returns default on any failure, and then nothing is loaded.
                statisticaGiornaliera = letta.GetStatistica();
                // Displays the loaded figures without touching the pickers, so the day, month and
                // year combos keep their previous values.
                mostraStatisticaGiornaliera();
            }
        }

        /// <summary>
        /// Aggiorna le statistiche giornaliere
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void btnAggiornaGiornaliere_Click(object sender, RoutedEventArgs e)
        {
            // Disabled before queuing. BindStatisticheGiornaliere turns it back on from its
            // dispatched callback once the results are displayed.
            btnAggiornaGiornaliere.IsEnabled = false;
            BindStatisticheGiornaliere();
        }
        #endregion

        #endregion

        #region STATISTICHE MENSILI

        #region GRAFICI
        /// <summary>
        /// Inizializza il grafico relativo agli incassi mensili
        /// </summary>
        /// <param name="puntiIncassi">Punti degli incassi mensili</param>
        private void BindPltStatisticheIncassiMensili(List<DataPoint> puntiIncassi, List<DataPoint> puntiTavoli, List<DataPoint> puntiAsporto, List<DataPoint> puntiBanco)
        {
            // Builds a fresh PlotModel on each call and assigns it to the chart, replacing the
            // previous model. The incassi, tavoli, asporto and banco series each get a fixed
            // colour and a legend entry at the top left.
            var modelloIncassiMensili = new PlotModel { Title = Strings.WndAmministrazione_Statistiche_PltStatisticheIncassi_Title };
            modelloIncassiMensili.Series.Clear();
            modelloIncassiMensili.Legends.Add(new Legend { LegendPosition = LegendPosition.TopLeft });
            var line = new LineSeries { ItemsSource = puntiIncassi, Title = Strings.WndAmministrazione_Statistiche_LnsIncassi, Color = OxyPlot.OxyColor.FromRgb(255, 0, 0) };
            modelloIncassiMensili.Series.Add(line);

            var lineTavoli = new LineSeries { ItemsSource = puntiTavoli, Title = Strings.WndAmministrazione_Statistiche_LnsTavoli, Color = OxyPlot.OxyColor.FromRgb(0, 255, 0) };
            modelloIncassiMensili.Series.Add(lineTavoli);

            var lineAsporto = new LineSeries { ItemsSource = puntiAsporto, Title = Strings.WndAmministrazione_Statistiche_LnsAsporto, Color = OxyPlot.OxyColor.FromRgb(0, 0, 255) };
            modelloIncassiMensili.Series.Add(lineAsporto);

            var lineBanco = new LineSeries { ItemsSource = puntiBanco, Title = Strings.WndAmministrazione_Statistiche_LnsBanco, Color = OxyPlot.OxyColor.FromRgb(255, 165, 0) };
            modelloIncassiMensili.Series.Add(lineBanco);

            // Both axes have zoom disabled. The day axis runs from 1 to the number of asporto
            // points, which treats all four lists as having one point per day; 31 points give an
            // axis from 1 to 31. The left axis starts at 0 and has no fixed maximum.
            modelloIncassiMensili.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Minimum = 1, MinimumMinorStep = 1, Maximum = puntiAsporto.Count, Title = Strings.WndAmministrazione_Statistiche_LnrGiorni, IsZoomEnabled = false });
            modelloIncassiMensili.Axes.Add(new LinearAxis { Position = AxisPosition.Left, Minimum = 0, IsZoomEnabled = false, Title = Strings.WndAmministrazione_Statistiche_LnrYIncassi });
            pltStatisticheIncassiMensili.Model = modelloIncassiMensili;
        }

        /// <summary>
        /// Inizializza il grafico relativo ai coperti mensili
        /// </summary>
        /// <param name="punti">Punti dei coperti mensili</param>
        private void BindPltStatisticheCopertiMensili(List<DataPoint> punti)
        {
            // The chart is built only while both monthly pickers have a selection. Otherwise the
            // previous coperti chart is left as it is.
            if ((cmbAnnoStatisticheMensili.SelectedItem != null) && (cmbMeseStatisticheMensili.SelectedItem != null))
            {
                var modelloCopertiMensili = new PlotModel { Title = Strings.WndAmministrazione_Statistiche_PltStatisticheCoperti_Title };
                modelloCopertiMensili.Series.Clear();
                modelloCopertiMensili.Legends.Add(new Legend { LegendPosition = LegendPosition.TopLeft });
                // YAxisKey "y2" ties this series to the axis with Key "y2" below, so the series
                // and the axis must keep matching keys.
                var lineCoperti = new LineSeries { ItemsSource = punti, Title = Strings.WndAmministrazione_Statistiche_LnrYCoperti, YAxisKey = "y2" };
                modelloCopertiMensili.Series.Add(lineCoperti);
                lineCoperti.Color = OxyPlot.OxyColor.FromRgb(0, 0, 0);
                modelloCopertiMensili.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Minimum = 1, MinimumMinorStep = 1, Maximum = punti.Count, Title = Strings.WndAmministrazione_Statistiche_LnrGiorni, IsZoomEnabled = false });
                // The y range runs from 0 to the highest point plus one. For example, a peak of 40
                // gives a maximum of 41, which leaves headroom above the line. punti must hold at
                // least one point, since Max throws on an empty list.
                modelloCopertiMensili.Axes.Add(new LinearAxis { Key = "y2", Position = AxisPosition.Left, Minimum = 0, MinimumMinorStep = 1, IsZoomEnabled = false, Maximum = punti.Max(o => o.Y) + 1, Title = Strings.WndAmministrazione_Statistiche_LnrYCoperti });
                pltStatisticheCopertiMensili.Model = modelloCopertiMensili;
            }

        }
        #endregion

        #region COMBOBOX
        /// <summary>
        /// Carica il combobox relativo all'anno
        /// </summary>
        private void CaricaComboAnnoStatisticheMensili()
        {
            // The monthly tab's own year picker, filled like the daily one and defaulting to the
            // current year.
            cmbAnnoStatisticheMensili.ItemsSource = TimeUtility.GetAnni();
            cmbAnnoStatisticheMensili.SelectedValue = DateTime.Now.Year;
        }

        /// <summary>
        /// Carica il combobox relativo a mese
        /// </summary>
        private void CaricaComboMeseStatisticheMensili()
        {
            // The monthly tab's own month picker, defaulting to the current month.
            cmbMeseStatisticheMensili.ItemsSource = TimeUtility.GetMesi();
            cmbMeseStatisticheMensili.SelectedValue = DateTime.Now.Month;
        }
        #endregion

        #region SINCRONIZZAZIONE STATISTICHE MENSILI
        /// <summary>
        /// Carica in maniera async le statistiche del mese
        /// </summary>
        private async void BindStatisticheMensili()
        {
            // Same dispatch pattern as BindStatisticheGiornaliere: the Task.Run body only posts a
            // callback at ApplicationIdle, and the real work runs later on the UI thread.
            await Task.Run(() =>
            {
                int Anno = 0;
                int Mese = 0;

                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
                {
                    // The selections are unboxed when the callback runs, so both pickers must hold
                    // int items.
                    Anno = (int)cmbAnnoStatisticheMensili.SelectedItem;
                    Mese = (int)cmbMeseStatisticheMensili.SelectedItem;
                    // Assigning through the property enables the monthly save button.
                    statisticaMensile = DataAccess.GetInstance(Strings.Lingua).ContoManager.GetStatisticheMensili(IdUtente, Anno, Mese);
                    mostraStatisticaMensile();
                    // Re-enabled only after the display, pairing with btnAggiornaMensili_Click.
                    btnAggiornaMensili.IsEnabled = true;
                });
            });
        }

        /// <summary>
        /// Mostra le statistiche mensili
        /// </summary>
        private void mostraStatisticaMensile()
        {
            // Charts are rebuilt first from the point lists carried by the statistic.
            // PuntiIncassiMensili feeds the total line, and the coperti chart is drawn only if
            // both monthly pickers have a selection.
            BindPltStatisticheIncassiMensili(statisticaMensile.PuntiIncassiMensili, statisticaMensile.PuntiTavoli, statisticaMensile.PuntiAsporto, statisticaMensile.PuntiBanco);
            BindPltStatisticheCopertiMensili(statisticaMensile.PuntiStatisticheCoperti);

            // Counts are appended directly after the localized prefix strings, with no separator
            // added here.
            lblComandeEffettuateMensili.Content = Strings.ComandeEffettuate + statisticaMensile.NumeroComande;
            lblContiSaldatiMensili.Content = Strings.ContiSaldati + statisticaMensile.NumeroContiSaldati;
            lblCopertiEffettuatiMensili.Content = Strings.CopertiEffettuati + statisticaMensile.NumeroCoperti;
            // One label lists tavoli, asporto, banco and total takings, each followed by
            // Strings.Valuta and separated by two spaces. Unlike the daily view, the total comes
            // from the statistic's Incassi rather than being summed here.
            lblIncassiMensili.Content = $"{Strings.WndAmministrazione_Statistiche_LblIncassiTavoli} {statisticaMensile.IncassiTavoli}{Strings.Valuta}  {Strings.WndAmministrazione_Statistiche_LblIncassiAsporto} {statisticaMensile.IncassiAsporto}{Strings.Valuta}  {Strings.WndAmministrazione_Statistiche_LblIncassiBanco} {statisticaMensile.IncassiBanco}{Strings.Valuta}  {Strings.WndAmministrazione_Statistiche_LblIncassiTotali} {statisticaMensile.Incassi}{Strings.Valuta}";
            lblScontiMensili.Content = Strings.WndAmministrazione_Statistiche_LblSconti + " " + statisticaMensile.Sconti + Strings.Valuta;

            // Course and drink grids are built with the same rules as the daily view: unknown ids
            // are dropped, rows are sorted by count descending and grouped by Tipo.
            List<OggettoConsumabile> PortateConsumate = new();

            foreach (KeyValuePair<Guid, int> item in statisticaMensile.PortateConsumate)
            {
                Portata? Portata = DataAccess.GetInstance(Strings.Lingua).PortataManager.GetLocal(item.Key);
                if (Portata != null)
                    PortateConsumate.Add(new(Portata.TipoPortata.Descrizione, Portata.Nome, item.Value));
            }

            ListCollectionView lcvPortate = new(PortateConsumate.OrderByDescending(o => o.Numero).ToList());
            lcvPortate.GroupDescriptions.Add(new PropertyGroupDescription("Tipo"));
            dtgPortateConsumateMensili.ItemsSource = lcvPortate;

            List<OggettoConsumabile> BevandeConsumate = new();

            foreach (KeyValuePair<Guid, int> item in statisticaMensile.BevandeConsumate)
            {
                Bevanda? Bevanda = DataAccess.GetInstance(Strings.Lingua).BevandaManager.GetLocal(item.Key);
                if (Bevanda != null)
                    BevandeConsumate.Add(new(Bevanda.TipoBevanda.Descrizione, Bevanda.Nome, item.Value));
            }

            ListCollectionView lcvBevande = new(BevandeConsumate.OrderByDescending(o => o.Numero).ToList());
            lcvBevande.GroupDescriptions.Add(new PropertyGroupDescription("Tipo"));
            dtgBevandeConsumateMensili.ItemsSource = lcvBevande;
        }
        #endregion

        #region BOTTONI
        /// <summary>
        /// Salva le statistiche mensili in XML
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void BtnSalvaStatisticheMensili_Click(object sender, RoutedEventArgs e)
        {
            // Saving needs a monthly result. The suggested name joins the picked month and year
            // with an underscore, with no zero padding.
            if (statisticaMensile != null)
            {
                int Anno = (int)cmbAnnoStatisticheMensili.SelectedItem;
                int Mese = (int)cmbMeseStatisticheMensili.SelectedItem;
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    Filter = "Xml|*.xml",
                    FileName = Mese.ToString() + "_" + Anno.ToString() + ".xml",
                };

                bool? dialogResult = saveFileDialog.ShowDialog();
                // Monthly and yearly results both use StatisticaSerializzabile as their file
                // format.
                if (dialogResult.HasValue && dialogResult.Value)
                    SerializeObject(new StatisticaSerializzabile(statisticaMensile), saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Carica le statistiche mensili da XML
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void BtnCaricaStatisticheMensili_Click(object sender, RoutedEventArgs e)
        {
            // Same open dialog as the daily tab, limited to existing .xml files.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Xml|*.xml",
                CheckFileExists = true
            };

            bool? dialogResult = openFileDialog.ShowDialog();
            // The file is read as StatisticaSerializzabile, the format shared by the monthly and
            // yearly tabs, so a file saved from the annual tab also deserializes here.
            if (dialogResult.HasValue && dialogResult.Value && DeSerializeObject<StatisticaSerializzabile>(openFileDialog.FileName) is StatisticaSerializzabile letta)
            {
                // On any read failure DeSerializeObject warns and returns default, and then
                // nothing is loaded.
                statisticaMensile = letta.GetStatistica();
                // Shows the loaded data while the monthly pickers keep their own values, so the
                // coperti chart appears only if both pickers have a selection.
                mostraStatisticaMensile();
            }
        }

        /// <summary>
        /// Aggiorna le statistiche mensili
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void btnAggiornaMensili_Click(object sender, RoutedEventArgs e)
        {
            // Disabled until the queued callback of BindStatisticheMensili re-enables it.
            btnAggiornaMensili.IsEnabled = false;
            BindStatisticheMensili();
        }
        #endregion

        #endregion

        #region STATISTICHE ANNUALI

        #region GRAFICI
        /// <summary>
        /// Inizializza il grafico relativo agli incassi annuali
        /// </summary>
        /// <param name="puntiIncassi">Punti degli incassi annuali</param>
        private void BindPltStatisticheIncassiAnnuali(List<DataPoint> puntiIncassi, List<DataPoint> puntiTavoli, List<DataPoint> puntiAsporto, List<DataPoint> puntiBanco)
        {
            // Mirrors the monthly takings chart, except that the x axis is titled with the months
            // string. The new model replaces the previous one.
            var modelloIncassiAnnuali = new PlotModel { Title = Strings.WndAmministrazione_Statistiche_PltStatisticheIncassi_Title };
            modelloIncassiAnnuali.Series.Clear();
            modelloIncassiAnnuali.Legends.Add(new Legend { LegendPosition = LegendPosition.TopLeft });
            var line = new LineSeries { ItemsSource = puntiIncassi, Title = Strings.WndAmministrazione_Statistiche_LnsIncassi, Color = OxyPlot.OxyColor.FromRgb(255, 0, 0) };
            modelloIncassiAnnuali.Series.Add(line);

            var lineTavoli = new LineSeries { ItemsSource = puntiTavoli, Title = Strings.WndAmministrazione_Statistiche_LnsTavoli, Color = OxyPlot.OxyColor.FromRgb(0, 255, 0) };
            modelloIncassiAnnuali.Series.Add(lineTavoli);

            var lineAsporto = new LineSeries { ItemsSource = puntiAsporto, Title = Strings.WndAmministrazione_Statistiche_LnsAsporto, Color = OxyPlot.OxyColor.FromRgb(0, 0, 255) };
            modelloIncassiAnnuali.Series.Add(lineAsporto);

            var lineBanco = new LineSeries { ItemsSource = puntiBanco, Title = Strings.WndAmministrazione_Statistiche_LnsBanco, Color = OxyPlot.OxyColor.FromRgb(255, 165, 0) };
            modelloIncassiAnnuali.Series.Add(lineBanco);

            // The x axis spans 1 to the asporto point count, so 12 points give 1 to 12. The other
            // three lists are plotted against the same axis.
            modelloIncassiAnnuali.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Minimum = 1, MinimumMinorStep = 1, Maximum = puntiAsporto.Count, Title = Strings.WndAmministrazione_Statistiche_LnrMesi, IsZoomEnabled = false });
            modelloIncassiAnnuali.Axes.Add(new LinearAxis { Position = AxisPosition.Left, Minimum = 0, IsZoomEnabled = false, Title = Strings.WndAmministrazione_Statistiche_LnrYIncassi });
            pltStatisticheIncassiAnnuali.Model = modelloIncassiAnnuali;
        }

        /// <summary>
        /// Inizializza il grafico relativo ai coperti annuali
        /// </summary>
        /// <param name="punti">Punti dei coperti annuali</param>
        private void BindPltStatisticheCopertiAnnuali(List<DataPoint> punti)
        {
            // Built only while a year is selected. Otherwise the previous annual coperti chart
            // stays.
            if (cmbAnnoStatisticheAnnuali.SelectedItem != null)
            {
                var modelloCopertiAnnuali = new PlotModel { Title = Strings.WndAmministrazione_Statistiche_PltStatisticheCoperti_Title };
                modelloCopertiAnnuali.Series.Clear();
                modelloCopertiAnnuali.Legends.Add(new Legend { LegendPosition = LegendPosition.TopLeft });
                var lineCoperti = new LineSeries { ItemsSource = punti, Title = Strings.WndAmministrazione_Statistiche_LnrYCoperti, YAxisKey = "y2" };
                modelloCopertiAnnuali.Series.Add(lineCoperti);
                lineCoperti.Color = OxyPlot.OxyColor.FromRgb(0, 0, 0);
                modelloCopertiAnnuali.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Minimum = 1, MinimumMinorStep = 1, Maximum = punti.Count, Title = Strings.WndAmministrazione_Statistiche_LnrMesi, IsZoomEnabled = false });
                // As in the monthly chart, the y maximum is the largest point plus one, and punti
                // must not be empty for Max.
                modelloCopertiAnnuali.Axes.Add(new LinearAxis { Key = "y2", Position = AxisPosition.Left, Minimum = 0, MinimumMinorStep = 1, IsZoomEnabled = false, Maximum = punti.Max(o => o.Y) + 1, Title = Strings.WndAmministrazione_Statistiche_LnrYCoperti });
                pltStatisticheCopertiAnnuali.Model = modelloCopertiAnnuali;
            }

        }
        #endregion

        #region SINCRONIZZAZIONE STATISTICHE ANNUALI
        /// <summary>
        /// Carica in maniera async le statistiche annuali
        /// </summary>
        private async void BindStatisticheAnnuali()
        {
            // Same dispatch pattern as the other two periods, with the year read when the queued
            // callback runs on the UI thread.
            await Task.Run(() =>
            {
                int Anno = 0;

                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
                {
                    Anno = (int)cmbAnnoStatisticheAnnuali.SelectedItem;
                    // Goes through the property, so a result enables the annual save button.
                    statisticaAnnuale = DataAccess.GetInstance(Strings.Lingua).ContoManager.GetStatisticheAnnuali(IdUtente, Anno);

                    mostraStatisticaAnnuale();

                    // Re-enables the refresh button that btnAggiornaAnnuali_Click disabled.
                    btnAggiornaAnnuali.IsEnabled = true;
                });
            });
        }

        /// <summary>
        /// Mostra le statistiche annuali
        /// </summary>
        private void mostraStatisticaAnnuale()
        {
            // Same layout as the monthly display, fed from statisticaAnnuale. The total line of
            // the takings chart is fed from PuntiIncassiMensili, as in the monthly view.
            BindPltStatisticheIncassiAnnuali(statisticaAnnuale.PuntiIncassiMensili, statisticaAnnuale.PuntiTavoli, statisticaAnnuale.PuntiAsporto, statisticaAnnuale.PuntiBanco);
            BindPltStatisticheCopertiAnnuali(statisticaAnnuale.PuntiStatisticheCoperti);

            lblComandeEffettuateAnnuali.Content = Strings.ComandeEffettuate + statisticaAnnuale.NumeroComande;
            lblContiSaldatiAnnuali.Content = Strings.ContiSaldati + statisticaAnnuale.NumeroContiSaldati;
            lblCopertiEffettuatiAnnuali.Content = Strings.CopertiEffettuati + statisticaAnnuale.NumeroCoperti;
            // Total takings again come from the statistic's Incassi, with each amount followed by
            // Strings.Valuta.
            lblIncassiAnnuali.Content = $"{Strings.WndAmministrazione_Statistiche_LblIncassiTavoli} {statisticaAnnuale.IncassiTavoli}{Strings.Valuta}  {Strings.WndAmministrazione_Statistiche_LblIncassiAsporto} {statisticaAnnuale.IncassiAsporto}{Strings.Valuta}  {Strings.WndAmministrazione_Statistiche_LblIncassiBanco} {statisticaAnnuale.IncassiBanco}{Strings.Valuta}  {Strings.WndAmministrazione_Statistiche_LblIncassiTotali} {statisticaAnnuale.Incassi}{Strings.Valuta}";
            lblScontiAnnuali.Content = Strings.WndAmministrazione_Statistiche_LblSconti + " " + statisticaAnnuale.Sconti + Strings.Valuta;

            // Resolved, sorted and grouped with the same rules as the other two views. Ids missing
            // from the local managers are dropped.
            List<OggettoConsumabile> PortateConsumate = new();

            foreach (KeyValuePair<Guid, int> item in statisticaAnnuale.PortateConsumate)
            {
                Portata? Portata = DataAccess.GetInstance(Strings.Lingua).PortataManager.GetLocal(item.Key);
                if (Portata != null)
                    PortateConsumate.Add(new(Portata.TipoPortata.Descrizione, Portata.Nome, item.Value));
            }

            ListCollectionView lcvPortate = new(PortateConsumate.OrderByDescending(o => o.Numero).ToList());
            lcvPortate.GroupDescriptions.Add(new PropertyGroupDescription("Tipo"));
            dtgPortateConsumateAnnuali.ItemsSource = lcvPortate;

            List<OggettoConsumabile> BevandeConsumate = new();

            foreach (KeyValuePair<Guid, int> item in statisticaAnnuale.BevandeConsumate)
            {
                Bevanda? Bevanda = DataAccess.GetInstance(Strings.Lingua).BevandaManager.GetLocal(item.Key);
                if (Bevanda != null)
                    BevandeConsumate.Add(new(Bevanda.TipoBevanda.Descrizione, Bevanda.Nome, item.Value));
            }

            ListCollectionView lcvBevande = new(BevandeConsumate.OrderByDescending(o => o.Numero).ToList());
            lcvBevande.GroupDescriptions.Add(new PropertyGroupDescription("Tipo"));
            dtgBevandeConsumateAnnuali.ItemsSource = lcvBevande;
        }
        #endregion

        #region BOTTONI
        /// <summary>
        /// Salva le statistiche annuali in XML
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void BtnSalvaStatisticheAnnuali_Click(object sender, RoutedEventArgs e)
        {
            // Saving needs an annual result. The suggested name is the selected year followed by
            // .xml.
            if (statisticaAnnuale != null)
            {
                int Anno = (int)cmbAnnoStatisticheAnnuali.SelectedItem;
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    Filter = "Xml|*.xml",
                    FileName = Anno.ToString() + ".xml",
                };

                bool? dialogResult = saveFileDialog.ShowDialog();
                if (dialogResult.HasValue && dialogResult.Value)
                    SerializeObject(new StatisticaSerializzabile(statisticaAnnuale), saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Carica le statistiche annuali da XML
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void BtnCaricaStatisticheAnnuali_Click(object sender, RoutedEventArgs e)
        {
            // Same settings as the other open dialogs, written with a target-typed new.
            OpenFileDialog openFileDialog = new()
            {
                Filter = "Xml|*.xml",
                CheckFileExists = true,
            };

            bool? dialogResult = openFileDialog.ShowDialog();
            // Accepts any StatisticaSerializzabile file, the same format the monthly tab saves.
            if (dialogResult.HasValue && dialogResult.Value && DeSerializeObject<StatisticaSerializzabile>(openFileDialog.FileName) is StatisticaSerializzabile letta)
            {
                // Setting the property enables the annual save button. The year picker is not
                // changed.
                statisticaAnnuale = letta.GetStatistica();
                mostraStatisticaAnnuale();
            }
        }

        /// <summary>
        /// Aggiorna le statistiche annuali
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void btnAggiornaAnnuali_Click(object sender, RoutedEventArgs e)
        {
            // Disabled until the queued BindStatisticheAnnuali callback finishes.
            btnAggiornaAnnuali.IsEnabled = false;
            BindStatisticheAnnuali();
        }
        #endregion

        #region COMBOBOX
        /// <summary>
        /// Carica il combobox relativo all'anno
        /// </summary>
        private void CaricaComboAnnoStatisticheAnnuali()
        {
            // Filled last in CaricaStatistiche, defaulting to the current year.
            cmbAnnoStatisticheAnnuali.ItemsSource = TimeUtility.GetAnni();
            cmbAnnoStatisticheAnnuali.SelectedValue = DateTime.Now.Year;
        }
        #endregion

        #endregion

        #region BOTTONI
        /// <summary>
        /// Chiude la finestra
        /// </summary>
        /// <param name="e">Argomenti dell'evento</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The FadeOut storyboard must exist in the window's resources, because FindResource
            // throws when the key is not found.
            Storyboard sb = this.FindResource("FadeOut") as Storyboard;

            // base.OnClosing, which raises the Closing event, is deferred to the storyboard's
            // Completed handler, so subscribers see Closing only after the fade. A new handler is
            // attached each time OnClosing runs.
            sb.Completed += delegate
            {
                base.OnClosing(e);
            };

            // Targeting the window itself makes the storyboard's animations apply to this window
            // without naming a target in XAML.
            Storyboard.SetTarget(sb, this);
            sb.Begin();
        }

        /// <summary>
        /// Elimina le statistiche e aggiorna quelle giornaliere, mensili e annuali
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void BtnEliminaStatistiche_Click(object sender, RoutedEventArgs e)
        {
            // Deletion happens only on an explicit Yes in the confirmation box.
            if (MessageBox.Show(Strings.ConfermaCancellazioneStatistiche, Strings.Conferma, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // Calls EliminaStatistiche for this user, then requeries all three periods so the
                // tabs show the figures after the deletion.
                DataAccess.GetInstance(Strings.Lingua).ContoManager.EliminaStatistiche(IdUtente);
                // Each bind queues its own callback at ApplicationIdle and uses the current picker
                // selections. Unlike the Aggiorna handlers, this does not disable the refresh
                // buttons first, but each callback still sets its button enabled.
                BindStatisticheGiornaliere();
                BindStatisticheMensili();
                BindStatisticheAnnuali();
            }
        }
        #endregion

        #region MISCELLANEOUS
        /// <summary>
        /// Serializza un oggetto
        /// </summary>
        public static void SerializeObject<T>(T? serializableObject, string fileName)
        {
            // A null object writes nothing and shows no message.
            if (serializableObject == null)
                return;
            else
            {
                try
                {
                    var xmlDocument = new XmlDocument();
                    // The serializer is built for the runtime type, not for T, so a subtype is
                    // written with its own members.
                    var serializer = new XmlSerializer(serializableObject.GetType());
                    using (var stream = new MemoryStream())
                    {
                        // Serializing to memory and rewinding to 0 lets XmlDocument load the whole
                        // output from the start. The file is opened only after serialization and
                        // parsing have succeeded, so a serializer error leaves any existing file
                        // untouched.
                        serializer.Serialize(stream, serializableObject);
                        stream.Position = 0;
                        xmlDocument.Load(stream);
                        xmlDocument.Save(fileName);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including an unwritable path, is reported in a warning box with
                    // the exception message and is not rethrown. The callers get no result telling
                    // them whether the save worked.
                    MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Deserializza un oggetto
        /// </summary>
        public static T? DeSerializeObject<T>(string fileName)
        {
            // An empty or null path returns default without a message.
            if (string.IsNullOrEmpty(fileName))
                return default(T);

            T? objectOut = default;
            try
            {
                // With XmlResolver null, external resources referenced by the file are not fetched
                // while it is loaded.
                XmlDocument xmlDocument = new XmlDocument { XmlResolver = null };
                xmlDocument.Load(fileName);
                // The loaded document is turned back into a string and parsed a second time, this
                // time through the XmlTextReader that the serializer reads from.
                string xmlString = xmlDocument.OuterXml;
                using (StringReader read = new StringReader(xmlString))
                {
                    Type outType = typeof(T);
                    // The serializer targets T exactly, so the root element must match what T
                    // serializes to. Otherwise Deserialize throws and the catch below handles it.
                    XmlSerializer serializer = new XmlSerializer(outType);
                    // With DTD processing prohibited, a file containing a DTD makes the reader
                    // throw. The catch below then warns and returns default.
                    using (XmlReader reader = new XmlTextReader(read) { DtdProcessing = DtdProcessing.Prohibit })
                        objectOut = (T?)serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                // Reported the same way as in SerializeObject: the message is shown as a warning,
                // and objectOut keeps its default.
                MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            // Returns default on an empty path, an unreadable file, malformed XML or a type
            // mismatch, the last three after a warning. For the wrapper types used by the load
            // buttons, default is null.
            return objectOut;
        }
        #endregion
        #endregion
    }
}
