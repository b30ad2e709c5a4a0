namespace DraveLio.Core.Resources {
    public partial class Resources {
        
        public static string TextVolumenStromRadius {
            get {
                return ResourceManager.GetString("TextVolumenStromRadius", resourceCulture);
            }
        }
        
        public static string TextWaitWaitCheckUntilTaskTerminated {
            get {
                return ResourceManager.GetString("TextWaitWaitCheckUntilTaskTerminated", resourceCulture);
            }
        }
        
        public static string TextWasseraktivitaet {
            get {
                return ResourceManager.GetString("TextWasseraktivitaet", resourceCulture);
            }
        }
        
        public static string TextWasseraktivitaetDescription {
            get {
                return ResourceManager.GetString("TextWasseraktivitaetDescription", resourceCulture);
            }
        }
        
        public static string TextWaterMarkChargeLocation {
            get {
                return ResourceManager.GetString("TextWaterMarkChargeLocation", resourceCulture);
            }
        }
        
        public static string TextWaterMarkChargeName {
            get {
                return ResourceManager.GetString("TextWaterMarkChargeName", resourceCulture);
            }
        }
        
        public static string TextWaterMarkChargeNotes {
            get {
                return ResourceManager.GetString("TextWaterMarkChargeNotes", resourceCulture);
            }
        }
        
        public static string TextWaterMarkChartTitle {
            get {
                return ResourceManager.GetString("TextWaterMarkChartTitle", resourceCulture);
            }
        }
        
        public static string TextWaterMarkComboBoxTemplate {
            get {
                return ResourceManager.GetString("TextWaterMarkComboBoxTemplate", resourceCulture);
            }
        }
        
        public static string TextWaterMarkEnterChartTitle {
            get {
                return ResourceManager.GetString("TextWaterMarkEnterChartTitle", resourceCulture);
            }
        }
        
        public static string TextWaterMarkEnterCityTown {
            get {
                return ResourceManager.GetString("TextWaterMarkEnterCityTown", resourceCulture);
            }
        }
        
        public static string TextWaterMarkEnterCountry {
            get {
                return ResourceManager.GetString("TextWaterMarkEnterCountry", resourceCulture);
            }
        }
        
        public static string TextWaterMarkEnterCustomerHomePage {
            get {
                return ResourceManager.GetString("TextWaterMarkEnterCustomerHomePage", resourceCulture);
            }
        }
        
        public static string TextWatermarkEnterCustomerName {
            get {
                return ResourceManager.GetString("TextWatermarkEnterCustomerName", resourceCulture);
            }
        }
        
        public static string TextWaterMarkEnterEmailAddress {
            get {
                return ResourceManager.GetString("TextWaterMarkEnterEmailAddress", resourceCulture);
            }
        }
        
        public static string TextWaterMarkEnterPostalCode {
            get {
                return ResourceManager.GetString("TextWaterMarkEnterPostalCode", resourceCulture);
            }
        }
        
        public static string TextWaterMarkEnterProjectMetadata {
            get {
                return ResourceManager.GetString("TextWaterMarkEnterProjectMetadata", resourceCulture);
            }
        }
        
        public static string TextWatermarkEnterShortDescription {
            get {
                return ResourceManager.GetString("TextWatermarkEnterShortDescription", resourceCulture);
            }
        }
        
        public static string TextWatermarkEnterShortHeader {
            get {
                return ResourceManager.GetString("TextWatermarkEnterShortHeader", resourceCulture);
            }
        }
        
        public static string TextWaterMarkEnterStreetAddress {
            get {
                return ResourceManager.GetString("TextWaterMarkEnterStreetAddress", resourceCulture);
            }
        }
        
        public static string TextWaterMarkEnterTelephoneNo {
            get {
                return ResourceManager.GetString("TextWaterMarkEnterTelephoneNo", resourceCulture);
            }
        }
        
        public static string TextWaterMarkLeftAxis {
            get {
                return ResourceManager.GetString("TextWaterMarkLeftAxis", resourceCulture);
            }
        }
        
        public static string TextWaterMarkLeftAxisLabel {
            get {
                return ResourceManager.GetString("TextWaterMarkLeftAxisLabel", resourceCulture);
            }
        }
        
        public static string TextXAxis {
            get {
                return ResourceManager.GetString("TextXAxis", resourceCulture);
            }
        }
        
        public static string TextXAxisCategory {
            get {
                return ResourceManager.GetString("TextXAxisCategory", resourceCulture);
            }
        }
        
        public static string TextXAxisDateTimeContinuousCategory {
            get {
                return ResourceManager.GetString("TextXAxisDateTimeContinuousCategory", resourceCulture);
            }
        }
        
        public static string TextXAxisNumericContinuousCategory {
            get {
                return ResourceManager.GetString("TextXAxisNumericContinuousCategory", resourceCulture);
            }
        }
        
        public static string TextXYAscheneigenschaften {
            get {
                return ResourceManager.GetString("TextXYAscheneigenschaften", resourceCulture);
            }
        }
        
        public static string TextXYAxisLabelPropertiesTitle {
            get {
                return ResourceManager.GetString("TextXYAxisLabelPropertiesTitle", resourceCulture);
            }
        }
        
        public static string TextXYEigenschaftenFirstAxis {
            get {
                return ResourceManager.GetString("TextXYEigenschaftenFirstAxis", resourceCulture);
            }
        }
        
        public static string TextXYEigenschaftenFirstRightAxis {
            get {
                return ResourceManager.GetString("TextXYEigenschaftenFirstRightAxis", resourceCulture);
            }
        }
        
        public static string TextXYEigenschaftenSecondAxis {
            get {
                return ResourceManager.GetString("TextXYEigenschaftenSecondAxis", resourceCulture);
            }
        }
        
        public static string TextXYEigenschaftenSecondRightAxis {
            get {
                return ResourceManager.GetString("TextXYEigenschaftenSecondRightAxis", resourceCulture);
            }
        }
        
        public static string TextXYEigenschaftenThirdAxis {
            get {
                return ResourceManager.GetString("TextXYEigenschaftenThirdAxis", resourceCulture);
            }
        }
        
        public static string TextYAxis {
            get {
                return ResourceManager.GetString("TextYAxis", resourceCulture);
            }
        }
        
        public static string TextYAxisLabelTitle {
            get {
                return ResourceManager.GetString("TextYAxisLabelTitle", resourceCulture);
            }
        }
        
        public static string TextYAxisMaximumLabel {
            get {
                return ResourceManager.GetString("TextYAxisMaximumLabel", resourceCulture);
            }
        }
        
        public static string TextYAxisMinimumLabel {
            get {
                return ResourceManager.GetString("TextYAxisMinimumLabel", resourceCulture);
            }
        }
        
        public static string TextZeilenNummer {
            get {
                return ResourceManager.GetString("TextZeilenNummer", resourceCulture);
            }
        }
        
        public static string TextZeilenNummerContent {
            get {
                return ResourceManager.GetString("TextZeilenNummerContent", resourceCulture);
            }
        }
        
        public static string TextZipSdCardContentDescription {
            get {
                return ResourceManager.GetString("TextZipSdCardContentDescription", resourceCulture);
            }
        }
        
        public static string TextZipSdCardContentHeader {
            get {
                return ResourceManager.GetString("TextZipSdCardContentHeader", resourceCulture);
            }
        }
        
        public static string TextZoomBothXYAxis {
            get {
                return ResourceManager.GetString("TextZoomBothXYAxis", resourceCulture);
            }
        }
        
        public static string TextZoomBothXYAxisSubContent {
            get {
                return ResourceManager.GetString("TextZoomBothXYAxisSubContent", resourceCulture);
            }
        }
        
        public static string TextZoomXAxis {
            get {
                return ResourceManager.GetString("TextZoomXAxis", resourceCulture);
            }
        }
        
        public static string TextZoomXAxisSubContent {
            get {
                return ResourceManager.GetString("TextZoomXAxisSubContent", resourceCulture);
            }
        }
        
        public static string TextZoomYAxis {
            get {
                return ResourceManager.GetString("TextZoomYAxis", resourceCulture);
            }
        }
        
        public static string TextZoomYAxisSubContent {
            get {
                return ResourceManager.GetString("TextZoomYAxisSubContent", resourceCulture);
            }
        }
        
        public static string TexxtAutomaticPressureLongName {
            get {
                return ResourceManager.GetString("TexxtAutomaticPressureLongName", resourceCulture);
            }
        }
        
        public static string TexxtAutomaticPressureShortName {
            get {
                return ResourceManager.GetString("TexxtAutomaticPressureShortName", resourceCulture);
            }
        }
        
        public static string TexxtManualPressureLongName {
            get {
                return ResourceManager.GetString("TexxtManualPressureLongName", resourceCulture);
            }
        }
        
        public static string TexxtManualPressureShortName {
            get {
                return ResourceManager.GetString("TexxtManualPressureShortName", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap trash_32 {
            get {
                object obj = ResourceManager.GetObject("trash_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap update_48x48 {
            get {
                object obj = ResourceManager.GetObject("update_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap usb_icon_48x48 {
            get {
                object obj = ResourceManager.GetObject("usb_icon_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap usbconnected_48x48 {
            get {
                object obj = ResourceManager.GetObject("usbconnected_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap user_48x48_icon {
            get {
                object obj = ResourceManager.GetObject("user_48x48_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap warning_24x24 {
            get {
                object obj = ResourceManager.GetObject("warning_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string XMaxLabel {
            get {
                return ResourceManager.GetString("XMaxLabel", resourceCulture);
            }
        }
        
        public static string XMaxLabelToolTip {
            get {
                return ResourceManager.GetString("XMaxLabelToolTip", resourceCulture);
            }
        }
        
        public static string XMinLabel {
            get {
                return ResourceManager.GetString("XMinLabel", resourceCulture);
            }
        }
        
        public static string XMinLabelToolTip {
            get {
                return ResourceManager.GetString("XMinLabelToolTip", resourceCulture);
            }
        }
        
        public static string XTickNumber {
            get {
                return ResourceManager.GetString("XTickNumber", resourceCulture);
            }
        }
        
        public static string XTickNumberToolTip {
            get {
                return ResourceManager.GetString("XTickNumberToolTip", resourceCulture);
            }
        }
        
        public static string YLabel {
            get {
                return ResourceManager.GetString("YLabel", resourceCulture);
            }
        }
        
        public static string YLabelToolTip {
            get {
                return ResourceManager.GetString("YLabelToolTip", resourceCulture);
            }
        }
        
        public static string YMaxLabel {
            get {
                return ResourceManager.GetString("YMaxLabel", resourceCulture);
            }
        }
        
        public static string YMaxLabelToolTip {
            get {
                return ResourceManager.GetString("YMaxLabelToolTip", resourceCulture);
            }
        }
        
        public static string YMinLabel {
            get {
                return ResourceManager.GetString("YMinLabel", resourceCulture);
            }
        }
        
        public static string YMinLabelToolTip {
            get {
                return ResourceManager.GetString("YMinLabelToolTip", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap zipfile {
            get {
                object obj = ResourceManager.GetObject("zipfile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap zoom_48 {
            get {
                object obj = ResourceManager.GetObject("zoom_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht nach einer lokalisierten Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap usb_comm_link_broken_48x48 {
            get {
                object obj = ResourceManager.GetObject("usb_comm_link_broken_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
