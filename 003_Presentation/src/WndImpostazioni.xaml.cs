/*
 * Loads a user's settings from the data access layer on a background thread and fills this
 * window's checkboxes, text fields and step counters on the UI thread. On save, it writes the
 * edited values back into the cached entries. The fetched list is kept in a field, and the save
 * handler edits its entries in place, so saving depends on a load that has finished. The printer
 * choices and the waiter name are read from and saved to LocalSettings instead. The cover/service
 * and delivery settings are each stored as one string, parsed into and rebuilt from helper setting
 * objects. The click handlers keep the controls consistent: the two combined print options exclude
 * each other, and the time, count and percentage steppers keep their values within fixed bounds.
 */
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Presentation.Objects;
using Presentation.Resources;
using Presentation.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Presentation
{
    /// <summary>
    /// Logica di interazione per WndImpostazioni.xaml
    /// </summary>
    public partial class WndImpostazioni : Window
    {
        /// <summary>
        /// The user whose settings are fetched; on save it is also written onto every modified
        /// entry as its IdUtente.
        /// </summary>
        private readonly Guid IdUtente;
        /// <summary>
        /// Filled by MostraImpostazioni when the background fetch succeeds and null before that;
        /// the save handler finds entries here by Nome and changes them in place before sending
        /// them to Modify.
        /// </summary>
        private List<Impostazione>? impostazioni;
        /// <summary>
        /// Separator for the warehouse alert email list, kept in a static field so the same array
        /// is reused by every validation.
        /// </summary>
        private static readonly char[] separator = [';'];
        /// <summary>
        /// InitializeComponent has to run first because both following calls use named controls.
        /// MostraImpostazioni only starts the fetch, so the constructor returns before any setting
        /// value is shown.
        /// </summary>
        public WndImpostazioni(Guid IdUtente)
        {
            InitializeComponent();
            this.IdUtente = IdUtente;
            InizializzaStringhe();
            MostraImpostazioni();
        }

        /// <summary>
        /// Only assigns localized texts from the Strings resources to the title, group headers,
        /// labels and checkboxes; it does not read the settings, so it can run before they arrive.
        /// </summary>
        private void InizializzaStringhe()
        {
            Title = Strings.WndAmministrazioneTbiImpostazioni;
            lblGrpSuoni.Content = Strings.WndAmministrazioneHeaderSuoni;
            lblGrpStampe.Content = Strings.WndAmministrazioneHeaderStampe;
            lblGrpMagazzino.Content = Strings.WndAmministrazioneHeaderMagazzino;
            lblGrpVarie.Content = Strings.WndAmministrazioneHeaderVarie;
            chkAbilitaSuoniComandePortate.Content = Strings.WndAmministrazione_Impostazioni_ChkAbilitaSuoniPortate;
            chkAbilitaSuoniComandeBevande.Content = Strings.WndAmministrazione_Impostazioni_ChkAbilitaSuoniBevande;
            lblDimensioneCaratteri.Content = Strings.WndAmministrazione_Impostazioni_LblDimensioneCaratteri;
            chkStampaComandeBevande.Content = Strings.WndAmministrazione_Impostazioni_ChkStampaBevande;
            chkStampaComandePortate.Content = Strings.WndAmministrazione_Impostazioni_ChkStampaPortate;
            chkStampaBevandeSuCucina.Content = Strings.WndAmministrazione_Impostazioni_ChkStampaBevandeSuCucina;
            chkStampaPortateSuBevande.Content = Strings.WndAmministrazione_Impostazioni_ChkStampaPortateSuBevande;
            lblGrpIntestazioneConto.Content = Strings.IntestazioneConto;
            lblNomeAttivita.Content = Strings.NomeAttivita;
            lblIndirizzoAttivita.Content = Strings.IndirizzoAttivita;
            lblTelefonoAttivita.Content = Strings.TelefonoAttivita;
            lblGrpIntestazioneComanda.Content = Strings.IntestazioneComanda;
            lblCameriere.Content = Strings.Cameriere;
            lblGrpStampanti.Content = Strings.Stampanti;
            lblStampantePortate.Content = Strings.StampantePortate;
            lblStampanteBevande.Content = Strings.StampanteBevande;
            lblStampanteCassa.Content = Strings.StampanteCassa;
            chkAlertEmailMagazzino.Content = Strings.WndAmministrazione_Impostazioni_ChkAlertEmail;
            lblIndirizziEmail.Content = Strings.WndAmministrazione_Impostazioni_LblIndirizziEmail;
            lblGrpCopertoServizio.Content = Strings.WndAmministrazioneHeaderCopertoServizio;
            chkAbilitaCoperto.Content = Strings.AbilitaCoperto;
            chkAbilitaServizio.Content = Strings.AbilitaServizio;
            lblCostoCoperto.Content = Strings.WndAmministrazione_Impostazioni_LblCostoCoperto;
            chkVisualizzaNomeTavoli.Content = Strings.WndAmministrazione_Impostazioni_ChkVisualizzaNomeTavoli;
            chkTastieraSuSchermo.Content = Strings.WndAmministrazione_Impostazioni_ChkTastieraSuSchermo;
            chkScalaCostoIngrediente.Content = Strings.WndAmministrazione_Impostazioni_ChkScalaCostoIngrediente;
            lblGrpServizioConsegne.Content = Strings.ServizioConsegne;
            chkAbilitaServizioConsegne.Content = Strings.DtgAttivo;
            lblOraInizioPrenotazioni.Content = Strings.OraInizioPrenotazioni;
            lblOraFinePrenotazioni.Content = Strings.OraFinePrenotazioni;
            lblServizioConsegneGiorniAttivo.Content = Strings.ServizioConsegneGiorniAttivo;
            chkLunedi.Content = Strings.Lunedi;
            chkMartedi.Content = Strings.Martedi;
            chkMercoledi.Content = Strings.Mercoledi;
            chkGiovedi.Content = Strings.Giovedi;
            chkVenerdi.Content = Strings.Venerdi;
            chkSabato.Content = Strings.Sabato;
            chkDomenica.Content = Strings.Domenica;
            lblGrpScadenzaTicket.Content = Strings.ScadenzaTicket;
            lblNumOrdinazioni.Content = Strings.NumOrdinazioni;
            lblNumMesi.Content = Strings.NumMesi;
            lblGrpFasciaOraria.Content = Strings.FasciaOraria;
            lblAnnulla.Content = Strings.BtnAnnulla;
            lblBtnRipristinaImpostazioni.Content = Strings.WndAmministrazione_Impostazioni_BtnRipristinaImpostazioni;
            lblBtnSalvaImpostazioni.Content = Strings.WndAmministrazione_Impostazioni_BtnSalvaImpostazioni;
        }

        /// <summary>
        /// The fetch runs on a thread-pool thread, and all control updates are queued to the
        /// Dispatcher, because WPF controls may only be changed on the UI thread. The restore
        /// button calls this method again, so any unsaved edits in the controls are overwritten by
        /// the stored values.
        /// </summary>
        private void MostraImpostazioni()
        {
            Task.Run(() =>
            {
                try
                {
                    // Assigned on the background thread; the UI callback further down is queued
                    // only after this line completes, so it reads the filled list.
                    impostazioni = DataAccess.GetInstance(Strings.Lingua).ImpostazioneManager.GetAll(IdUtente);
                }
                catch (Exception ex)
                {
                    // Without the settings there is nothing to show or save, so the window closes.
                    Dispatcher.BeginInvoke((Action)(() =>
                    {
                        MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
                        ControlsUtility.ChiudiFinestra(this, false);
                    }));
                    // Returning here skips queuing the UI callback, which would otherwise read a
                    // list that was never assigned.
                    return;
                }
                // ApplicationIdle priority runs this callback after pending higher-priority
                // dispatcher work, such as the Loaded handlers that fill the printer combos, so
                // the SelectedValue assignments below can match existing items.
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, (Action)(() =>
                {
                    // Each entry is found by its Nome. Because of the null-forgiving operators, a
                    // missing entry throws a NullReferenceException inside this callback.
                    // bool.Parse accepts only "True" or "False" (case-insensitive) and throws
                    // FormatException on any other value.
                    Impostazione? impostazioneAbilitaSuoniComandePortate = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.AbilitaSuoniComandePortate);
                    chkAbilitaSuoniComandePortate.IsChecked = bool.Parse(impostazioneAbilitaSuoniComandePortate!.Valore!);
                    Impostazione? impostazioneAbilitaSuoniComandeBevande = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.AbilitaSuoniComandeBevande);
                    chkAbilitaSuoniComandeBevande.IsChecked = bool.Parse(impostazioneAbilitaSuoniComandeBevande!.Valore!);
                    Impostazione? impostazioneStampaComandePortate = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.StampaComandePortate);
                    chkStampaComandePortate.IsChecked = bool.Parse(impostazioneStampaComandePortate!.Valore!);
                    Impostazione? impostazioneStampaComandeBevande = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.StampaComandeBevande);
                    chkStampaComandeBevande.IsChecked = bool.Parse(impostazioneStampaComandeBevande!.Valore!);
                    Impostazione? impostazioneStampaBevandeSuCucina = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.StampaBevandeSuCucina);
                    chkStampaBevandeSuCucina.IsChecked = bool.Parse(impostazioneStampaBevandeSuCucina!.Valore!);
                    Impostazione? impostazioneStampaPortateSuBevande = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.StampaPortateSuBevande);
                    chkStampaPortateSuBevande.IsChecked = bool.Parse(impostazioneStampaPortateSuBevande!.Valore!);
                    // The two separate print toggles stay usable only while neither combined
                    // option is set, which is the same rule the two Click handlers apply. For
                    // example, StampaBevandeSuCucina = "True" disables both toggles.
                    chkStampaComandePortate.IsEnabled = !bool.Parse(impostazioneStampaBevandeSuCucina.Valore!) && !bool.Parse(impostazioneStampaPortateSuBevande.Valore!);
                    chkStampaComandeBevande.IsEnabled = !bool.Parse(impostazioneStampaBevandeSuCucina.Valore!) && !bool.Parse(impostazioneStampaPortateSuBevande.Valore!);
                    Impostazione? impostazioneDimensioniCaratteriStampa = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.DimensioniCaratteriStampa);
                    // The font size is shown as raw text; ValidaImpostazioni checks that it is a
                    // positive integer before saving.
                    txtDimnesioneCaratteriStampa.Text = impostazioneDimensioniCaratteriStampa!.Valore;
                    Impostazione? impostazioneNomeAttivita = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.NomeAttivita);
                    txtNomeAttivita.Text = impostazioneNomeAttivita!.Valore;
                    Impostazione? impostazioneIndirizzoAttivita = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.IndirizzoAttivita);
                    txtIndirizzoAttivita.Text = impostazioneIndirizzoAttivita!.Valore;
                    Impostazione? impostazioneTelefonoAttivita = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.TelefonoAttivita);
                    txtTelefonoAttivita.Text = impostazioneTelefonoAttivita!.Valore;
                    // Unlike the entries above, the waiter name comes from LocalSettings, and the
                    // save handler writes it back there.
                    txtCameriere.Text = LocalSettings.Default.Cameriere;
                    List<string> printers = Prints.GetPrinters();
                    // With no installed printers, the three combos are left without a selection.
                    if (printers.Count > 0)
                    {
                        // A stored printer is preselected only when it is non-blank and still
                        // present in the installed list; otherwise the system default printer is
                        // chosen. For example, a stored printer that has since been removed falls
                        // back to the default.
                        if (!string.IsNullOrWhiteSpace(LocalSettings.Default.StampantePortate) && printers.Contains(LocalSettings.Default.StampantePortate))
                            cmbStampantePortate.SelectedValue = LocalSettings.Default.StampantePortate;
                        else
                            cmbStampantePortate.SelectedValue = Prints.GetDefaultPrinter();
                        if (!string.IsNullOrWhiteSpace(LocalSettings.Default.StampanteBevande) && printers.Contains(LocalSettings.Default.StampanteBevande))
                            cmbStampanteBevande.SelectedValue = LocalSettings.Default.StampanteBevande;
                        else
                            cmbStampanteBevande.SelectedValue = Prints.GetDefaultPrinter();
                        if (!string.IsNullOrWhiteSpace(LocalSettings.Default.StampanteCassa) && printers.Contains(LocalSettings.Default.StampanteCassa))
                            cmbStampanteCassa.SelectedValue = LocalSettings.Default.StampanteCassa;
                        else
                            cmbStampanteCassa.SelectedValue = Prints.GetDefaultPrinter();
                    }
                    Impostazione? impostazioneAlertEmailMagazzino = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.AlertEmailMagazzino);
                    // The alert flag and the address list are separate entries; the list is shown
                    // even when the flag is off.
                    chkAlertEmailMagazzino.IsChecked = bool.Parse(impostazioneAlertEmailMagazzino!.Valore!); 
                    Impostazione? impostazioneEmailAlertMagazzino = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.EmailAlertMagazzino);
                    txtEmailAlertMagazzino.Text = impostazioneEmailAlertMagazzino!.Valore;
                    Impostazione? impostazioneCopertoServizio = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.CopertoServizio);
                    // CopertoServizioSetting parses the single stored string into the cover and
                    // service fields, and its ToString in the save handler produces the string
                    // stored back.
                    CopertoServizioSetting copertoServizioSetting = new CopertoServizioSetting(impostazioneCopertoServizio!.Valore!);
                    chkAbilitaCoperto.IsChecked = copertoServizioSetting.CopertoAttivo;
                    // Here the panels are only made visible. Setting IsChecked also raises Checked
                    // or Unchecked when the value changes, and those handlers show or collapse the
                    // same panels.
                    if (copertoServizioSetting.CopertoAttivo)
                        stkCostoCoperto.Visibility = Visibility.Visible;
                    chkAbilitaServizio.IsChecked = copertoServizioSetting.ServizioAttivo;
                    if (copertoServizioSetting.ServizioAttivo)
                        stkPercentualeServizio.Visibility = Visibility.Visible;
                    txtCostoCoperto.Text = copertoServizioSetting.CostoCoperto.ToString();
                    // The service percentage is shown as "N %" in a content control.
                    // btnMeno_Click, btnPiu_Click and the save handler all remove " %" before
                    // int.Parse, so this exact suffix must not change.
                    txtPercentualeServizio.Content = copertoServizioSetting.PercentualeServizio.ToString() + " %";
                    Impostazione? impostazioneVisualizzaNomeTavoli = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.VisualizzaNomiTavoli);
                    chkVisualizzaNomeTavoli.IsChecked = bool.Parse(impostazioneVisualizzaNomeTavoli!.Valore!);
                    Impostazione? impostazioneTastieraSuSchermo = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.TastieraSuSchermo);
                    chkTastieraSuSchermo.IsChecked = bool.Parse(impostazioneTastieraSuSchermo!.Valore!);
                    Impostazione? impostazioneScalaCostoIngrediente = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.ScalaCostoIngrediente);
                    chkScalaCostoIngrediente.IsChecked = bool.Parse(impostazioneScalaCostoIngrediente!.Valore!);
                    // The delivery service is one stored string parsed into
                    // ServizioConsegneSetting. Its times are shown as "HH:MM" text, which the
                    // stepper handlers split on ':' and rebuild in the same shape.
                    ServizioConsegneSetting servizioConsegneSetting = new(impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.ServizioConsegne)!.Valore!);
                    chkAbilitaServizioConsegne.IsChecked = servizioConsegneSetting.Attivo;
                    txtOraInizioPrenotazioni.Content = servizioConsegneSetting.OraInizioPrenotazioni;
                    txtOraFinePrenotazioni.Content = servizioConsegneSetting.OraFinePrenotazioni;
                    chkLunedi.IsChecked = servizioConsegneSetting.Lunedi;
                    chkMartedi.IsChecked = servizioConsegneSetting.Martedi;
                    chkMercoledi.IsChecked = servizioConsegneSetting.Mercoledi;
                    chkGiovedi.IsChecked = servizioConsegneSetting.Giovedi;
                    chkVenerdi.IsChecked = servizioConsegneSetting.Venerdi;
                    chkSabato.IsChecked = servizioConsegneSetting.Sabato;
                    chkDomenica.IsChecked = servizioConsegneSetting.Domenica;
                    // The ticket counters are only changed by the stepper buttons, which keep them
                    // as plain integer text so that int.Parse succeeds on save.
                    txtNumOrdinazioni.Content = servizioConsegneSetting.NumOrdinazioniTicket;
                    txtNumMesi.Content = servizioConsegneSetting.NumMesiTicket;
                }));
            });
        }

        #region Eventi

        #region Intestazioni

        /// <summary>
        /// Reloads from the data access layer. The cached list is replaced and the controls
        /// refilled when the fetch completes, which discards unsaved edits.
        /// </summary>
        private void btnRipristinaImpostazioni_Click(object sender, RoutedEventArgs e)
        {
            MostraImpostazioni();
        }

        /// <summary>
        /// Validation runs first. Only on success is each cached entry updated with the control's
        /// value, the current time and IdUtente, added to entitaModificare, and all entries sent in
        /// a single Modify call before the window closes. On failure, the accumulated errorMessage
        /// is shown and nothing is changed.
        /// </summary>
        private void btnSalvaImpostazioni_Click(object sender, RoutedEventArgs e)
        {
            string errorMessage = string.Empty;
            if (ValidaImpostazioni(ref errorMessage))
            {
                List<Impostazione> entitaModificare = [];
                Impostazione? impostazioneAbilitaSuoniComandePortate = impostazioni!.Find(o => o.Nome == Presentation.Resources.Settings.AbilitaSuoniComandePortate);
                // IsChecked!.Value yields "True" or "False", the same text bool.Parse reads back
                // in MostraImpostazioni.
                impostazioneAbilitaSuoniComandePortate!.Valore = chkAbilitaSuoniComandePortate.IsChecked!.Value.ToString();
                impostazioneAbilitaSuoniComandePortate.DataUltimaModifica = DateTime.Now;
                impostazioneAbilitaSuoniComandePortate.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneAbilitaSuoniComandePortate);
                Impostazione? impostazioneAbilitaSuoniComandeBevande = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.AbilitaSuoniComandeBevande);
                impostazioneAbilitaSuoniComandeBevande!.Valore = chkAbilitaSuoniComandeBevande.IsChecked!.Value.ToString();
                impostazioneAbilitaSuoniComandeBevande.DataUltimaModifica = DateTime.Now;
                impostazioneAbilitaSuoniComandeBevande.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneAbilitaSuoniComandeBevande);
                Impostazione? impostazioneStampaComandePortate = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.StampaComandePortate);
                // Here IsChecked is a bool? formatted directly: it gives "True" or "False" when
                // set, and an empty string when the checkbox is indeterminate.
                impostazioneStampaComandePortate!.Valore = chkStampaComandePortate.IsChecked.ToString();
                impostazioneStampaComandePortate.DataUltimaModifica = DateTime.Now;
                impostazioneStampaComandePortate.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneStampaComandePortate);
                Impostazione? impostazioneStampaComandeBevande = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.StampaComandeBevande);
                impostazioneStampaComandeBevande!.Valore = chkStampaComandeBevande.IsChecked.ToString();
                impostazioneStampaComandeBevande.DataUltimaModifica = DateTime.Now;
                impostazioneStampaComandeBevande.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneStampaComandeBevande);
                Impostazione? impostazioneStampaBevandeSuCucina = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.StampaBevandeSuCucina);
                impostazioneStampaBevandeSuCucina!.Valore = chkStampaBevandeSuCucina.IsChecked.ToString();
                impostazioneStampaBevandeSuCucina.DataUltimaModifica = DateTime.Now;
                impostazioneStampaBevandeSuCucina.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneStampaBevandeSuCucina);
                Impostazione? impostazioneStampaPortateSuBevande = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.StampaPortateSuBevande);
                impostazioneStampaPortateSuBevande!.Valore = chkStampaPortateSuBevande.IsChecked.ToString();
                impostazioneStampaPortateSuBevande.DataUltimaModifica = DateTime.Now;
                impostazioneStampaPortateSuBevande.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneStampaPortateSuBevande);
                // A printer is written to LocalSettings only when a non-blank value is selected,
                // so a combo with no selection keeps the printer stored before.
                if (cmbStampantePortate.SelectedValue != null && !string.IsNullOrWhiteSpace(cmbStampantePortate.SelectedValue.ToString()))
                    LocalSettings.Default.StampantePortate = cmbStampantePortate.SelectedValue.ToString();
                if (cmbStampanteBevande.SelectedValue != null && !string.IsNullOrWhiteSpace(cmbStampanteBevande.SelectedValue.ToString()))
                    LocalSettings.Default.StampanteBevande = cmbStampanteBevande.SelectedValue.ToString();
                if (cmbStampanteCassa.SelectedValue != null && !string.IsNullOrWhiteSpace(cmbStampanteCassa.SelectedValue.ToString()))
                    LocalSettings.Default.StampanteCassa = cmbStampanteCassa.SelectedValue.ToString();
                LocalSettings.Default.Cameriere = txtCameriere.Text.Trim();
                // LocalSettings are persisted here, before the Modify call, so the printer and
                // waiter changes are already stored even if the data access call below throws.
                LocalSettings.Default.Save();
                Impostazione? impostazioneDimensioniCaratteriStampa = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.DimensioniCaratteriStampa);
                // Raw text, already checked by ValidaImpostazioni to be a positive integer.
                impostazioneDimensioniCaratteriStampa!.Valore = txtDimnesioneCaratteriStampa.Text;
                impostazioneDimensioniCaratteriStampa.DataUltimaModifica = DateTime.Now;
                impostazioneDimensioniCaratteriStampa.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneDimensioniCaratteriStampa);
                Impostazione? impostazioneNomeAttivita = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.NomeAttivita);
                impostazioneNomeAttivita!.Valore = txtNomeAttivita.Text;
                impostazioneNomeAttivita.DataUltimaModifica = DateTime.Now;
                impostazioneNomeAttivita.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneNomeAttivita);
                Impostazione? impostazioneIndirizzoAttivita = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.IndirizzoAttivita);
                impostazioneIndirizzoAttivita!.Valore = txtIndirizzoAttivita.Text;
                impostazioneIndirizzoAttivita.DataUltimaModifica = DateTime.Now;
                impostazioneIndirizzoAttivita.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneIndirizzoAttivita);
                Impostazione? impostazioneTelefonoAttivita = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.TelefonoAttivita);
                impostazioneTelefonoAttivita!.Valore = txtTelefonoAttivita.Text;
                impostazioneTelefonoAttivita.DataUltimaModifica = DateTime.Now;
                impostazioneTelefonoAttivita.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneTelefonoAttivita);
                Impostazione? impostazioneTastieraSuSchermo = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.TastieraSuSchermo);
                impostazioneTastieraSuSchermo!.Valore = chkTastieraSuSchermo.IsChecked!.Value.ToString();
                impostazioneTastieraSuSchermo.DataUltimaModifica = DateTime.Now;
                impostazioneTastieraSuSchermo.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneTastieraSuSchermo);
                Impostazione? impostazioneVisualizzaNomeTavoli = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.VisualizzaNomiTavoli);
                impostazioneVisualizzaNomeTavoli!.Valore = chkVisualizzaNomeTavoli.IsChecked!.Value.ToString();
                impostazioneVisualizzaNomeTavoli.DataUltimaModifica = DateTime.Now;
                impostazioneVisualizzaNomeTavoli.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneVisualizzaNomeTavoli);
                Impostazione? impostazioneScalaCostoIngrediente = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.ScalaCostoIngrediente);
                impostazioneScalaCostoIngrediente!.Valore = chkScalaCostoIngrediente.IsChecked!.Value.ToString();
                impostazioneScalaCostoIngrediente.DataUltimaModifica = DateTime.Now;
                impostazioneScalaCostoIngrediente.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneScalaCostoIngrediente);
                Impostazione? impostazioneAlertEmailMagazzino = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.AlertEmailMagazzino);
                impostazioneAlertEmailMagazzino!.Valore = chkAlertEmailMagazzino.IsChecked!.Value.ToString();
                impostazioneAlertEmailMagazzino.DataUltimaModifica = DateTime.Now;
                impostazioneAlertEmailMagazzino.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneAlertEmailMagazzino);
                // The address list joins the modify set only while alerts are on; otherwise the
                // stored list is not sent.
                if (chkAlertEmailMagazzino.IsChecked.Value)
                {
                    Impostazione? impostazioneEmailAlertMagazzino = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.EmailAlertMagazzino);
                    impostazioneEmailAlertMagazzino!.Valore = txtEmailAlertMagazzino.Text;
                    impostazioneEmailAlertMagazzino.DataUltimaModifica = DateTime.Now;
                    impostazioneEmailAlertMagazzino.IdUtente = IdUtente;
                    entitaModificare.Add(impostazioneEmailAlertMagazzino);
                }
                // Rebuilds the delivery setting from the controls and serializes it with ToString.
                // The int.Parse calls rely on the counters holding plain integers, as the stepper
                // handlers keep them.
                ServizioConsegneSetting servizioConsegneSetting = new()
                {
                    Attivo = chkAbilitaServizioConsegne.IsChecked!.Value,
                    OraInizioPrenotazioni = txtOraInizioPrenotazioni.Content.ToString()!,
                    OraFinePrenotazioni = txtOraFinePrenotazioni.Content.ToString()!,
                    NumMesiTicket = int.Parse(txtNumMesi.Content.ToString()!),
                    NumOrdinazioniTicket = int.Parse(txtNumOrdinazioni.Content.ToString()!),
                    Lunedi = chkLunedi.IsChecked!.Value,
                    Martedi = chkMartedi.IsChecked!.Value,
                    Mercoledi = chkMercoledi.IsChecked!.Value,
                    Giovedi = chkGiovedi.IsChecked!.Value,
                    Venerdi = chkVenerdi.IsChecked!.Value,
                    Sabato = chkSabato.IsChecked!.Value,
                    Domenica = chkDomenica.IsChecked!.Value
                };
                Impostazione impostazioneServizioConsegne = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.ServizioConsegne)!;
                impostazioneServizioConsegne.Valore = servizioConsegneSetting.ToString();
                impostazioneServizioConsegne.DataUltimaModifica = DateTime.Now;
                impostazioneServizioConsegne.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneServizioConsegne);
                // Dots become commas before decimal.Parse, which uses the current culture. For
                // example, "2.50" becomes "2,50" and reads as 2.50 where the comma is the decimal
                // separator. The percentage drops its suffix, so "10 %" becomes 10.
                CopertoServizioSetting copertoServizioSetting = new()
                {
                    CopertoAttivo = chkAbilitaCoperto.IsChecked!.Value,
                    ServizioAttivo = chkAbilitaServizio.IsChecked!.Value,
                    CostoCoperto = decimal.Parse(txtCostoCoperto.Text.Replace(".",",")),
                    PercentualeServizio = int.Parse(txtPercentualeServizio.Content.ToString()!.Replace(" %", string.Empty))
                };
                Impostazione impostazioneCopertoServizio = impostazioni.Find(o => o.Nome == Presentation.Resources.Settings.CopertoServizio)!;
                impostazioneCopertoServizio.Valore = copertoServizioSetting.ToString();
                impostazioneCopertoServizio.DataUltimaModifica = DateTime.Now;
                impostazioneCopertoServizio.IdUtente = IdUtente;
                entitaModificare.Add(impostazioneCopertoServizio);
                // One call for all collected entries. No try block surrounds it, so if it throws,
                // the success message and the close below are skipped.
                DataAccess.GetInstance(Strings.Lingua).ImpostazioneManager.Modify(entitaModificare);
                MessageBox.Show(Presentation.Resources.Strings.ImpostazioniSalvateConSuccesso, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Information);
                ControlsUtility.ChiudiFinestra(this, false);
            }
            else
                MessageBox.Show(errorMessage, Presentation.Resources.Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// dataIsOk starts true and is passed by ref to every Validations call together with
        /// errorMessage, so all checks run and their messages accumulate. The method returns
        /// whatever dataIsOk is after the last check.
        /// </summary>
        public bool ValidaImpostazioni(ref string errorMessage)
        {
            bool dataIsOk = true;
            Validations.ValidaDouble(txtCostoCoperto.Text, Strings.CostoCopertoNonValido, ref errorMessage!, ref dataIsOk);
            Validations.ValidaInteroNotNullAndPositivo(txtDimnesioneCaratteriStampa.Text, Strings.DimensioneCaratteriNonValida, ref errorMessage!, ref dataIsOk);
            if(chkAlertEmailMagazzino.IsChecked!.Value)
            {
                string[] mails = txtEmailAlertMagazzino.Text.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in mails)
                    Validations.ValidaEmail(item, Strings.EmailMagazzinoObbligatoria, Strings.EmailMagazzinoNonValida, ref errorMessage!, ref dataIsOk);
            }
            return dataIsOk;
        }

        /// <summary>
        /// Closes without saving; the values typed into the controls are discarded.
        /// </summary>
        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        /// <summary>
        /// Looks up the FadeOut storyboard, targets it at this window, and starts it.
        /// base.OnClosing, which raises the Closing event, is deferred to the storyboard's
        /// Completed callback; e.Cancel is not set here.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            Storyboard storyboard = (Storyboard)FindResource("FadeOut");
            storyboard.Completed += (sender1, e1) => base.OnClosing(e);
            Storyboard.SetTarget(storyboard, this);
            storyboard.Begin();
        }

        #endregion

        #region Stampe
        /// <summary>
        /// Checking "drinks on kitchen" forces courses printing on and drinks printing off, locks
        /// both toggles, and clears the other combined option, so at most one combined mode is on.
        /// Setting IsChecked in code does not raise Click, so ChkStampaPortateSuBevande_Click does
        /// not run in response. Unchecking only unlocks the toggles and leaves their checked states
        /// as they were forced.
        /// </summary>
        private void ChkStampaBevandeSuCucina_Click(object sender, RoutedEventArgs e)
        {
            if (chkStampaBevandeSuCucina.IsChecked!.Value)
            {
                chkStampaComandeBevande.IsChecked = false;
                chkStampaComandePortate.IsChecked = true;
                chkStampaComandeBevande.IsEnabled = false;
                chkStampaComandePortate.IsEnabled = false;
                chkStampaPortateSuBevande.IsChecked = false;
            }
            else
            {
                chkStampaComandeBevande.IsEnabled = true;
                chkStampaComandePortate.IsEnabled = true;
            }
        }

        /// <summary>
        /// Mirror of ChkStampaBevandeSuCucina_Click: checking "courses on drinks printer" forces
        /// drinks printing on and courses printing off, locks both toggles, and clears the kitchen
        /// option. Unchecking unlocks the toggles without changing their states.
        /// </summary>
        private void ChkStampaPortateSuBevande_Click(object sender, RoutedEventArgs e)
        {
            if (chkStampaPortateSuBevande.IsChecked!.Value)
            {
                chkStampaComandePortate.IsChecked = false;
                chkStampaComandeBevande.IsChecked = true;
                chkStampaComandeBevande.IsEnabled = false;
                chkStampaComandePortate.IsEnabled = false;
                chkStampaBevandeSuCucina.IsChecked = false;
            }
            else
            {
                chkStampaComandeBevande.IsEnabled = true;
                chkStampaComandePortate.IsEnabled = true;
            }
        }

        /// <summary>
        /// Each ComboBox whose Loaded event uses this handler gets the current list of installed
        /// printers as its items.
        /// </summary>
        private void cmbStampanti_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ComboBox)!.ItemsSource = Prints.GetPrinters();
        }
        #endregion

        #region Servizio Consegne

        /// <summary>
        /// Same as cmbStampanti_Loaded: fills the sending ComboBox with the installed printers.
        /// </summary>
        private void cmbStampantePortate_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ComboBox)!.ItemsSource = Prints.GetPrinters();
        }

        /// <summary>
        /// Also runs when MostraImpostazioni sets IsChecked to true, so a stored active service
        /// shows its details grid.
        /// </summary>
        private void chkAbilitaServizioConsegne_Checked(object sender, RoutedEventArgs e)
        {
            grdImpostazioniServizioConsegne.Visibility = Visibility.Visible;
        }

        private void chkAbilitaServizioConsegne_Unchecked(object sender, RoutedEventArgs e)
        {
            grdImpostazioniServizioConsegne.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Moves the start time back 15 minutes in "HH:MM" text and stops at "00:00". For example,
        /// "10:00" becomes "09:45" and "10:30" becomes "10:15". Moving the start earlier cannot
        /// pass the end time, so there is no comparison with it.
        /// </summary>
        private void btnMenoInizioPrenotazioni_Click(object sender, RoutedEventArgs e)
        {
            string[] currentOrarioPrenotazioni = txtOraInizioPrenotazioni.Content.ToString()!.Split([':']);
            // Proceeds unless both parts are "00"; the text comparison relies on the two-digit
            // format kept by all four time handlers.
            if (currentOrarioPrenotazioni[0] != "00" || currentOrarioPrenotazioni[1] != "00")
            {
                string newOrarioPrenotazioni;
                // At ":00" the hour is decremented and the minutes wrap to 45.
                if (currentOrarioPrenotazioni[1] == "00")
                {
                    int minuti = 45;
                    int ore = int.Parse(currentOrarioPrenotazioni[0]) - 1;
                    newOrarioPrenotazioni = ore.ToString("D2") + ":" + minuti;
                }
                else
                {
                    int minuti = int.Parse(currentOrarioPrenotazioni[1]) - 15;
                    newOrarioPrenotazioni = currentOrarioPrenotazioni[0] + ":" + minuti.ToString("D2");
                }
                txtOraInizioPrenotazioni.Content = newOrarioPrenotazioni;
            }
        }

        /// <summary>
        /// Moves the start time forward 15 minutes unless it is "23:45", or is no longer strictly
        /// before the end time.
        /// </summary>
        private void btnPiuInizioPrenotazioni_Click(object sender, RoutedEventArgs e)
        {
            string[] currentOrarioPrenotazioni = txtOraInizioPrenotazioni.Content.ToString()!.Split([':']);
            string[] currentOrarioFinePrenotazioni = txtOraFinePrenotazioni.Content.ToString()!.Split([':']);
            if (currentOrarioPrenotazioni[0] != "23" || currentOrarioPrenotazioni[1] != "45")
            {
                // Compares hours first, then minutes only when the hours are equal. For example,
                // start "11:45" and end "12:00" pass, and the start becomes "12:00"; after that it
                // equals the end and further clicks do nothing, so the start can reach the end but
                // never pass it.
                if (int.Parse(currentOrarioPrenotazioni[0]) < int.Parse(currentOrarioFinePrenotazioni[0]) ||
                    (int.Parse(currentOrarioPrenotazioni[0]) == int.Parse(currentOrarioFinePrenotazioni[0]) && int.Parse(currentOrarioPrenotazioni[1]) < int.Parse(currentOrarioFinePrenotazioni[1])))
                {
                    string newOrarioPrenotazioni;
                    // At ":45" the hour is incremented and the minutes wrap to "00".
                    if (currentOrarioPrenotazioni[1] == "45")
                    {
                        int ore = int.Parse(currentOrarioPrenotazioni[0]) + 1;
                        newOrarioPrenotazioni = ore.ToString("D2") + ":00";
                    }
                    else
                    {
                        int minuti = int.Parse(currentOrarioPrenotazioni[1]) + 15;
                        newOrarioPrenotazioni = currentOrarioPrenotazioni[0] + ":" + minuti.ToString("D2");
                    }
                    txtOraInizioPrenotazioni.Content = newOrarioPrenotazioni;
                }
            }
        }

        /// <summary>
        /// Moves the end time back 15 minutes, stopping at "00:00" or once the end is no longer
        /// strictly after the start. For example, start "10:00" and end "10:15" give "10:00", and
        /// the next click is refused.
        /// </summary>
        private void btnMenoFinePrenotazioni_Click(object sender, RoutedEventArgs e)
        {
            string[] currentOrarioFinePrenotazioni = txtOraFinePrenotazioni.Content.ToString()!.Split([':']);
            string[] currentOrarioInizioPrenotazioni = txtOraInizioPrenotazioni.Content.ToString()!.Split([':']);
            if (currentOrarioFinePrenotazioni[0] != "00" || currentOrarioFinePrenotazioni[1] != "00")
            {
                if (int.Parse(currentOrarioInizioPrenotazioni[0]) < int.Parse(currentOrarioFinePrenotazioni[0]) ||
                    (int.Parse(currentOrarioInizioPrenotazioni[0]) == int.Parse(currentOrarioFinePrenotazioni[0]) && int.Parse(currentOrarioInizioPrenotazioni[1]) < int.Parse(currentOrarioFinePrenotazioni[1])))
                {
                    string newOrarioFinePrenotazioni;
                    // At ":00" the hour drops by one and the minutes become 45. For example,
                    // "12:00" becomes "11:45".
                    if (currentOrarioFinePrenotazioni[1] == "00")
                    {
                        int ore = int.Parse(currentOrarioFinePrenotazioni[0]) - 1;
                        newOrarioFinePrenotazioni = ore.ToString("D2") + ":45";
                    }
                    else
                    {
                        int minuti = int.Parse(currentOrarioFinePrenotazioni[1]) - 15;
                        newOrarioFinePrenotazioni = currentOrarioFinePrenotazioni[0] + ":" + minuti.ToString("D2");
                    }
                    txtOraFinePrenotazioni.Content = newOrarioFinePrenotazioni;
                }
            }
        }

        /// <summary>
        /// Moves the end time forward 15 minutes up to "23:45". For example, "18:45" becomes
        /// "19:00". Moving the end later cannot pass the start, so there is no comparison with it.
        /// </summary>
        private void btnPiuFinePrenotazioni_Click(object sender, RoutedEventArgs e)
        {
            string[] currentOrarioFinePrenotazioni = txtOraFinePrenotazioni.Content.ToString()!.Split([':']);
            if (currentOrarioFinePrenotazioni[0] != "23" || currentOrarioFinePrenotazioni[1] != "45")
            {
                string newOrarioFinePrenotazioni;
                if (currentOrarioFinePrenotazioni[1] == "45")
                {
                    int ore = int.Parse(currentOrarioFinePrenotazioni[0]) + 1;
                    newOrarioFinePrenotazioni = ore.ToString("D2") + ":00";
                }
                else
                {
                    int minuti = int.Parse(currentOrarioFinePrenotazioni[1]) + 15;
                    newOrarioFinePrenotazioni = currentOrarioFinePrenotazioni[0] + ":" + minuti.ToString("D2");
                }
                txtOraFinePrenotazioni.Content = newOrarioFinePrenotazioni;
            }
        }

        /// <summary>
        /// Lowers the order count in steps of 5 while it is above 5. For example, 10 gives 5, and
        /// further clicks do nothing.
        /// </summary>
        private void btnMenoNumOrdinazioni_Click(object sender, RoutedEventArgs e)
        {
            int currentNumOrdinazioni = int.Parse(txtNumOrdinazioni.Content.ToString()!);
            if (currentNumOrdinazioni > 5)
            {
                currentNumOrdinazioni -= 5;
                txtNumOrdinazioni.Content = currentNumOrdinazioni.ToString();
            }
        }

        /// <summary>
        /// Raises the order count in steps of 5 while it is below 100. For example, 95 gives 100,
        /// which then stops further increases.
        /// </summary>
        private void btnPiuNumOrdinazioni_Click(object sender, RoutedEventArgs e)
        {
            int currentNumOrdinazioni = int.Parse(txtNumOrdinazioni.Content.ToString()!);
            if (currentNumOrdinazioni < 100)
            {
                currentNumOrdinazioni += 5;
                txtNumOrdinazioni.Content = currentNumOrdinazioni.ToString();
            }
        }

        /// <summary>
        /// Lowers the month count by one, down to a minimum of 1.
        /// </summary>
        private void btnMenoNumMesi_Click(object sender, RoutedEventArgs e)
        {
            int currentNumMesi = int.Parse(txtNumMesi.Content.ToString()!);
            if (currentNumMesi > 1)
            {
                currentNumMesi--;
                txtNumMesi.Content = currentNumMesi.ToString();
            }
        }

        /// <summary>
        /// Raises the month count by one, up to a maximum of 12.
        /// </summary>
        private void btnPiuNumMesi_Click(object sender, RoutedEventArgs e)
        {
            int currentNumMesi = int.Parse(txtNumMesi.Content.ToString()!);
            if (currentNumMesi < 12)
            {
                currentNumMesi++;
                txtNumMesi.Content = currentNumMesi.ToString();
            }
        }

        #endregion

        #region Coperto - Servizio
        /// <summary>
        /// Removes the " %" suffix, lowers the percentage by one down to 0, and shows it again with
        /// the suffix. For example, "1 %" becomes "0 %".
        /// </summary>
        private void btnMeno_Click(object sender, RoutedEventArgs e)
        {
            int currentPercentualeServizio = int.Parse(txtPercentualeServizio.Content.ToString()!.Replace(" %", string.Empty));
            if (currentPercentualeServizio > 0)
            {
                currentPercentualeServizio--;
                txtPercentualeServizio.Content = currentPercentualeServizio.ToString() + " %";
            }
        }

        /// <summary>
        /// Raises the service percentage by one up to 40, keeping the "N %" format that the save
        /// handler parses. For example, "39 %" becomes "40 %".
        /// </summary>
        private void btnPiu_Click(object sender, RoutedEventArgs e)
        {
            int currentPercentualeServizio = int.Parse(txtPercentualeServizio.Content.ToString()!.Replace(" %", string.Empty));
            if (currentPercentualeServizio < 40)
            {
                currentPercentualeServizio++;
                txtPercentualeServizio.Content = currentPercentualeServizio.ToString() + " %";
            }
        }

        /// <summary>
        /// Also raised when MostraImpostazioni sets IsChecked, so the cost field appears whenever
        /// the cover charge is on.
        /// </summary>
        private void chkAbilitaCoperto_Checked(object sender, RoutedEventArgs e)
        {
            stkCostoCoperto.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides the cost field; its text is kept and still parsed on save.
        /// </summary>
        private void chkAbilitaCoperto_Unchecked(object sender, RoutedEventArgs e)
        {
            stkCostoCoperto.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the percentage stepper whenever the service charge is on, including when it is set
        /// from the stored value.
        /// </summary>
        private void chkAbilitaServizio_Checked(object sender, RoutedEventArgs e)
        {
            stkPercentualeServizio.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides the stepper; its value is kept and still saved.
        /// </summary>
        private void chkAbilitaServizio_Unchecked(object sender, RoutedEventArgs e)
        {
            stkPercentualeServizio.Visibility = Visibility.Collapsed;
        }

        #endregion

        #endregion
    }
}
