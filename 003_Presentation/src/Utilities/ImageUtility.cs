/*
 * Produces WPF BitmapImage objects either from an image file packed in the PresentationLayer
 * assembly or from raw bytes, and shrinks raw image bytes to a given width as JPEG. ResizeImage
 * keeps the aspect ratio and re-encodes at quality 95.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Presentation.Utilities
{
	public static class ImageUtility
	{
		public static BitmapImage GetBitmapFromResource(String name)
		{
			var img = new BitmapImage();
			img.BeginInit();
			// The name is appended unchanged to the Images folder path, so it must include any
			// subfolder and the file extension.
			img.UriSource = new Uri("pack://application:,,,/PresentationLayer;component/Images/" + name);
			img.EndInit();
			return img;
		}

		public static BitmapImage ByteToImage(byte[] array)
		{
			using (var ms = new MemoryStream(array))
			{
				var image = new BitmapImage();
				image.BeginInit();
				//se non viene messa la BitmapCacheOption a 'OnLoad' il MemoryStream deve rimanere vivo
				image.CacheOption = BitmapCacheOption.OnLoad;
				image.StreamSource = ms;
				image.EndInit();
				RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.Linear);
				return image;
			}
		}

		public static byte[] ResizeImage(byte[] fotoTmp, int width)
		{
			using System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(fotoTmp));

			var actualWidth = width;
			// Height follows the source aspect ratio and is truncated by the cast, e.g. a
			// 1600x1200 image at width 400 gives 400 × 0.75 = 300.
			var actualHeight = (int)(width * (Convert.ToDouble(image.Height) / Convert.ToDouble(image.Width)));

			using System.Drawing.Image actualImage = new Bitmap(actualWidth, actualHeight);

			using (var graph = Graphics.FromImage(actualImage))
			{
				graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				graph.DrawImage(image, 0, 0, actualWidth, actualHeight);
			}

			var ms = new MemoryStream();

			// Picks the installed JPEG encoder so the output is JPEG whatever the input format
			// was.
			var info = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == ImageFormat.Jpeg.Guid);
			var eps = new EncoderParameters(1);
			eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);

			actualImage.Save(ms, info, eps);

			// ToArray returns the encoded bytes from the stream's start, regardless of its current
			// position.
			return ms.ToArray();
		}
	}
}
