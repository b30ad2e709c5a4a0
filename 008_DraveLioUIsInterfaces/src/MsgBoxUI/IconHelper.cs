using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DraveLio.UIs.Interfaces.MsgBoxUI
{
    /// <summary>
    /// Turns a Windows icon resource into an image WPF windows can use as their icon.
    /// </summary>
    public static class IconHelper
    {
        public static ImageSource ToImageSource(Icon icon)
        {
            var imageSource = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            imageSource.Freeze();
            return imageSource;
        }
    }
}
