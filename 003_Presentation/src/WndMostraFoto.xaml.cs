/*
 * Shows a photo with its name and description. The caller sets Foto, Nome and Descrizione and then
 * calls MostraFoto, because the constructor only builds the controls.
 */
using System.Windows;
using System.Windows.Controls;
using Presentation.Utilities;

namespace Presentation
{
    /// <summary>
    /// Logica di interazione per WndMostraFoto.xaml
    /// </summary>
    public partial class WndMostraFoto : Window
    {
        public byte[] Foto { get; set; }
        public string Nome { get; set; }
        public string Descrizione { get; set; }

        public WndMostraFoto()
        {
            InitializeComponent();
        }

        public void MostraFoto()
        {
            imgFoto.Source = ImageUtility.ByteToImage(Foto);
            lblDescrizione.Text = Descrizione;
            lblNome.Content = Nome;
        }

        private void btnEsci_Click(object sender, RoutedEventArgs e)
        {
            // Exit closes passing true, unlike the cancel buttons of the other windows, which pass
            // false.
            ControlsUtility.ChiudiFinestra(this, true);
        }

    }
}
