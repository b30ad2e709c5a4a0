/*
 * Maps a probe type name to a bitmap. "BAU" and "HOLZ" get their own images, other names get a
 * "none" image, and failures get a wide program icon.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Extension.Utilities
{
    [ValueConversion(typeof(ESondeTyp), typeof(BitmapSource))]
    public class ConverterSondeTyp2Image : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The value is cast to string, so a non-string value such as a boxed enum throws
                // InvalidCastException, and a null value makes ToUpper throw. Both cases return
                // the wide icon from the catch.
                string text = (string)value;
                // Upper-casing first makes the match case-insensitive, so "holz" selects the Holz
                // image.
                switch (text.ToUpper())
                {
                    case "BAU":
                        return BrarerixWPFUtilities.ToBitmapSource(DraveLio.Core.Resources.Resources.Bau_60);
                    case "HOLZ":
                        return BrarerixWPFUtilities.ToBitmapSource(DraveLio.Core.Resources.Resources.Holz_601);
                    default:
                        return BrarerixWPFUtilities.ToBitmapSource(DraveLio.Core.Resources.Resources.none_32x32);
                }
            }
            catch (Exception)
            {
                return BrarerixWPFUtilities.ToBitmapSource(DraveLio.Core.Resources.Resources._2015_BRARERIX_ICON_02_WIDER);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
