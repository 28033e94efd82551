/*
 * Holds one photo as bytes, shows it, and hands it out as a base64 string. A host loads an
 * existing photo with MostraFoto. The user can replace it with a JPEG picked from disk, which is
 * resized before storing. GetFoto returns the stored bytes, or a default image file when there are
 * none.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using Presentation.Resources;
using Presentation.Utilities;


namespace Presentation.EditWindows.UserControls
{
    public partial class UCFoto : UserControl
    {
        /// <summary>
        /// Null until MostraFoto or a file selection sets it.
        /// </summary>
        private byte[] Foto { get; set; }

        public UCFoto()
        {
            InitializeComponent();

            InizializzaStringhe();
        }

        private void InizializzaStringhe()
        {
            lblHeaderFoto.Content = Strings.LblHeaderFoto;
            lblSelezionaFoto.Content = Strings.BtnSelezionaFoto;
        }

        public void MostraFoto(string foto)
        {
            // Null or empty input is ignored, leaving the current image and bytes unchanged.
            if (foto is { Length: > 0 })
            {
                imgFoto.Source = ImageUtility.ByteToImage(Convert.FromBase64String(foto));
                Foto = Convert.FromBase64String(foto);
            }
        }

        public string GetFoto()
        {
            // The fallback reads Images/noImage.png, relative to the working directory, on each
            // call with no photo.
            return Foto != null && Foto.Length > 0 ? Convert.ToBase64String(Foto) : Convert.ToBase64String(File.ReadAllBytes("Images/noImage.png"));
        }

        private void btnSelezionaFoto_Click(object sender, RoutedEventArgs e)
        {
            var openFileDlg = new OpenFileDialog
            {
                Filter = "Immagine jpg|*.jpg;*.jpeg",
                CheckFileExists = true
            };

            bool? result = openFileDlg.ShowDialog();

            if (result == true)
            {
                byte[] fotoOriginale = File.ReadAllBytes(openFileDlg.FileName);
                // The stored bytes are the resized copy, while the preview below loads the
                // original file from disk.
                Foto = ImageUtility.ResizeImage(fotoOriginale, 300);

                imgFoto.Source = new BitmapImage(new Uri(openFileDlg.FileName));

            }
        }
    }
}
