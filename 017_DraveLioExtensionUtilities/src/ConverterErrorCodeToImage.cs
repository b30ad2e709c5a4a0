/*
 * Chooses a status icon for an error code and returns it as a path string rather than an image.
 * Convert unboxes the value to EnErrorCode. GetImagePath then maps it through a switch to one of
 * six 16x16 PNGs inside the DraveLio.Extension.Utilities assembly. Every code without a case gets
 * warning-16x16.png.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    [ValueConversion(typeof(EnErrorCode), typeof(string))]
    public class ConverterErrorCodeToImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var errorCode = (EnErrorCode)value;
            return GetImagePath(errorCode);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The strings use WPF's relative pack URI form, "/AssemblyName;component/path". A target
        /// such as Image.Source can resolve them through its type converter, because the assembly
        /// is named explicitly.
        /// </summary>
        private string GetImagePath(EnErrorCode errorcode)
        {
            var resultTxt = "";
            switch (errorcode)
            {
                // Several codes share icons. error-16x16.png covers CalNoCalibrationDiff,
                // CalFactorNoValidNumber, Calfactor01 and BrarerixMachineSetNotPossible.
                // fatalerror-16x16.png covers CalFactorZero and CalLevelTooHight.
                case EnErrorCode.CalNoCalibrationDiff:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/error-16x16.png";
                    break;
                case EnErrorCode.CalFactorZero:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/fatalerror-16x16.png";
                    break;
                case EnErrorCode.CalLevelTooHight:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/fatalerror-16x16.png";
                    break;
                case EnErrorCode.CalFactorNoValidNumber:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/error-16x16.png";
                    break;
                case EnErrorCode.Calfactor01:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/error-16x16.png";
                    break;
                // no_sd_card-16x16.png covers both SD cases and also BrarerixFlashEraseManualEnd.
                // The manual erase start and abort use info-16x16.png instead.
                case EnErrorCode.ConMeasmodespecIsSD:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/no_sd_card-16x16.png";
                    break;
                case EnErrorCode.ConReportSDFileNotExists:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/no_sd_card-16x16.png";
                    break;
                // BrarerixMachineReceivedInterrupt is the only code mapped to enter-16x16.png.
                case EnErrorCode.BrarerixMachineReceivedInterrupt:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/enter-16x16.png";
                    break;
                case EnErrorCode.BrarerixMachineSetNotPossible:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/error-16x16.png";
                    break;
                // FwUpdateSuccessful shares info-16x16.png with the manual flash erase start and
                // abort codes.
                case EnErrorCode.FwUpdateSuccessful:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/info-16x16.png";
                    break;
                case EnErrorCode.BrarerixFlashEraseManualAbort:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/info-16x16.png";
                    break;
                case EnErrorCode.BrarerixFlashEraseManualStart:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/info-16x16.png";
                    break;
                case EnErrorCode.BrarerixFlashEraseManualEnd:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/no_sd_card-16x16.png";
                    break;
                // Any code not listed above, including ones that have no case yet, shows the
                // warning icon.
                default:
                    resultTxt = "/DraveLio.Extension.Utilities;component/Resources/warning-16x16.png";
                    break;
            }
            return resultTxt;
        }
    }
}
