using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace DraveLio.Extension.Utilities
{
    /// <summary>
    /// Loads the picture at an absolute file path; a missing or unreadable file gives null.
    /// </summary>
    [ValueConversion(typeof(string), typeof(BitmapImage))]
    public class BrarerixImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var fileName = value as string;
            if (string.IsNullOrWhiteSpace(fileName) || !File.Exists(fileName))
                return null;
            try
            {
                // OnLoad reads the whole file now, so the picture file is not kept open.
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.UriSource = new Uri(fileName, UriKind.Absolute);
                bitmap.EndInit();
                bitmap.Freeze();
                return bitmap;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
