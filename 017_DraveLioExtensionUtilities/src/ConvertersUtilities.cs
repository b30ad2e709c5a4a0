/*
 * Holds WPF value converters that turn bound values into display text, image pack URI strings or
 * bitmaps: error codes become severity labels, device objects become connection or firmware
 * messages and icons, and material group, sensor and data entry names become translated text or
 * images. The converters share no state with each other; the two translation converters read the
 * current language ID from AppDataContext.MainViewModel on every call. Most Convert methods wrap
 * their work in a try/catch that swallows any exception and returns whatever the result variable
 * held at that moment. ConverterErrorCodeToSeverity and ConverterProjectItemToLargeImage unbox the
 * value directly, so an unexpected value throws out of Convert. Every ConvertBack either throws
 * NotImplementedException or returns null, so these converters only suit one-way bindings.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Core;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Model.Devices;
using DraveLio.UIs.Interfaces;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace DraveLio.Extension.Utilities
{
    /// <summary>
    /// Convert EnErrorCode to severity text. 
    /// </summary>
    [ValueConversion(typeof(EnErrorCode), typeof(String))]
    public class ConverterErrorCodeToSeverity : IValueConverter
    {
        /// <summary>
        /// Convert EnErrorCode to severity text.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast: a null value throws NullReferenceException and a boxed value of
            // another type throws InvalidCastException, and neither is caught here.
            EnErrorCode errorcode = (EnErrorCode)value;

            return GetErrorCodeToSeverity(errorcode);
        }

        /// <summary>
        /// Throws on every call, so a two-way binding that pushes a value back through this
        /// converter fails.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private string GetErrorCodeToSeverity(EnErrorCode errorcode)
        {
            string result = "";

            // Each code maps to one of three resource strings. Error,
            // ReportPrintEngineApplicationFileNotFound, PrintReportTemplate_CannotWriteToFile and
            // ExceptionDatabaseURLNotAvailable give the error text. Warning and
            // WarningDoYouWantToReplaceTheDocumentExist give the warning text. The other listed
            // codes and every unlisted code fall to the information text. Every path assigns
            // result, so the empty initial value is never returned.
            switch (errorcode)
            {
                case EnErrorCode.Error:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesError;
                    break;
                case EnErrorCode.ReportPrintEngineApplicationFileNotFound:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesError;
                    break;
                case EnErrorCode.NewVersionAviableMessage:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesInformation;
                    break;
                case EnErrorCode.PrintInvoiceReportTemplate_CannotWriteToFile:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesInformation;
                    break;
                case EnErrorCode.PrintReportTemplate_CannotWriteToFile:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesError;
                    break;
                case EnErrorCode.Warning:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesWarning;
                    break;
                case EnErrorCode.WarningDoYouWantToReplaceTheDocumentExist:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesWarning;
                    break;
                case EnErrorCode.PrintDocumentsFileName:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesInformation;
                    break;
                case EnErrorCode.ExceptionDataSupportIsNotAllowToDelete:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesInformation;
                    break;
                case EnErrorCode.ExceptionDatabaseURLNotAvailable:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesError;
                    break;
                default:
                    result = global::DraveLio.Core.Resources.Resources.TextResourcesInformation;
                    break;
            }

            return result;
        }

    }

    /// <summary>
    /// Convert ABrarerixDevice to text (message) for device Icon. 
    /// </summary>
    public class ConverterDeviceConnectedText : IValueConverter
    {
        /// <summary>
        /// Convert ABrarerixDevice to text (message) for device Icon. 
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Using as instead of a cast means a null or non-device value becomes null here
            // instead of throwing.
            ABrarerixDevice device = value as ABrarerixDevice;
            String result = "";
            // If a resource format string has an invalid placeholder, the FormatException is
            // swallowed. The result then keeps the connected message when only the second Format
            // fails, or stays empty when the first one fails.
            try
            {
                // The serial number, or "-" when the device or its serial number is null. For
                // example, a null device yields "-", and that value flows into the not-connected
                // message.
                string expression = string.Format("{0}", device?.DeviceSerialNumber ?? "-");
                // The connected message is always built first and is overwritten below whenever
                // the device is null or reports that it is not connected.
                result = string.Format(DraveLio.Core.Resources.Resources.TextDeviceIsoConnectedMessage, expression);
                if (device == null || !device.IsDeviceConnected)
                {
                    result = string.Format(DraveLio.Core.Resources.Resources.TextDeviceIsNotConnectedMessage, expression);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Not supported; returns null. 
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Convert BrarerixDevice firmware status to text (message). 
    /// </summary>
    public class ConverterNeedToUpdateOrUpgradeText : IValueConverter
    {
        /// <summary>
        /// Convert BrarerixDevice firmware status to text (message). 
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BrarerixDevice brarerixDevice = value as BrarerixDevice;
            String result = "";
            // Only BrarerixDevice instances get a message; any other ABrarerixDevice subtype or
            // null shows an empty string.
            if (brarerixDevice == null)
            {
                return "";
            }

            // The checks run in a fixed order and the first match wins. The five explicit statuses
            // are tested before the cloud check, so that check only runs for other statuses, and
            // None gets its text only when the cloud check returns false. For example, status None
            // with a true cloud check shows the reflash text. A status that matches no branch
            // leaves the empty string.
            try
            {
                if (brarerixDevice.CurrentFirmwareStatus == EFirmwareDeviceStatus.NewVersion)
                {
                    result = global::DraveLio.Core.Resources.Resources.TextNewFirmWareUpgrade;
                }
                else if (brarerixDevice.CurrentFirmwareStatus == EFirmwareDeviceStatus.OldVersion)
                {
                    result = global::DraveLio.Core.Resources.Resources.TextNewFirmWareUpdate;
                }
                else if (brarerixDevice.CurrentFirmwareStatus == EFirmwareDeviceStatus.LastVersion)
                {
                    result = global::DraveLio.Core.Resources.Resources.TextFirmWareUpToDate;
                }
                else if (brarerixDevice.CurrentFirmwareStatus == EFirmwareDeviceStatus.NotSpecialDevice)
                {
                    // The invalid-device text is a format string that takes the device serial
                    // number as its single argument.
                    result = string.Format(global::DraveLio.Core.Resources.Resources.TextMessageBoxTitleDeviceInvalid, brarerixDevice.DeviceSerialNumber);
                }
                else if (brarerixDevice.CurrentFirmwareStatus == EFirmwareDeviceStatus.FileDownlaodError)
                {
                    result = global::DraveLio.Core.Resources.Resources.TextMessageServerParsingError;
                }
                else if (brarerixDevice.IsNonVersioningFirmwareVersionFoundInPelnonoOtaCloud())
                {
                    result = global::DraveLio.Core.Resources.Resources.TextReflashDeviceFirmare;
                }
                else if (brarerixDevice.CurrentFirmwareStatus == EFirmwareDeviceStatus.None)
                {
                    result = global::DraveLio.Core.Resources.Resources.TextDeviceFirmwareStatusNotActual;
                }
            }
            catch (Exception)
            {
            }

            // Empty when no branch matched or an exception was thrown before a branch assigned a
            // message.
            return result;
        }

        /// <summary>
        /// Not supported; returns null. 
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Convert BrarerixDevice firmware status to image source. 
    /// </summary>
    public class ConverterUpdateImageSource : IValueConverter
    {
        /// <summary>
        /// Convert BrarerixDevice firmware status to image source. 
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The result is a pack URI string, not an image object. It defaults to the cancel
            // icon, which is kept for every status not handled by the switch below.
            string result = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/cancel2-24x24.png";

            try
            {
                BrarerixDevice brarerixDevice = value as BrarerixDevice;
                if (brarerixDevice == null)
                {
                    // A null or non-BrarerixDevice value returns the same cancel icon URI as the
                    // default.
                    return "pack://application:,,,/DraveLio.Core.Resources;component/Resources/cancel2-24x24.png";
                }

                // Only NewVersion and OldVersion switch to the check icon. All other statuses,
                // including LastVersion and None, keep the cancel icon.
                switch (brarerixDevice.CurrentFirmwareStatus)
                {
                    case EFirmwareDeviceStatus.NewVersion:
                        result = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/check-icon-48x48.png";
                        break;

                    case EFirmwareDeviceStatus.OldVersion:
                        result = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/check-icon-48x48.png";
                        break;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Not supported; returns null. 
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return null;
        }
    }

    #region Dialog Library Converters 

    /// <summary>
    /// Translate material group names ( HOLZ , BAU , ALLE ) to the current language.
    /// </summary>
    public class ConverterMessObjectTranslation : IValueConverter
    {
        /// <summary>
        /// Translate material group names ( HOLZ , BAU , ALLE ) to the current language. 
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // The keys are upper case because the input is upper-cased before it is compared with
            // them.
            string HOLZ = "HOLZ";
            string BAU = "BAU";
            string ALLE = "ALLE";
            // This is the fallback result when the language ID cannot be read or the value is not
            // a string, because the exception occurs before tagetString is reassigned.
            string tagetString = "Other Materials";
            try
            {
                string localLanguage = AppDataContext.MainViewModel.LanguageID;
                // From here on, tagetString holds the caller's value. A null value throws on the
                // ToUpper call below and the converter then returns null. A null language ID
                // throws at the first Equals and the input is returned unchanged.
                tagetString = (string)value;
                // Uses current-culture upper-casing, so "holz" and "Holz" both become "HOLZ" for
                // the comparisons below.
                string tempString = tagetString.ToUpper();

                // The German check ignores case, but only ALLE is rewritten. HOLZ and BAU pass
                // through in the caller's original casing. Because "de" never equals "en", "fr" or
                // "es", the chain below then leaves the value alone.
                if (localLanguage.Equals("de", StringComparison.OrdinalIgnoreCase))
                {
                    if (tempString.Equals(ALLE))
                    {
                        tagetString = "Andere Materialien";
                    }
                }

                // These language comparisons are ordinal and case-sensitive, so an ID such as "EN"
                // or an unlisted language returns the input unchanged.
                if (localLanguage.Equals("en"))
                {
                    // Example: value "holz" with language "en" becomes "HOLZ" in tempString and
                    // matches here, so the result is "Wood".
                    if (String.Equals(tempString, HOLZ, StringComparison.OrdinalIgnoreCase))
                    {
                        tagetString = "Wood";
                    }
                    else if (String.Equals(tempString, BAU, StringComparison.OrdinalIgnoreCase))
                    {
                        tagetString = "Construction";
                    }
                    else if (String.Equals(tempString, ALLE, StringComparison.OrdinalIgnoreCase))
                    {
                        tagetString = "Other Materials";
                    }
                }
                else if (localLanguage.Equals("fr"))
                {
                    if (String.Equals(tempString, HOLZ, StringComparison.OrdinalIgnoreCase))
                    {
                        tagetString = "Bois";
                    }
                    else if (String.Equals(tempString, BAU, StringComparison.OrdinalIgnoreCase))
                    {
                        tagetString = "Construction";
                    }
                    else if (String.Equals(tempString, ALLE, StringComparison.OrdinalIgnoreCase))
                    {
                        tagetString = "Autres matériaux";
                    }
                }
                else if (localLanguage.Equals("es"))
                {
                    if (String.Equals(tempString, HOLZ, StringComparison.OrdinalIgnoreCase))
                    {
                        tagetString = "El madera";
                    }
                    else if (String.Equals(tempString, BAU, StringComparison.OrdinalIgnoreCase))
                    {
                        tagetString = "Construction";
                    }
                    else if (String.Equals(tempString, ALLE, StringComparison.OrdinalIgnoreCase))
                    {
                        tagetString = "Otros materiales";
                    }
                }
            }
            catch (Exception)
            {
            }

            // Either a translation, the unchanged input (with its original casing), null for a
            // null input, or the "Other Materials" fallback.
            return tagetString;
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Translate sensor (Sonde) names to the current language. 
    /// </summary>
    public class ConverterSondeTranslation : IValueConverter
    {
        /// <summary>
        /// Translate sensor (Sonde) names to the current language. 
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // Returned only when an exception occurs before the value is read, such as a
            // non-string value or an unavailable MainViewModel.
            string resultString = "";
            try
            {
                string localLanguage = AppDataContext.MainViewModel.LanguageID;
                // A null value stays null. If the language matches a branch below, the Equals call
                // on null throws and is swallowed, so null is returned in every case.
                resultString = (string)value;

                // Only the exact, case-sensitive name "Widerstand" is translated, and only for
                // "en", "fr", "es" or "de". Any other name or language returns the input
                // unchanged. For example, "Widerstand" with "de" becomes "Widerstandssensor".
                if (localLanguage.Equals("en"))
                {
                    if (resultString.Equals("Widerstand"))
                    {
                        resultString = "resistance sensor";
                    }
                }
                else if (localLanguage.Equals("fr"))
                {
                    if (resultString.Equals("Widerstand"))
                    {
                        resultString = "Capteur à résistance";
                    }
                }
                else if (localLanguage.Equals("es"))
                {
                    if (resultString.Equals("Widerstand"))
                    {
                        resultString = "Sensor de resistencia";
                    }
                }
                else if (localLanguage.Equals("de"))
                {
                    if (resultString.Equals("Widerstand"))
                    {
                        resultString = "Widerstandssensor";
                    }
                }

            }
            catch (Exception)
            {
            }

            return resultString;
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Convert  Project Item To Large Image 
    /// </summary>
    [ValueConversion(typeof(ICoreAppsBase), typeof(BitmapSource))]
    public class ConverterProjectItemToLargeImage : IValueConverter
    {
        /// <summary>
        /// Convert data entry type ( Client , Site , Bill , Material , Other , Measure , Add ) to Image. 
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // Unboxing cast to EDataEntryType: a null value or a value of any other type throws
            // out of Convert, because there is no try/catch here.
            EDataEntryType etype = (EDataEntryType)value;
            // The checks test one enum member each in sequence, and the first match returns its
            // resource image converted through ToBitmapSource.
            if (EDataEntryType.Client == etype)
            {
                return Resources.Client_32x32.ToBitmapSource();
            }

            etype = (EDataEntryType)value;
            if (EDataEntryType.Site == etype)
            {
                return Resources.site_32x32.ToBitmapSource();
            }

            etype = (EDataEntryType)value;
            if (EDataEntryType.Bill == etype)
            {
                return Resources.billing_32x32.ToBitmapSource();
            }

            etype = (EDataEntryType)value;
            if (EDataEntryType.Material == etype)
            {
                return Resources.data_32x32.ToBitmapSource();
            }

            etype = (EDataEntryType)value;
            if (EDataEntryType.Other == etype)
            {
                // Other is the only type that uses the resource named with 24x24; the rest use
                // 32x32 resources.
                return Resources.otherdata_24x24.ToBitmapSource();
            }

            etype = (EDataEntryType)value;
            if (EDataEntryType.Measure == etype)
            {
                return Resources.messungen_32x32.ToBitmapSource();
            }

            etype = (EDataEntryType)value;
            if (EDataEntryType.Add == etype)
            {
                return Resources.data_2_32x32.ToBitmapSource();
            }

            // Any EDataEntryType value outside these seven returns null, so the bound image shows
            // nothing.
            return null;
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Throws on every call, so the binding must be one-way.
            throw new NotImplementedException();
        }
    }

    #endregion
}
