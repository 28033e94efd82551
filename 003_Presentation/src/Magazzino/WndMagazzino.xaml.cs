/*
 * A dialog that lists stock-managed dishes or drinks and sends one load or unload of a typed
 * quantity for the chosen row. The caller sets IsPortata and IsScaricaMagazzino, then calls Mostra
 * to fill the grid. Both buttons close through ControlsUtility, passing true only after an
 * operation was sent.
 */
using System.Windows;
using System.Windows.Input;
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Presentation.Resources;
using Presentation.Utilities;

namespace Presentation.Magazzino
{
    /// <summary>
    /// Loads or unloads a typed quantity into the stock of one of the stock-managed dishes
    /// (IsPortata) or drinks, chosen from the list.
    /// </summary>
    public partial class WndMagazzino : Window
    {
        private readonly Guid IdUtente;

        public bool IsPortata { get; set; }

        /// <summary>
        /// Passed as the scarico flag: true unloads the stock, false loads it.
        /// </summary>
        public bool IsScaricaMagazzino { get; set; }

        public WndMagazzino(Guid idUtente)
        {
            InitializeComponent();
            IdUtente = idUtente;
        }

        /// <summary>
        /// Fills the window once IsPortata and IsScaricaMagazzino are set.
        /// </summary>
        public void Mostra()
        {
            Title = IsScaricaMagazzino ? Strings.Scarica : Strings.Carica;
            lblQuantita.Content = Strings.WndMagazzinoLblQuantita;
            dtgMagazzino.Columns[0].Header = Strings.DtgNome;
            dtgMagazzino.Columns[1].Header = Strings.DtgGiacenzaMagazzino;
            dtgMagazzino.ItemsSource = IsPortata
                ? DataAccess.GetInstance(Strings.Lingua).PortataManager.GetAllMagazzino(IdUtente)
                : DataAccess.GetInstance(Strings.Lingua).BevandaManager.GetAllMagazzino(IdUtente);
        }

        private void txtQuantita_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only digit characters get through, so no sign or decimal separator can be typed.
            e.Handled = !e.Text.All(char.IsDigit);
        }

        private void btnAnnulla_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, false);
        }

        private void btnConferma_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens with no row chosen or with a quantity that does not parse as an int,
            // such as an empty box or a number too large for int.
            if (dtgMagazzino.SelectedItem == null || !int.TryParse(txtQuantita.Text.Trim(), out int quantita))
                return;

            // The row's runtime type, not IsPortata, picks the stock proxy; any row that is not a
            // Portata is cast to Bevanda.
            if (dtgMagazzino.SelectedItem is Portata portata)
                DataAccess.GetInstance(Strings.Lingua).OperazioneMagazzinoPortataManager.EffettuaCaricoScarico(portata.Id, IsScaricaMagazzino, quantita);
            else
                DataAccess.GetInstance(Strings.Lingua).OperazioneMagazzinoBevandaManager.EffettuaCaricoScarico(((Bevanda)dtgMagazzino.SelectedItem).Id, IsScaricaMagazzino, quantita);

            ControlsUtility.ChiudiFinestra(this, true);
        }
    }
}
