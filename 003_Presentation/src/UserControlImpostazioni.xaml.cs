/*
 * Fills and saves a settings panel that draws on two sources: the application settings from
 * Impostazioni and the shop details stored on the logged-in user's record.
 * MostraImpostazioniSalvate copies both into the text boxes and check boxes. SalvaImpostazioni
 * copies the controls back, writing the settings first and then the user record. Each of these two
 * methods gets a DataAccess instance, reloads the logged-in user through UtenteBusinessLogic and
 * disposes the database context before it returns. ApriLink opens a link through explorer.exe.
 */
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Presentation.Classes;
using Presentation.Resources;
using Presentation.Utilities;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Presentation
{
    #region Partial Class

    /// <summary>
    /// Logica di interazione per UserControlImpostazioni.xaml
    /// </summary>
    public partial class UserControlImpostazioni
    {
        #region Metodi e Funzioni

        public void MostraImpostazioniSalvate()
        {
            DataAccess dataAccess = DataAccess.GetInstance(Strings.Lingua);
            Impostazioni impostazioni = Impostazioni.CaricaImpostazioni();

            // Refreshes UtenteBusinessLogic.UtenteCorrente. When nobody is logged in, the shop
            // boxes keep whatever they already held and only the application settings below are
            // shown.
            UtenteBusinessLogic.CaricaDatiUtenteLoggato(dataAccess);
            if (UtenteBusinessLogic.UtenteCorrente != null)
            {
                // Reads the record by the current user's id. A null result leaves the shop fields
                // unchanged.
                Utente utenteCorrente = dataAccess.UtenteManager.ReadByEntityState(EntityState.InstanceId.ToString(),UtenteBusinessLogic.UtenteCorrente.Id);
                if (utenteCorrente != null)
                {
                    txtNomeNegozio.Text = utenteCorrente.NomeNegozio;
                    txtIndirizzoNegozio.Text = utenteCorrente.IndirizzoNegozio;
                    txtCapCittaNegozio.Text = utenteCorrente.CapCittaNegozio;
                    txtTelefonoNegozio.Text = utenteCorrente.TelefonoNegozio;
                    txtEmailNegozio.Text = utenteCorrente.EmailNegozio;
                    txtDatiIvaNegozio.Text = utenteCorrente.DatiIvaNegozio;
                    
                }
            }

            chkCancellazioneAutomatica.IsChecked= impostazioni.CancellazioneAutomaticaAbilitata;
            txtLinkAggiornamenti.Text = impostazioni.LinkAggiornamenti;
            txtLinkIstruzioni.Text = impostazioni.LinkIstruzioni;
            chkVisualizzaNote.IsChecked = impostazioni.VisualizzaNote;
            chkMostraCampiObbligatori.IsChecked=impostazioni.MostraCampiObbligatori;
            txtStampante.Text = impostazioni.StampanteUsata;
            txtPath.Text = impostazioni.PathExportDefault;
            txtPathImageDefault.Text = impostazioni.PathImageDefault;

            // Runs on every path after the user read, so the context is released whether or not a
            // user was found.
            dataAccess.DisposeDbContext();
        }

        private void SalvaImpostazioni()
        {
            // Starts from the loaded settings rather than a new object, so any property this form
            // does not assign keeps its loaded value when GeneraImpostazioni runs.
            Impostazioni impostazioni = Impostazioni.CaricaImpostazioni();

            impostazioni.LinkAggiornamenti = txtLinkAggiornamenti.Text;
            impostazioni.LinkIstruzioni = txtLinkIstruzioni.Text;
            impostazioni.StampanteUsata = txtStampante.Text;
            impostazioni.PathExportDefault = txtPath.Text;
            impostazioni.PathImageDefault = txtPathImageDefault.Text;
            impostazioni.VisualizzaNote = chkVisualizzaNote.IsChecked.Value;
            impostazioni.MostraCampiObbligatori = chkMostraCampiObbligatori.IsChecked.Value;
            impostazioni.CancellazioneAutomaticaAbilitata = chkCancellazioneAutomatica.IsChecked.Value;
            // Called only after all eight fields are assigned, so it works on the values taken
            // from the form.
            impostazioni.GeneraImpostazioni();
            DataAccess dataAccess = DataAccess.GetInstance(Strings.Lingua);
            UtenteBusinessLogic.CaricaDatiUtenteLoggato(dataAccess);
            if (UtenteBusinessLogic.UtenteCorrente != null)
            {
                // The shop fields are written onto the in-memory current user and sent with
                // UpdateData, instead of re-reading the record by id as MostraImpostazioniSalvate
                // does.
                UtenteBusinessLogic.UtenteCorrente.NomeNegozio = txtNomeNegozio.Text;
                UtenteBusinessLogic.UtenteCorrente.IndirizzoNegozio = txtIndirizzoNegozio.Text;
                UtenteBusinessLogic.UtenteCorrente.CapCittaNegozio = txtCapCittaNegozio.Text;
                UtenteBusinessLogic.UtenteCorrente.TelefonoNegozio = txtTelefonoNegozio.Text;
                UtenteBusinessLogic.UtenteCorrente.EmailNegozio = txtEmailNegozio.Text;
                UtenteBusinessLogic.UtenteCorrente.DatiIvaNegozio = txtDatiIvaNegozio.Text;
                dataAccess.UtenteManager.UpdateData(UtenteBusinessLogic.UtenteCorrente, false);
            }
            dataAccess.DisposeDbContext();
            // Shown whether or not a user was logged in; when none was, only the application
            // settings were written.
            System.Windows.MessageBox.Show(Strings.OperazioneCompletataConSuccesso, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void ApriLink(string link)
        {
            // Launches explorer.exe with the link as its only argument instead of starting the
            // link directly, so the shell decides how to open it.
            ProcessStartInfo Info = new ProcessStartInfo();
            Info.FileName = "explorer.exe";
            Info.Arguments = link;
            Process.Start(Info);
        }
        #endregion
    }

    #endregion
}
