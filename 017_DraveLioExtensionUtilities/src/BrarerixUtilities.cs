using System;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DraveLio.Extension.Utilities
{
    /// <summary>
    /// Small helpers of the main program's windows.
    /// </summary>
    public static class BrarerixUtilities
    {
        /// <summary>
        /// The WinForms bitmap as a WPF image, e.g. a window icon from the program's .ico resource.
        /// </summary>
        public static ImageSource LoadBitmap(Bitmap source)
        {
            IntPtr hBitmap = source.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(hBitmap);
            }
        }

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);
    }
}
