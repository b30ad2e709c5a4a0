using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace DraveLio.UIs.Interfaces
{
    /// <summary>
    /// Helpers that bring WinForms/GDI+ images into WPF.
    /// </summary>
    public static class BrarerixWPFUtilities
    {
        /// <summary>
        /// Copies the bitmap into a frozen WPF image (PNG encoded, so transparency is kept); the
        /// result does not hold on to the bitmap.
        /// </summary>
        public static BitmapSource ToBitmapSource(this Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;

                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
