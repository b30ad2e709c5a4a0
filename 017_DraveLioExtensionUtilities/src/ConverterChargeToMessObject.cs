/*
 * Picks an icon for a charge from the measuring object text on its active channel's material. The
 * first channel is used unless it is null or exactly a SensorNoType; otherwise the second is used.
 * That channel's MessObject then goes through GetCorrectBitmapImage, which maps it to a resource
 * bitmap. A null charge skips the channel lookup and passes an empty string, so it gets the
 * default icon.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Model.Sensors;
using DraveLio.UIs.Interfaces;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace DraveLio.Extension.Utilities
{
    [ValueConversion(typeof(ABrarerixCharge), typeof(BitmapSource))]
    public class ConverterChargeToMessObject : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapSource bitmapImageResult = null;
            var messObjectResult = "";
            var charge = (ABrarerixCharge)value;
            if (charge == null)
            {
                bitmapImageResult = GetCorrectBitmapImage(bitmapImageResult, messObjectResult);
                return bitmapImageResult;
            }
            // This is the same channel choice as in the material id and name converters.
            if (charge.SensorFirstMessKanal != null &&
                charge.SensorFirstMessKanal.GetType() != typeof(SensorNoType))
            {
                messObjectResult = charge.SensorFirstMessKanal.Material.MessObject;
            }
            else
            {
                messObjectResult = charge.SensorSecondMessKanal.Material.MessObject;
            }
            bitmapImageResult = GetCorrectBitmapImage(bitmapImageResult, messObjectResult);
            return bitmapImageResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Matching ignores case because the text is upper-cased first: "Bau", "bau" and "BAU" all
        /// select Bau_60. Any text outside the three cases, including an empty string, falls to
        /// none_32x32.
        /// </summary>
        private static BitmapSource GetCorrectBitmapImage(BitmapSource sourceBitmap, string messObject)
        {
            messObject = messObject.ToUpper();
            switch (messObject)
            {
                case "BAU":
                    sourceBitmap = Resources.Bau_60.ToBitmapSource();
                    break;

                case "WIDERSTAND":
                    sourceBitmap = Resources.Holz_601.ToBitmapSource();
                    break;

                case "KAPAZITIV":
                    sourceBitmap = Resources.GAN_MI__Aplus_BL.ToBitmapSource();
                    break;

                default:
                    sourceBitmap = Resources.none_32x32.ToBitmapSource();
                    break;
            }
            return sourceBitmap;
        }
    }
}
