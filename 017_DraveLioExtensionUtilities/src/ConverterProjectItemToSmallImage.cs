/*
 * Picks a small bitmap for a project-tree entry from its EDataEntryType value. Each listed type
 * returns a resource image converted to a BitmapSource. Any other type returns null, so the bound
 * image shows nothing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Extension.Utilities
{
    [ValueConversion(typeof(EDataEntryType), typeof(BitmapSource))]
    public class ConverterProjectItemToSmallImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed at every comparison and nothing catches, so a null or
            // non-EDataEntryType value throws out of Convert instead of yielding null.
            if (EDataEntryType.Client == (EDataEntryType)value)
            {
                return BrarerixWPFUtilities.ToBitmapSource(Resources.client_16x16);
            }
            if (EDataEntryType.Log == (EDataEntryType)value)
            {
                return BrarerixWPFUtilities.ToBitmapSource(Resources.site_16x16);
            }
            if (EDataEntryType.Graph == (EDataEntryType)value)
            {
                return BrarerixWPFUtilities.ToBitmapSource(Resources.billing_16x16);
            }
            if (EDataEntryType.Measurement == (EDataEntryType)value)
            {
                // Measurement and SessionConfiguration share this same image.
                return BrarerixWPFUtilities.ToBitmapSource(Resources.messungen1_16x16);
            }
            if (EDataEntryType.Property == (EDataEntryType)value)
            {
                return BrarerixWPFUtilities.ToBitmapSource(Resources.otherdata_16x16);
            }
            if (EDataEntryType.SessionConfiguration == (EDataEntryType)value)
            {
                return BrarerixWPFUtilities.ToBitmapSource(Resources.messungen1_16x16);
            }
            if (EDataEntryType.GeneralAdvertorial == (EDataEntryType)value)
            {
                // Only this type uses a 32x32 resource; the others use 16x16 ones.
                return BrarerixWPFUtilities.ToBitmapSource(Resources.auto_32x32);
            }
            return null;
        }

        /// <summary>
        /// Binding back is not supported, so this converter suits one-way bindings only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
