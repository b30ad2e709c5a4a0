namespace DraveLio.Core.Resources {
    public partial class Resources {

        public static string TextFastLinesSeriesType {
            get {
                return ResourceManager.GetString("TextFastLinesSeriesType", resourceCulture);
            }
        }
        
        public static string TextFeatureDeactivatedMessage {
            get {
                return ResourceManager.GetString("TextFeatureDeactivatedMessage", resourceCulture);
            }
        }
        
        public static string TextFeatureDeactivatedTitle {
            get {
                return ResourceManager.GetString("TextFeatureDeactivatedTitle", resourceCulture);
            }
        }
        
        public static string TextFeatureFreischaltungDescription {
            get {
                return ResourceManager.GetString("TextFeatureFreischaltungDescription", resourceCulture);
            }
        }
        
        public static string TextFeatureFreischaltungHeader {
            get {
                return ResourceManager.GetString("TextFeatureFreischaltungHeader", resourceCulture);
            }
        }
        
        public static string TextFeaturesDesignation {
            get {
                return ResourceManager.GetString("TextFeaturesDesignation", resourceCulture);
            }
        }
        
        public static string TextFeaturesHeader {
            get {
                return ResourceManager.GetString("TextFeaturesHeader", resourceCulture);
            }
        }
        
        public static string TextFileIsBeeingDeleted {
            get {
                return ResourceManager.GetString("TextFileIsBeeingDeleted", resourceCulture);
            }
        }
        
        public static string TextFilesDeletedHeader {
            get {
                return ResourceManager.GetString("TextFilesDeletedHeader", resourceCulture);
            }
        }
        
        public static string TextFileWillBeExportToDescription {
            get {
                return ResourceManager.GetString("TextFileWillBeExportToDescription", resourceCulture);
            }
        }
        
        public static string TextFirmaAdresse {
            get {
                return ResourceManager.GetString("TextFirmaAdresse", resourceCulture);
            }
        }
        
        public static string TextFirmaName {
            get {
                return ResourceManager.GetString("TextFirmaName", resourceCulture);
            }
        }
        
        public static string TextFirmareUpdateRecentlyConnectedDevice {
            get {
                return ResourceManager.GetString("TextFirmareUpdateRecentlyConnectedDevice", resourceCulture);
            }
        }
        
        public static string TextFirmwareBootloaderMode {
            get {
                return ResourceManager.GetString("TextFirmwareBootloaderMode", resourceCulture);
            }
        }
        
        public static string TextFirmwareGroup {
            get {
                return ResourceManager.GetString("TextFirmwareGroup", resourceCulture);
            }
        }
        
        public static string TextFirmwareIsBeingUpdated {
            get {
                return ResourceManager.GetString("TextFirmwareIsBeingUpdated", resourceCulture);
            }
        }
        
        public static string TextFirmwareNoUpdate {
            get {
                return ResourceManager.GetString("TextFirmwareNoUpdate", resourceCulture);
            }
        }
        
        public static string TextFirmwareOK {
            get {
                return ResourceManager.GetString("TextFirmwareOK", resourceCulture);
            }
        }
        
        public static string TextFirmWareToolTipTitle {
            get {
                return ResourceManager.GetString("TextFirmWareToolTipTitle", resourceCulture);
            }
        }
        
        public static string TextFirmWareUpdate {
            get {
                return ResourceManager.GetString("TextFirmWareUpdate", resourceCulture);
            }
        }
        
        public static string TextFirmwareUpdateAvailable {
            get {
                return ResourceManager.GetString("TextFirmwareUpdateAvailable", resourceCulture);
            }
        }
        
        public static string TextFirmWareUpdateDescription {
            get {
                return ResourceManager.GetString("TextFirmWareUpdateDescription", resourceCulture);
            }
        }
        
        public static string TextFirmwareUpdateRecentlyText {
            get {
                return ResourceManager.GetString("TextFirmwareUpdateRecentlyText", resourceCulture);
            }
        }
        
        public static string TextFirmWareUpdateTitle {
            get {
                return ResourceManager.GetString("TextFirmWareUpdateTitle", resourceCulture);
            }
        }
        
        public static string TextFirmwareUpdateWait {
            get {
                return ResourceManager.GetString("TextFirmwareUpdateWait", resourceCulture);
            }
        }
        
        public static string TextFirmwareUpgradeAvailable {
            get {
                return ResourceManager.GetString("TextFirmwareUpgradeAvailable", resourceCulture);
            }
        }
        
        public static string TextFirmwareUpgradeRecentlyText {
            get {
                return ResourceManager.GetString("TextFirmwareUpgradeRecentlyText", resourceCulture);
            }
        }
        
        public static string TextFirmWareUpToDate {
            get {
                return ResourceManager.GetString("TextFirmWareUpToDate", resourceCulture);
            }
        }
        
        public static string TextFirmwareVersion {
            get {
                return ResourceManager.GetString("TextFirmwareVersion", resourceCulture);
            }
        }
        
        public static string TextFirstRightVerticalYAxis {
            get {
                return ResourceManager.GetString("TextFirstRightVerticalYAxis", resourceCulture);
            }
        }
        
        public static string TextFirstSensor {
            get {
                return ResourceManager.GetString("TextFirstSensor", resourceCulture);
            }
        }
        
        public static string TextFirstVerticalYAxis {
            get {
                return ResourceManager.GetString("TextFirstVerticalYAxis", resourceCulture);
            }
        }
        
        public static string TextFollowingExceptionOccurred {
            get {
                return ResourceManager.GetString("TextFollowingExceptionOccurred", resourceCulture);
            }
        }
        
        public static string TextFontWeight {
            get {
                return ResourceManager.GetString("TextFontWeight", resourceCulture);
            }
        }
        
        public static string TextFontWeightSizeBold {
            get {
                return ResourceManager.GetString("TextFontWeightSizeBold", resourceCulture);
            }
        }
        
        public static string TextFontWeightSizeLight {
            get {
                return ResourceManager.GetString("TextFontWeightSizeLight", resourceCulture);
            }
        }
        
        public static string TextFontWeightSizeMedium {
            get {
                return ResourceManager.GetString("TextFontWeightSizeMedium", resourceCulture);
            }
        }
        
        public static string TextFontWeightSizeNormal {
            get {
                return ResourceManager.GetString("TextFontWeightSizeNormal", resourceCulture);
            }
        }
        
        public static string TextFrequentlyAskedQuestions {
            get {
                return ResourceManager.GetString("TextFrequentlyAskedQuestions", resourceCulture);
            }
        }
        
        public static string TextBrarerixAbbrevationDescription {
            get {
                return ResourceManager.GetString("TextBrarerixAbbrevationDescription", resourceCulture);
            }
        }
        
        public static string TextBrarerixAllCh17ImportedImages {
            get {
                return ResourceManager.GetString("TextBrarerixAllCh17ImportedImages", resourceCulture);
            }
        }
        
        public static string TextBrarerixAppDevicesListRelated {
            get {
                return ResourceManager.GetString("TextBrarerixAppDevicesListRelated", resourceCulture);
            }
        }
        
        public static string TextBrarerixDeviceNewAddToList {
            get {
                return ResourceManager.GetString("TextBrarerixDeviceNewAddToList", resourceCulture);
            }
        }
        
        public static string TextBrarerixDeviceNewAddToListDetails {
            get {
                return ResourceManager.GetString("TextBrarerixDeviceNewAddToListDetails", resourceCulture);
            }
        }
        
        public static string TextDraveLioAboutMessage {
            get {
                return ResourceManager.GetString("TextDraveLioAboutMessage", resourceCulture);
            }
        }
        
        public static string TextDraveLioAboutTitle {
            get {
                return ResourceManager.GetString("TextDraveLioAboutTitle", resourceCulture);
            }
        }
        
        public static string TextDraveLioFilesOpenDialog {
            get {
                return ResourceManager.GetString("TextDraveLioFilesOpenDialog", resourceCulture);
            }
        }
        
        public static string TextDraveLioIsBeeingUpdated {
            get {
                return ResourceManager.GetString("TextDraveLioIsBeeingUpdated", resourceCulture);
            }
        }
        
        public static string TextDraveLioMandatoryUpdatesDescription {
            get {
                return ResourceManager.GetString("TextDraveLioMandatoryUpdatesDescription", resourceCulture);
            }
        }
        
        public static string TextDraveLioMandatoryUpdatesTitle {
            get {
                return ResourceManager.GetString("TextDraveLioMandatoryUpdatesTitle", resourceCulture);
            }
        }
        
        public static string TextDraveLioManual {
            get {
                return ResourceManager.GetString("TextDraveLioManual", resourceCulture);
            }
        }
        
        public static string TextDraveLioProChangeHeader {
            get {
                return ResourceManager.GetString("TextDraveLioProChangeHeader", resourceCulture);
            }
        }
        
        public static string TextDraveLioProFaQ {
            get {
                return ResourceManager.GetString("TextDraveLioProFaQ", resourceCulture);
            }
        }
        
        public static string TextDraveLioZipedFiles {
            get {
                return ResourceManager.GetString("TextDraveLioZipedFiles", resourceCulture);
            }
        }
        
        public static string TextBrarerixDocumentationDescription {
            get {
                return ResourceManager.GetString("TextBrarerixDocumentationDescription", resourceCulture);
            }
        }
        
        public static string TextBrarerixDocumentationTitle {
            get {
                return ResourceManager.GetString("TextBrarerixDocumentationTitle", resourceCulture);
            }
        }
        
        public static string TextBrarerixFirmaName {
            get {
                return ResourceManager.GetString("TextBrarerixFirmaName", resourceCulture);
            }
        }
        
        public static string TextBrarerixFirmwareNotFoundDescription {
            get {
                return ResourceManager.GetString("TextBrarerixFirmwareNotFoundDescription", resourceCulture);
            }
        }
        
        public static string TextBrarerixFirmwareNotFoundTitle {
            get {
                return ResourceManager.GetString("TextBrarerixFirmwareNotFoundTitle", resourceCulture);
            }
        }
        
        public static string TextBrarerixProducts {
            get {
                return ResourceManager.GetString("TextBrarerixProducts", resourceCulture);
            }
        }
        
        public static string TextBrarerixReportingTitle {
            get {
                return ResourceManager.GetString("TextBrarerixReportingTitle", resourceCulture);
            }
        }
        
        public static string TextBrarerixReportToc {
            get {
                return ResourceManager.GetString("TextBrarerixReportToc", resourceCulture);
            }
        }
        
        public static string TextBrarerixServiceNotFound {
            get {
                return ResourceManager.GetString("TextBrarerixServiceNotFound", resourceCulture);
            }
        }
        
        public static string TextBrarerixServiceNotFoundDescription {
            get {
                return ResourceManager.GetString("TextBrarerixServiceNotFoundDescription", resourceCulture);
            }
        }
        
        public static string TextGenerateReport {
            get {
                return ResourceManager.GetString("TextGenerateReport", resourceCulture);
            }
        }
        
        public static string TextGenerateReportMessage {
            get {
                return ResourceManager.GetString("TextGenerateReportMessage", resourceCulture);
            }
        }
        
        public static string TextGoNextPage {
            get {
                return ResourceManager.GetString("TextGoNextPage", resourceCulture);
            }
        }
        
        public static string TextGoPreviousPage {
            get {
                return ResourceManager.GetString("TextGoPreviousPage", resourceCulture);
            }
        }
        
        public static string TextGridData {
            get {
                return ResourceManager.GetString("TextGridData", resourceCulture);
            }
        }
        
        public static string TextGridMeasurementPreconfiguration {
            get {
                return ResourceManager.GetString("TextGridMeasurementPreconfiguration", resourceCulture);
            }
        }
        
        public static string TextGridMeasurementReport {
            get {
                return ResourceManager.GetString("TextGridMeasurementReport", resourceCulture);
            }
        }
        
        public static string TextGridMeasurementSnapshotDescription {
            get {
                return ResourceManager.GetString("TextGridMeasurementSnapshotDescription", resourceCulture);
            }
        }
        
        public static string TextGridMeasurementSnapshotTitle {
            get {
                return ResourceManager.GetString("TextGridMeasurementSnapshotTitle", resourceCulture);
            }
        }
        
        public static string TextGridMeasurementTypeDescription {
            get {
                return ResourceManager.GetString("TextGridMeasurementTypeDescription", resourceCulture);
            }
        }
        
        public static string TextGroupBoxGridMeasurementMode {
            get {
                return ResourceManager.GetString("TextGroupBoxGridMeasurementMode", resourceCulture);
            }
        }
        
        public static string TextGroupBoxGridMeasurementModeText {
            get {
                return ResourceManager.GetString("TextGroupBoxGridMeasurementModeText", resourceCulture);
            }
        }
        
        public static string TextH42CheckForUpdate {
            get {
                return ResourceManager.GetString("TextH42CheckForUpdate", resourceCulture);
            }
        }
        
        public static string TextH42Description {
            get {
                return ResourceManager.GetString("TextH42Description", resourceCulture);
            }
        }
        
        public static string TextH42DeviceSerialNumber {
            get {
                return ResourceManager.GetString("TextH42DeviceSerialNumber", resourceCulture);
            }
        }
        
        public static string TextH42DriversHeader {
            get {
                return ResourceManager.GetString("TextH42DriversHeader", resourceCulture);
            }
        }
        
        public static string TextH42Einstellung {
            get {
                return ResourceManager.GetString("TextH42Einstellung", resourceCulture);
            }
        }
        
        public static string TextH42FirmwareUpdateDescription {
            get {
                return ResourceManager.GetString("TextH42FirmwareUpdateDescription", resourceCulture);
            }
        }
        
        public static string TextH42FirmwareUpdateTitle {
            get {
                return ResourceManager.GetString("TextH42FirmwareUpdateTitle", resourceCulture);
            }
        }
        
        public static string TextH42HydrometteSuccessfullUpdate {
            get {
                return ResourceManager.GetString("TextH42HydrometteSuccessfullUpdate", resourceCulture);
            }
        }
        
        public static string TextH42ImportTerminatedDescription {
            get {
                return ResourceManager.GetString("TextH42ImportTerminatedDescription", resourceCulture);
            }
        }
        
        public static string TextH42ImportTerminatedTitle {
            get {
                return ResourceManager.GetString("TextH42ImportTerminatedTitle", resourceCulture);
            }
        }
        
        public static string TextH42NeueFirmwareVerfuegbar {
            get {
                return ResourceManager.GetString("TextH42NeueFirmwareVerfuegbar", resourceCulture);
            }
        }
        
        public static string TextH42ProjectHeader {
            get {
                return ResourceManager.GetString("TextH42ProjectHeader", resourceCulture);
            }
        }
        
        public static string TextH42WorkspaceDescription {
            get {
                return ResourceManager.GetString("TextH42WorkspaceDescription", resourceCulture);
            }
        }
        
        public static string TextH42WorkspaceHeader {
            get {
                return ResourceManager.GetString("TextH42WorkspaceHeader", resourceCulture);
            }
        }
        
        public static string TextHauefigkeit {
            get {
                return ResourceManager.GetString("TextHauefigkeit", resourceCulture);
            }
        }
        
        public static string TextHauefigkeitImage {
            get {
                return ResourceManager.GetString("TextHauefigkeitImage", resourceCulture);
            }
        }
        
        public static string TextHauefigkeitMessDaten {
            get {
                return ResourceManager.GetString("TextHauefigkeitMessDaten", resourceCulture);
            }
        }
        
        public static string TextHeaderAdditionalSensorValues {
            get {
                return ResourceManager.GetString("TextHeaderAdditionalSensorValues", resourceCulture);
            }
        }
        
        public static string TextHeaderBillingAdress {
            get {
                return ResourceManager.GetString("TextHeaderBillingAdress", resourceCulture);
            }
        }
        
        public static string TextHeaderBillingAdressAdd {
            get {
                return ResourceManager.GetString("TextHeaderBillingAdressAdd", resourceCulture);
            }
        }
        
        public static string TextHeaderClienAdress {
            get {
                return ResourceManager.GetString("TextHeaderClienAdress", resourceCulture);
            }
        }
        
        public static string TextHeaderClienAdressAddClient {
            get {
                return ResourceManager.GetString("TextHeaderClienAdressAddClient", resourceCulture);
            }
        }
        
        public static string TextHeaderCountXLabel {
            get {
                return ResourceManager.GetString("TextHeaderCountXLabel", resourceCulture);
            }
        }
        
        public static string TextHeaderCountXLabelDescription {
            get {
                return ResourceManager.GetString("TextHeaderCountXLabelDescription", resourceCulture);
            }
        }
        
        public static string TextHeaderEnableDisableMeasurementData {
            get {
                return ResourceManager.GetString("TextHeaderEnableDisableMeasurementData", resourceCulture);
            }
        }
        
        public static string TextHeaderFooterDescription {
            get {
                return ResourceManager.GetString("TextHeaderFooterDescription", resourceCulture);
            }
        }
        
        public static string TextHeaderFooterMainTitle {
            get {
                return ResourceManager.GetString("TextHeaderFooterMainTitle", resourceCulture);
            }
        }
        
        public static string TextHeaderFooterTitle {
            get {
                return ResourceManager.GetString("TextHeaderFooterTitle", resourceCulture);
            }
        }
        
        public static string TextHeaderImportierteBilder {
            get {
                return ResourceManager.GetString("TextHeaderImportierteBilder", resourceCulture);
            }
        }
        
        public static string TextHeaderLegendPositionBottomCenter {
            get {
                return ResourceManager.GetString("TextHeaderLegendPositionBottomCenter", resourceCulture);
            }
        }
        
        public static string TextHeaderLegendPositionBottomLeft {
            get {
                return ResourceManager.GetString("TextHeaderLegendPositionBottomLeft", resourceCulture);
            }
        }
        
        public static string TextHeaderLegendPositionBottomRight {
            get {
                return ResourceManager.GetString("TextHeaderLegendPositionBottomRight", resourceCulture);
            }
        }
        
        public static string TextHeaderLegendPositionHeader {
            get {
                return ResourceManager.GetString("TextHeaderLegendPositionHeader", resourceCulture);
            }
        }
        
        public static string TextHeaderLegendPositionTopCenter {
            get {
                return ResourceManager.GetString("TextHeaderLegendPositionTopCenter", resourceCulture);
            }
        }
        
        public static string TextHeaderLegendPositionTopLeft {
            get {
                return ResourceManager.GetString("TextHeaderLegendPositionTopLeft", resourceCulture);
            }
        }
        
        public static string TextHeaderLegendPositionTopRight {
            get {
                return ResourceManager.GetString("TextHeaderLegendPositionTopRight", resourceCulture);
            }
        }
        
        public static string TextHeaderMeasurementData {
            get {
                return ResourceManager.GetString("TextHeaderMeasurementData", resourceCulture);
            }
        }
        
        public static string TextHeaderMeasurementDataTitle {
            get {
                return ResourceManager.GetString("TextHeaderMeasurementDataTitle", resourceCulture);
            }
        }
        
        public static string TextHeaderMeasurementSite {
            get {
                return ResourceManager.GetString("TextHeaderMeasurementSite", resourceCulture);
            }
        }
        
        public static string TextHeaderMeasurementSiteAdd {
            get {
                return ResourceManager.GetString("TextHeaderMeasurementSiteAdd", resourceCulture);
            }
        }
        
        public static string TextHeaderOtherData {
            get {
                return ResourceManager.GetString("TextHeaderOtherData", resourceCulture);
            }
        }
        
        public static string TextHeaderOtherDataAdd {
            get {
                return ResourceManager.GetString("TextHeaderOtherDataAdd", resourceCulture);
            }
        }
        
        public static string TextHeaderPalette {
            get {
                return ResourceManager.GetString("TextHeaderPalette", resourceCulture);
            }
        }
        
        public static string TextHeaderPictureMeasurementObject {
            get {
                return ResourceManager.GetString("TextHeaderPictureMeasurementObject", resourceCulture);
            }
        }
        
        public static string TextHeaderShowGridLinesDescription {
            get {
                return ResourceManager.GetString("TextHeaderShowGridLinesDescription", resourceCulture);
            }
        }
        
        public static string TextHeaderShowYVerticalAxis {
            get {
                return ResourceManager.GetString("TextHeaderShowYVerticalAxis", resourceCulture);
            }
        }
        
        public static string TextHeaderShowYVerticalAxisDescription {
            get {
                return ResourceManager.GetString("TextHeaderShowYVerticalAxisDescription", resourceCulture);
            }
        }
        
        public static string TextHeaderStripLinesDescription {
            get {
                return ResourceManager.GetString("TextHeaderStripLinesDescription", resourceCulture);
            }
        }
        
        public static string TextHederUnknowConnectedDevice {
            get {
                return ResourceManager.GetString("TextHederUnknowConnectedDevice", resourceCulture);
            }
        }
        
        public static string TextHeightVolumentStromHelpMenu {
            get {
                return ResourceManager.GetString("TextHeightVolumentStromHelpMenu", resourceCulture);
            }
        }
        
        public static string TextHeightVolumentStromLabel {
            get {
                return ResourceManager.GetString("TextHeightVolumentStromLabel", resourceCulture);
            }
        }
        
        public static string TextHideLegend {
            get {
                return ResourceManager.GetString("TextHideLegend", resourceCulture);
            }
        }
        
        public static string TextHistogram {
            get {
                return ResourceManager.GetString("TextHistogram", resourceCulture);
            }
        }
        
        public static string TextHistogrammDataHeader {
            get {
                return ResourceManager.GetString("TextHistogrammDataHeader", resourceCulture);
            }
        }
        
        public static string TextHumidity {
            get {
                return ResourceManager.GetString("TextHumidity", resourceCulture);
            }
        }
        
        public static string TextHumidityDescription {
            get {
                return ResourceManager.GetString("TextHumidityDescription", resourceCulture);
            }
        }
        
        public static string TextHydrometteCannotResetContent {
            get {
                return ResourceManager.GetString("TextHydrometteCannotResetContent", resourceCulture);
            }
        }
        
        public static string TextHydrometteCannotResetHeader {
            get {
                return ResourceManager.GetString("TextHydrometteCannotResetHeader", resourceCulture);
            }
        }
        
        public static string TextHydrometteCh17BilderImportieren {
            get {
                return ResourceManager.GetString("TextHydrometteCh17BilderImportieren", resourceCulture);
            }
        }
        
        public static string TextHydrometteCH17SerialNumber {
            get {
                return ResourceManager.GetString("TextHydrometteCH17SerialNumber", resourceCulture);
            }
        }
        
        public static string TextHydrometteCH17SprachenExportieren {
            get {
                return ResourceManager.GetString("TextHydrometteCH17SprachenExportieren", resourceCulture);
            }
        }
        
        public static string TextHydrometteConnectedPlugIn {
            get {
                return ResourceManager.GetString("TextHydrometteConnectedPlugIn", resourceCulture);
            }
        }
        
        public static string TextHydromettedPasswordResetted {
            get {
                return ResourceManager.GetString("TextHydromettedPasswordResetted", resourceCulture);
            }
        }
        
        public static string TextHydrometteFaQ {
            get {
                return ResourceManager.GetString("TextHydrometteFaQ", resourceCulture);
            }
        }
        
        public static string TextImageExportedContent {
            get {
                return ResourceManager.GetString("TextImageExportedContent", resourceCulture);
            }
        }
        
        public static string TextImageExportedHeader {
            get {
                return ResourceManager.GetString("TextImageExportedHeader", resourceCulture);
            }
        }
        
        public static string TextImageHasBeenCopiedDescription {
            get {
                return ResourceManager.GetString("TextImageHasBeenCopiedDescription", resourceCulture);
            }
        }
        
        public static string TextImageHasBeenCopiedTitle {
            get {
                return ResourceManager.GetString("TextImageHasBeenCopiedTitle", resourceCulture);
            }
        }
        
        public static string TextImageStretching {
            get {
                return ResourceManager.GetString("TextImageStretching", resourceCulture);
            }
        }
        
        public static string TextImageStretchingMenuItemFill {
            get {
                return ResourceManager.GetString("TextImageStretchingMenuItemFill", resourceCulture);
            }
        }
        
        public static string TextImageStretchingMenuItemNone {
            get {
                return ResourceManager.GetString("TextImageStretchingMenuItemNone", resourceCulture);
            }
        }
        
        public static string TextImageStretchingMenuItemUniform {
            get {
                return ResourceManager.GetString("TextImageStretchingMenuItemUniform", resourceCulture);
            }
        }
        
        public static string TextImageStretchingMenuItemUniformAndFill {
            get {
                return ResourceManager.GetString("TextImageStretchingMenuItemUniformAndFill", resourceCulture);
            }
        }
        
        public static string TextImageStretchValues {
            get {
                return ResourceManager.GetString("TextImageStretchValues", resourceCulture);
            }
        }
        
        public static string TextImperialSystemDescription {
            get {
                return ResourceManager.GetString("TextImperialSystemDescription", resourceCulture);
            }
        }
        
        public static string TextImportAllScreenShotsTooltipDescription {
            get {
                return ResourceManager.GetString("TextImportAllScreenShotsTooltipDescription", resourceCulture);
            }
        }
        
        public static string TextImportDataCanceled {
            get {
                return ResourceManager.GetString("TextImportDataCanceled", resourceCulture);
            }
        }
        
        public static string TextImportedImagesCustomHeader {
            get {
                return ResourceManager.GetString("TextImportedImagesCustomHeader", resourceCulture);
            }
        }
        
        public static string TextImportedImagesCustomMessage {
            get {
                return ResourceManager.GetString("TextImportedImagesCustomMessage", resourceCulture);
            }
        }
        
        public static string TextImportExportMessdatenDescription {
            get {
                return ResourceManager.GetString("TextImportExportMessdatenDescription", resourceCulture);
            }
        }
        
        public static string TextImportExportMessdatenHeader {
            get {
                return ResourceManager.GetString("TextImportExportMessdatenHeader", resourceCulture);
            }
        }
        
        public static string TextImportH42MessdatenDescription {
            get {
                return ResourceManager.GetString("TextImportH42MessdatenDescription", resourceCulture);
            }
        }
        
        public static string TextImportH42MessdatenTitle {
            get {
                return ResourceManager.GetString("TextImportH42MessdatenTitle", resourceCulture);
            }
        }
        
        public static string TextImportH42MessdatenToolTipDescription {
            get {
                return ResourceManager.GetString("TextImportH42MessdatenToolTipDescription", resourceCulture);
            }
        }
        
        public static string TextImportHeader {
            get {
                return ResourceManager.GetString("TextImportHeader", resourceCulture);
            }
        }
        
        public static string TextImportHydrometteCh17ImagesDescription {
            get {
                return ResourceManager.GetString("TextImportHydrometteCh17ImagesDescription", resourceCulture);
            }
        }
        
        public static string TextImportHydrometteCh17ImagesTitle {
            get {
                return ResourceManager.GetString("TextImportHydrometteCh17ImagesTitle", resourceCulture);
            }
        }
        
        public static string TextImportImageTaskFinishedDescription {
            get {
                return ResourceManager.GetString("TextImportImageTaskFinishedDescription", resourceCulture);
            }
        }
        
        public static string TextImportImageTaskFinishedTitle {
            get {
                return ResourceManager.GetString("TextImportImageTaskFinishedTitle", resourceCulture);
            }
        }
        
        public static string TextImportingH42MeasurementData {
            get {
                return ResourceManager.GetString("TextImportingH42MeasurementData", resourceCulture);
            }
        }
        
        public static string TextImportingMeasurementDataH42Device {
            get {
                return ResourceManager.GetString("TextImportingMeasurementDataH42Device", resourceCulture);
            }
        }
        
        public static string TextImportLabelFromBrarerixDevicePlural {
            get {
                return ResourceManager.GetString("TextImportLabelFromBrarerixDevicePlural", resourceCulture);
            }
        }
        
        public static string TextImportProjectSettingsToDeviceDescription {
            get {
                return ResourceManager.GetString("TextImportProjectSettingsToDeviceDescription", resourceCulture);
            }
        }
        
        public static string TextImportProjectSettingsToDeviceTitle {
            get {
                return ResourceManager.GetString("TextImportProjectSettingsToDeviceTitle", resourceCulture);
            }
        }
        
        public static string TextIncludeBarCharts {
            get {
                return ResourceManager.GetString("TextIncludeBarCharts", resourceCulture);
            }
        }
        
        public static string TextIncludeBoxPlotCharts {
            get {
                return ResourceManager.GetString("TextIncludeBoxPlotCharts", resourceCulture);
            }
        }
        
        public static string TextIncludeExportSettingsTitle {
            get {
                return ResourceManager.GetString("TextIncludeExportSettingsTitle", resourceCulture);
            }
        }
        
        public static string TextIncludeMeasurementDatatableDescription {
            get {
                return ResourceManager.GetString("TextIncludeMeasurementDatatableDescription", resourceCulture);
            }
        }
        
        public static string TextIncludeMessdatentabelle {
            get {
                return ResourceManager.GetString("TextIncludeMessdatentabelle", resourceCulture);
            }
        }
        
        public static string TextInfoDoFirmWareCouldNotBeUpgradeClickOnce {
            get {
                return ResourceManager.GetString("TextInfoDoFirmWareCouldNotBeUpgradeClickOnce", resourceCulture);
            }
        }
        
        public static string TextInfoDoFirmWareUpdateClickOnce {
            get {
                return ResourceManager.GetString("TextInfoDoFirmWareUpdateClickOnce", resourceCulture);
            }
        }
        
        public static string TextInformation {
            get {
                return ResourceManager.GetString("TextInformation", resourceCulture);
            }
        }
        
        public static string TextInfoUpdateAvailableClickOnce {
            get {
                return ResourceManager.GetString("TextInfoUpdateAvailableClickOnce", resourceCulture);
            }
        }
        
        public static string TextInfoUpdateAvailableElse1ClickOnce {
            get {
                return ResourceManager.GetString("TextInfoUpdateAvailableElse1ClickOnce", resourceCulture);
            }
        }
        
        public static string TextInstallationH42DriversDescription {
            get {
                return ResourceManager.GetString("TextInstallationH42DriversDescription", resourceCulture);
            }
        }
        
        public static string TextInstallationH42DriversTitle {
            get {
                return ResourceManager.GetString("TextInstallationH42DriversTitle", resourceCulture);
            }
        }
        
        public static string TextInstallH42Drivers {
            get {
                return ResourceManager.GetString("TextInstallH42Drivers", resourceCulture);
            }
        }
        
        public static string TextInstallHydrometteLanguage {
            get {
                return ResourceManager.GetString("TextInstallHydrometteLanguage", resourceCulture);
            }
        }
        
        public static string TextInstallingPelnonoDrivers {
            get {
                return ResourceManager.GetString("TextInstallingPelnonoDrivers", resourceCulture);
            }
        }
        
        public static string TextInstallingPelnonoDrivers02 {
            get {
                return ResourceManager.GetString("TextInstallingPelnonoDrivers02", resourceCulture);
            }
        }
        
        public static string TextInstallingPelnonoDriversTitle {
            get {
                return ResourceManager.GetString("TextInstallingPelnonoDriversTitle", resourceCulture);
            }
        }
        
        public static string TextInternetConnectionIsNotOK {
            get {
                return ResourceManager.GetString("TextInternetConnectionIsNotOK", resourceCulture);
            }
        }
        
        public static string TextInternetConnectionIsOK {
            get {
                return ResourceManager.GetString("TextInternetConnectionIsOK", resourceCulture);
            }
        }
        
        public static string TextInternetNotAvailableDescription {
            get {
                return ResourceManager.GetString("TextInternetNotAvailableDescription", resourceCulture);
            }
        }
        
        public static string TextInvalidDeploymentExceptionClickOnce {
            get {
                return ResourceManager.GetString("TextInvalidDeploymentExceptionClickOnce", resourceCulture);
            }
        }
        
        public static string TextInvalidOperationExceptionClickOnce {
            get {
                return ResourceManager.GetString("TextInvalidOperationExceptionClickOnce", resourceCulture);
            }
        }
        
        public static string TextIsCH17DeviceConnection {
            get {
                return ResourceManager.GetString("TextIsCH17DeviceConnection", resourceCulture);
            }
        }
        
        public static string TextIsCH17DeviceIsConnected {
            get {
                return ResourceManager.GetString("TextIsCH17DeviceIsConnected", resourceCulture);
            }
        }
        
        public static string TextIsCH17DeviceIsNotConnected {
            get {
                return ResourceManager.GetString("TextIsCH17DeviceIsNotConnected", resourceCulture);
            }
        }
        
        public static string TextKeinBildWurdeVomCH17ImportiertDescription {
            get {
                return ResourceManager.GetString("TextKeinBildWurdeVomCH17ImportiertDescription", resourceCulture);
            }
        }
        
        public static string TextKeinBildWurdeVomCH17ImportiertTitle {
            get {
                return ResourceManager.GetString("TextKeinBildWurdeVomCH17ImportiertTitle", resourceCulture);
            }
        }
        
        public static string TextKundenAdresse {
            get {
                return ResourceManager.GetString("TextKundenAdresse", resourceCulture);
            }
        }
        
        public static string TextKundennamen {
            get {
                return ResourceManager.GetString("TextKundennamen", resourceCulture);
            }
        }
    }
}
