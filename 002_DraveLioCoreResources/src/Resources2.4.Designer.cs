namespace DraveLio.Core.Resources {
    public partial class Resources2 {
        
        public static string TextSelectWorkspace {
            get {
                return ResourceManager.GetString("TextSelectWorkspace", resourceCulture);
            }
        }
        
        public static string TextSendErrorLogFilesDescription {
            get {
                return ResourceManager.GetString("TextSendErrorLogFilesDescription", resourceCulture);
            }
        }
        
        public static string TextSendErrorLogFilesDescriptionExisting {
            get {
                return ResourceManager.GetString("TextSendErrorLogFilesDescriptionExisting", resourceCulture);
            }
        }
        
        public static string TextSensorConfigurationSnapshotDescription {
            get {
                return ResourceManager.GetString("TextSensorConfigurationSnapshotDescription", resourceCulture);
            }
        }
        
        public static string TextSensorConfigurationSnapshotTitle {
            get {
                return ResourceManager.GetString("TextSensorConfigurationSnapshotTitle", resourceCulture);
            }
        }
        
        public static string TextSensorIdFirst {
            get {
                return ResourceManager.GetString("TextSensorIdFirst", resourceCulture);
            }
        }
        
        public static string TextSensorIdSecond {
            get {
                return ResourceManager.GetString("TextSensorIdSecond", resourceCulture);
            }
        }
        
        public static string TextSensorName {
            get {
                return ResourceManager.GetString("TextSensorName", resourceCulture);
            }
        }
        
        public static string TextSensorName1 {
            get {
                return ResourceManager.GetString("TextSensorName1", resourceCulture);
            }
        }
        
        public static string TextSensorNotCompatibleDescription {
            get {
                return ResourceManager.GetString("TextSensorNotCompatibleDescription", resourceCulture);
            }
        }
        
        public static string TextSensorNotCompatibleHeader {
            get {
                return ResourceManager.GetString("TextSensorNotCompatibleHeader", resourceCulture);
            }
        }
        
        public static string TextSensorResistiveWood {
            get {
                return ResourceManager.GetString("TextSensorResistiveWood", resourceCulture);
            }
        }
        
        public static string TextSensorType {
            get {
                return ResourceManager.GetString("TextSensorType", resourceCulture);
            }
        }
        
        public static string TextSensorX {
            get {
                return ResourceManager.GetString("TextSensorX", resourceCulture);
            }
        }
        
        public static string TextSeriesTypes {
            get {
                return ResourceManager.GetString("TextSeriesTypes", resourceCulture);
            }
        }
        
        public static string TextServerError {
            get {
                return ResourceManager.GetString("TextServerError", resourceCulture);
            }
        }
        
        public static string TextServerException {
            get {
                return ResourceManager.GetString("TextServerException", resourceCulture);
            }
        }
        
        public static string TextServerIsNotReachable {
            get {
                return ResourceManager.GetString("TextServerIsNotReachable", resourceCulture);
            }
        }
        
        public static string TextServerNoResponding {
            get {
                return ResourceManager.GetString("TextServerNoResponding", resourceCulture);
            }
        }
        
        public static string TextServerNotReachable {
            get {
                return ResourceManager.GetString("TextServerNotReachable", resourceCulture);
            }
        }
        
        public static string TextServerNotReachableDetails {
            get {
                return ResourceManager.GetString("TextServerNotReachableDetails", resourceCulture);
            }
        }
        
        public static string TextServerNotReachableDetails02 {
            get {
                return ResourceManager.GetString("TextServerNotReachableDetails02", resourceCulture);
            }
        }
        
        public static string TextServerReachable {
            get {
                return ResourceManager.GetString("TextServerReachable", resourceCulture);
            }
        }
        
        public static string TextServiceError {
            get {
                return ResourceManager.GetString("TextServiceError", resourceCulture);
            }
        }
        
        public static string TextSetAsCurrentSelectedCharge {
            get {
                return ResourceManager.GetString("TextSetAsCurrentSelectedCharge", resourceCulture);
            }
        }
        
        public static string TextSetLabelOfXAxisDescription {
            get {
                return ResourceManager.GetString("TextSetLabelOfXAxisDescription", resourceCulture);
            }
        }
        
        public static string TextSetMinimumAndMaximumOfYAxisLimits {
            get {
                return ResourceManager.GetString("TextSetMinimumAndMaximumOfYAxisLimits", resourceCulture);
            }
        }
        
        public static string TextSettings {
            get {
                return ResourceManager.GetString("TextSettings", resourceCulture);
            }
        }
        
        public static string TextSettingsToolTipDescription {
            get {
                return ResourceManager.GetString("TextSettingsToolTipDescription", resourceCulture);
            }
        }
        
        public static string TextSetVolumenStromProperties {
            get {
                return ResourceManager.GetString("TextSetVolumenStromProperties", resourceCulture);
            }
        }
        
        public static string TextShortFileFileMessage {
            get {
                return ResourceManager.GetString("TextShortFileFileMessage", resourceCulture);
            }
        }
        
        public static string TextShowAllMeasurements {
            get {
                return ResourceManager.GetString("TextShowAllMeasurements", resourceCulture);
            }
        }
        
        public static string TextShowHideColorMapContent {
            get {
                return ResourceManager.GetString("TextShowHideColorMapContent", resourceCulture);
            }
        }
        
        public static string TextShowHideColorMapHeader {
            get {
                return ResourceManager.GetString("TextShowHideColorMapHeader", resourceCulture);
            }
        }
        
        public static string TextShowHideLegends {
            get {
                return ResourceManager.GetString("TextShowHideLegends", resourceCulture);
            }
        }
        
        public static string TextShowHideView {
            get {
                return ResourceManager.GetString("TextShowHideView", resourceCulture);
            }
        }
        
        public static string TextShowHorizontalZoomOutAndOffetMenu {
            get {
                return ResourceManager.GetString("TextShowHorizontalZoomOutAndOffetMenu", resourceCulture);
            }
        }
        
        public static string TextShowHorizontalZoomOutMenu {
            get {
                return ResourceManager.GetString("TextShowHorizontalZoomOutMenu", resourceCulture);
            }
        }
        
        public static string TextShowLegend {
            get {
                return ResourceManager.GetString("TextShowLegend", resourceCulture);
            }
        }
        
        public static string TextShowListofReportImages {
            get {
                return ResourceManager.GetString("TextShowListofReportImages", resourceCulture);
            }
        }
        
        public static string TextShowUserLogBook {
            get {
                return ResourceManager.GetString("TextShowUserLogBook", resourceCulture);
            }
        }
        
        public static string TextShowVerticallyZoomInMenu {
            get {
                return ResourceManager.GetString("TextShowVerticallyZoomInMenu", resourceCulture);
            }
        }
        
        public static string TextShowVerticallyZoomOutMenu {
            get {
                return ResourceManager.GetString("TextShowVerticallyZoomOutMenu", resourceCulture);
            }
        }
        
        public static string TextShowZoomInAndOffsetMenu {
            get {
                return ResourceManager.GetString("TextShowZoomInAndOffsetMenu", resourceCulture);
            }
        }
        
        public static string TextShowZoomInMenu {
            get {
                return ResourceManager.GetString("TextShowZoomInMenu", resourceCulture);
            }
        }
        
        public static string TextShowZoomMainTitle {
            get {
                return ResourceManager.GetString("TextShowZoomMainTitle", resourceCulture);
            }
        }
        
        public static string TextShowZoomResetMenu01 {
            get {
                return ResourceManager.GetString("TextShowZoomResetMenu01", resourceCulture);
            }
        }
        
        public static string TextSignoutAchiveSolution {
            get {
                return ResourceManager.GetString("TextSignoutAchiveSolution", resourceCulture);
            }
        }
        
        public static string TextSignoutAchiveSolutionDescription {
            get {
                return ResourceManager.GetString("TextSignoutAchiveSolutionDescription", resourceCulture);
            }
        }
        
        public static string TextSignOutBrarerixServerDescription {
            get {
                return ResourceManager.GetString("TextSignOutBrarerixServerDescription", resourceCulture);
            }
        }
        
        public static string TextSignOutBrarerixServerTitle {
            get {
                return ResourceManager.GetString("TextSignOutBrarerixServerTitle", resourceCulture);
            }
        }
        
        public static string TextSimpleCH17 {
            get {
                return ResourceManager.GetString("TextSimpleCH17", resourceCulture);
            }
        }
        
        public static string TextSimpleH42 {
            get {
                return ResourceManager.GetString("TextSimpleH42", resourceCulture);
            }
        }
        
        public static string TextSnapShotAddToReportDescription {
            get {
                return ResourceManager.GetString("TextSnapShotAddToReportDescription", resourceCulture);
            }
        }
        
        public static string TextSnapShotAddToReportTitle {
            get {
                return ResourceManager.GetString("TextSnapShotAddToReportTitle", resourceCulture);
            }
        }
        
        public static string TextSnapShotCopyImageToClipBoard {
            get {
                return ResourceManager.GetString("TextSnapShotCopyImageToClipBoard", resourceCulture);
            }
        }
        
        public static string TextSnapShotDeletedFromSdCard {
            get {
                return ResourceManager.GetString("TextSnapShotDeletedFromSdCard", resourceCulture);
            }
        }
        
        public static string TextSnapshotImages {
            get {
                return ResourceManager.GetString("TextSnapshotImages", resourceCulture);
            }
        }
        
        public static string TextSofwareStandaloneDraveLioPro {
            get {
                return ResourceManager.GetString("TextSofwareStandaloneDraveLioPro", resourceCulture);
            }
        }
        
        public static string TextSofwareUnableToInstall {
            get {
                return ResourceManager.GetString("TextSofwareUnableToInstall", resourceCulture);
            }
        }
        
        public static string TextSofwareUnableToUpdate {
            get {
                return ResourceManager.GetString("TextSofwareUnableToUpdate", resourceCulture);
            }
        }
        
        public static string TextSofwareUpdateAvailable {
            get {
                return ResourceManager.GetString("TextSofwareUpdateAvailable", resourceCulture);
            }
        }
        
        public static string TextSolutionArchivedDescription {
            get {
                return ResourceManager.GetString("TextSolutionArchivedDescription", resourceCulture);
            }
        }
        
        public static string TextSolutionArchivedTtile {
            get {
                return ResourceManager.GetString("TextSolutionArchivedTtile", resourceCulture);
            }
        }
        
        public static string TextSolutionComments {
            get {
                return ResourceManager.GetString("TextSolutionComments", resourceCulture);
            }
        }
        
        public static string TextSolutionCreatedAt {
            get {
                return ResourceManager.GetString("TextSolutionCreatedAt", resourceCulture);
            }
        }
        
        public static string TextSolutionMessage {
            get {
                return ResourceManager.GetString("TextSolutionMessage", resourceCulture);
            }
        }
        
        public static string TextSolutionProperties {
            get {
                return ResourceManager.GetString("TextSolutionProperties", resourceCulture);
            }
        }
        
        public static string TextSolutionPropertiesTitle {
            get {
                return ResourceManager.GetString("TextSolutionPropertiesTitle", resourceCulture);
            }
        }
        
        public static string TextSolutionSolutionName {
            get {
                return ResourceManager.GetString("TextSolutionSolutionName", resourceCulture);
            }
        }
        
        public static string TextSomethingGoesWrongDetails {
            get {
                return ResourceManager.GetString("TextSomethingGoesWrongDetails", resourceCulture);
            }
        }
        
        public static string TextSomethingGoesWrongDialogPro {
            get {
                return ResourceManager.GetString("TextSomethingGoesWrongDialogPro", resourceCulture);
            }
        }
        
        public static string TextSomethingGoesWrongDuringUpdateDescription {
            get {
                return ResourceManager.GetString("TextSomethingGoesWrongDuringUpdateDescription", resourceCulture);
            }
        }
        
        public static string TextSomethingGoesWrongDuringUpdateTitle {
            get {
                return ResourceManager.GetString("TextSomethingGoesWrongDuringUpdateTitle", resourceCulture);
            }
        }
        
        public static string TextSomethingGoesWrongTitle {
            get {
                return ResourceManager.GetString("TextSomethingGoesWrongTitle", resourceCulture);
            }
        }
        
        public static string TextSpaltenNumber {
            get {
                return ResourceManager.GetString("TextSpaltenNumber", resourceCulture);
            }
        }
        
        public static string TextSpaltenNumberContent {
            get {
                return ResourceManager.GetString("TextSpaltenNumberContent", resourceCulture);
            }
        }
        
        public static string TextSprachDateiDescription {
            get {
                return ResourceManager.GetString("TextSprachDateiDescription", resourceCulture);
            }
        }
        
        public static string TextSprachDateienExportDescription {
            get {
                return ResourceManager.GetString("TextSprachDateienExportDescription", resourceCulture);
            }
        }
        
        public static string TextSprachdateiFranzoesich {
            get {
                return ResourceManager.GetString("TextSprachdateiFranzoesich", resourceCulture);
            }
        }
        
        public static string TextSprachdateiKroatisch {
            get {
                return ResourceManager.GetString("TextSprachdateiKroatisch", resourceCulture);
            }
        }
        
        public static string TextSprachdateiPolnisch {
            get {
                return ResourceManager.GetString("TextSprachdateiPolnisch", resourceCulture);
            }
        }
        
        public static string TextSprachdateiRussian {
            get {
                return ResourceManager.GetString("TextSprachdateiRussian", resourceCulture);
            }
        }
        
        public static string TextSprachdateiSpanisch {
            get {
                return ResourceManager.GetString("TextSprachdateiSpanisch", resourceCulture);
            }
        }
        
        public static string TextSprachDateiWirdgeladen {
            get {
                return ResourceManager.GetString("TextSprachDateiWirdgeladen", resourceCulture);
            }
        }
        
        public static string TextSslTlsExceptionOccurredDescription {
            get {
                return ResourceManager.GetString("TextSslTlsExceptionOccurredDescription", resourceCulture);
            }
        }
        
        public static string TextSslTlsExceptionOccurredTitle {
            get {
                return ResourceManager.GetString("TextSslTlsExceptionOccurredTitle", resourceCulture);
            }
        }
        
        public static string TextStandardReport {
            get {
                return ResourceManager.GetString("TextStandardReport", resourceCulture);
            }
        }
        
        public static string TextStandardSeriesLeftAxis {
            get {
                return ResourceManager.GetString("TextStandardSeriesLeftAxis", resourceCulture);
            }
        }
        
        public static string TextStandardSeriesRightAxis {
            get {
                return ResourceManager.GetString("TextStandardSeriesRightAxis", resourceCulture);
            }
        }
        
        public static string TextStartEndMeasurementTime {
            get {
                return ResourceManager.GetString("TextStartEndMeasurementTime", resourceCulture);
            }
        }
        
        public static string TextStartMeasurementDateAndTime {
            get {
                return ResourceManager.GetString("TextStartMeasurementDateAndTime", resourceCulture);
            }
        }
        
        public static string TextStartMeasurementDateTime {
            get {
                return ResourceManager.GetString("TextStartMeasurementDateTime", resourceCulture);
            }
        }
        
        public static string TextStartMeasurementTime {
            get {
                return ResourceManager.GetString("TextStartMeasurementTime", resourceCulture);
            }
        }
        
        public static string TextStatusBarSelectedProject {
            get {
                return ResourceManager.GetString("TextStatusBarSelectedProject", resourceCulture);
            }
        }
        
        public static string TextStepLineSeries {
            get {
                return ResourceManager.GetString("TextStepLineSeries", resourceCulture);
            }
        }
        
        public static string TextStepLineSeriesType {
            get {
                return ResourceManager.GetString("TextStepLineSeriesType", resourceCulture);
            }
        }
        
        public static string TextStringLabelData {
            get {
                return ResourceManager.GetString("TextStringLabelData", resourceCulture);
            }
        }
        
        public static string TextStringResAllRightReserved {
            get {
                return ResourceManager.GetString("TextStringResAllRightReserved", resourceCulture);
            }
        }
        
        public static string TextStringResProductDetails {
            get {
                return ResourceManager.GetString("TextStringResProductDetails", resourceCulture);
            }
        }
        
        public static string TextStringResVersion {
            get {
                return ResourceManager.GetString("TextStringResVersion", resourceCulture);
            }
        }
        
        public static string TextStructureCapacitiveMeasuring {
            get {
                return ResourceManager.GetString("TextStructureCapacitiveMeasuring", resourceCulture);
            }
        }
        
        public static string TextSucheNachMaterialId {
            get {
                return ResourceManager.GetString("TextSucheNachMaterialId", resourceCulture);
            }
        }
        
        public static string TextSummaryStatistics {
            get {
                return ResourceManager.GetString("TextSummaryStatistics", resourceCulture);
            }
        }
        
        public static string TextSwitchAnotherWorkspace {
            get {
                return ResourceManager.GetString("TextSwitchAnotherWorkspace", resourceCulture);
            }
        }
        
        public static string TextSwitchToAPlusWorkspace {
            get {
                return ResourceManager.GetString("TextSwitchToAPlusWorkspace", resourceCulture);
            }
        }
        
        public static string TextSwitchToCH17WorkSpace {
            get {
                return ResourceManager.GetString("TextSwitchToCH17WorkSpace", resourceCulture);
            }
        }
        
        public static string TextSwitchToOtherWorkspaces {
            get {
                return ResourceManager.GetString("TextSwitchToOtherWorkspaces", resourceCulture);
            }
        }
        
        public static string TextSwitchToOtherWorkspacesTitle {
            get {
                return ResourceManager.GetString("TextSwitchToOtherWorkspacesTitle", resourceCulture);
            }
        }
        
        public static string TextSynchronizeHydrometteAndPcDateTimeMessage {
            get {
                return ResourceManager.GetString("TextSynchronizeHydrometteAndPcDateTimeMessage", resourceCulture);
            }
        }
        
        public static string TextSynchronizeHydrometteAndPcDateTimeTitle {
            get {
                return ResourceManager.GetString("TextSynchronizeHydrometteAndPcDateTimeTitle", resourceCulture);
            }
        }
        
        public static string TextSystemMeasurementUnitSystem {
            get {
                return ResourceManager.GetString("TextSystemMeasurementUnitSystem", resourceCulture);
            }
        }
        
        public static string TextTableOfContent {
            get {
                return ResourceManager.GetString("TextTableOfContent", resourceCulture);
            }
        }
        
        public static string TextTemperature {
            get {
                return ResourceManager.GetString("TextTemperature", resourceCulture);
            }
        }
        
        public static string TextTemperatureDescription {
            get {
                return ResourceManager.GetString("TextTemperatureDescription", resourceCulture);
            }
        }
        
        public static string TextTextFirmwareTaskAbortedMessage {
            get {
                return ResourceManager.GetString("TextTextFirmwareTaskAbortedMessage", resourceCulture);
            }
        }
        
        public static string TextTextFirmwareTaskAbortedTitle {
            get {
                return ResourceManager.GetString("TextTextFirmwareTaskAbortedTitle", resourceCulture);
            }
        }
        
        public static string TextThirdVerticalYAxis {
            get {
                return ResourceManager.GetString("TextThirdVerticalYAxis", resourceCulture);
            }
        }
        
        public static string TextTitelSelectedAdditionalSensor {
            get {
                return ResourceManager.GetString("TextTitelSelectedAdditionalSensor", resourceCulture);
            }
        }
        
        public static string TextTitleBackupImportExport {
            get {
                return ResourceManager.GetString("TextTitleBackupImportExport", resourceCulture);
            }
        }
        
        public static string TextTitleBackupSolution {
            get {
                return ResourceManager.GetString("TextTitleBackupSolution", resourceCulture);
            }
        }
        
        public static string TextTitleDeleteImage {
            get {
                return ResourceManager.GetString("TextTitleDeleteImage", resourceCulture);
            }
        }
        
        public static string TextTitleDeviceListe {
            get {
                return ResourceManager.GetString("TextTitleDeviceListe", resourceCulture);
            }
        }
        
        public static string TextTitleDeviceListeDescription {
            get {
                return ResourceManager.GetString("TextTitleDeviceListeDescription", resourceCulture);
            }
        }
        
        public static string TextTitleFailedUnableToLoadMotFiles {
            get {
                return ResourceManager.GetString("TextTitleFailedUnableToLoadMotFiles", resourceCulture);
            }
        }
        
        public static string TextToolTipArchiveSolutionDescription {
            get {
                return ResourceManager.GetString("TextToolTipArchiveSolutionDescription", resourceCulture);
            }
        }
        
        public static string TextToolTipArchiveSolutionTitle {
            get {
                return ResourceManager.GetString("TextToolTipArchiveSolutionTitle", resourceCulture);
            }
        }
        
        public static string TextToolTipAsSelectedProject {
            get {
                return ResourceManager.GetString("TextToolTipAsSelectedProject", resourceCulture);
            }
        }
        
        public static string TextToolTipChargeResource {
            get {
                return ResourceManager.GetString("TextToolTipChargeResource", resourceCulture);
            }
        }
        
        public static string TextToolTipCloseTabItem {
            get {
                return ResourceManager.GetString("TextToolTipCloseTabItem", resourceCulture);
            }
        }
        
        public static string TextToolTipDelectedProject {
            get {
                return ResourceManager.GetString("TextToolTipDelectedProject", resourceCulture);
            }
        }
        
        public static string TextToolTipDelete {
            get {
                return ResourceManager.GetString("TextToolTipDelete", resourceCulture);
            }
        }
        
        public static string TextToolTipDeleteDescription {
            get {
                return ResourceManager.GetString("TextToolTipDeleteDescription", resourceCulture);
            }
        }
        
        public static string TextToolTipDescriptionAddChargeImage {
            get {
                return ResourceManager.GetString("TextToolTipDescriptionAddChargeImage", resourceCulture);
            }
        }
        
        public static string TextToolTipDescriptionChargeDuplicateSettingsCount {
            get {
                return ResourceManager.GetString("TextToolTipDescriptionChargeDuplicateSettingsCount", resourceCulture);
            }
        }
        
        public static string TextToolTipEditProject {
            get {
                return ResourceManager.GetString("TextToolTipEditProject", resourceCulture);
            }
        }
        
        public static string TextToolTipExpand {
            get {
                return ResourceManager.GetString("TextToolTipExpand", resourceCulture);
            }
        }
        
        public static string TextToolTipExpandDescription {
            get {
                return ResourceManager.GetString("TextToolTipExpandDescription", resourceCulture);
            }
        }
        
        public static string TextToolTipHelperDescription {
            get {
                return ResourceManager.GetString("TextToolTipHelperDescription", resourceCulture);
            }
        }
        
        public static string TextToolTipHelperTitle {
            get {
                return ResourceManager.GetString("TextToolTipHelperTitle", resourceCulture);
            }
        }
        
        public static string TextToolTipImperialSystem {
            get {
                return ResourceManager.GetString("TextToolTipImperialSystem", resourceCulture);
            }
        }
        
        public static string TextToolTipListOfArchivedSolutionDescription {
            get {
                return ResourceManager.GetString("TextToolTipListOfArchivedSolutionDescription", resourceCulture);
            }
        }
        
        public static string TextToolTipMetricSystem {
            get {
                return ResourceManager.GetString("TextToolTipMetricSystem", resourceCulture);
            }
        }
        
        public static string TextToolTipTakeScreenShot {
            get {
                return ResourceManager.GetString("TextToolTipTakeScreenShot", resourceCulture);
            }
        }
        
        public static string TextToolTipTitleAddChargeImage {
            get {
                return ResourceManager.GetString("TextToolTipTitleAddChargeImage", resourceCulture);
            }
        }
        
        public static string TextToolTipTitleChargeDuplicateSettingsCount {
            get {
                return ResourceManager.GetString("TextToolTipTitleChargeDuplicateSettingsCount", resourceCulture);
            }
        }
        
        public static string TextUnknownDeviceDescription {
            get {
                return ResourceManager.GetString("TextUnknownDeviceDescription", resourceCulture);
            }
        }
        
        public static string TextUnknownDeviceTitle {
            get {
                return ResourceManager.GetString("TextUnknownDeviceTitle", resourceCulture);
            }
        }
        
        public static string TextUnzippedSolutionDescription {
            get {
                return ResourceManager.GetString("TextUnzippedSolutionDescription", resourceCulture);
            }
        }
        
        public static string TextUnzippedSolutionName {
            get {
                return ResourceManager.GetString("TextUnzippedSolutionName", resourceCulture);
            }
        }
        
        public static string TextUpdateFirmWare {
            get {
                return ResourceManager.GetString("TextUpdateFirmWare", resourceCulture);
            }
        }
        
        public static string TextUpdateFirmWare1 {
            get {
                return ResourceManager.GetString("TextUpdateFirmWare1", resourceCulture);
            }
        }
        
        public static string TextUpdatingUpgradingMessage {
            get {
                return ResourceManager.GetString("TextUpdatingUpgradingMessage", resourceCulture);
            }
        }
        
        public static string TextUpdatingUpgradingTitle {
            get {
                return ResourceManager.GetString("TextUpdatingUpgradingTitle", resourceCulture);
            }
        }
        
        public static string TextUpgradeFirmware {
            get {
                return ResourceManager.GetString("TextUpgradeFirmware", resourceCulture);
            }
        }
        
        public static string TextUploadingTerminatedText {
            get {
                return ResourceManager.GetString("TextUploadingTerminatedText", resourceCulture);
            }
        }
        
        public static string TextUploadPelnonoFirmware {
            get {
                return ResourceManager.GetString("TextUploadPelnonoFirmware", resourceCulture);
            }
        }
        
        public static string TextUploadToOneDrive {
            get {
                return ResourceManager.GetString("TextUploadToOneDrive", resourceCulture);
            }
        }
        
        public static string TextUploadToOneDriveText {
            get {
                return ResourceManager.GetString("TextUploadToOneDriveText", resourceCulture);
            }
        }
        
        public static string TextUploadToOneDriveToolTip {
            get {
                return ResourceManager.GetString("TextUploadToOneDriveToolTip", resourceCulture);
            }
        }
        
        public static string TextUsbActualConnectedDevice {
            get {
                return ResourceManager.GetString("TextUsbActualConnectedDevice", resourceCulture);
            }
        }
        
        public static string TextUsbCommunicaitonViewer {
            get {
                return ResourceManager.GetString("TextUsbCommunicaitonViewer", resourceCulture);
            }
        }
        
        public static string TextUsbCommunicationBrokenDescription {
            get {
                return ResourceManager.GetString("TextUsbCommunicationBrokenDescription", resourceCulture);
            }
        }
        
        public static string TextUsbCommunicationBrokenDescriptionUnplugUsbDevice {
            get {
                return ResourceManager.GetString("TextUsbCommunicationBrokenDescriptionUnplugUsbDevice", resourceCulture);
            }
        }
        
        public static string TextUsbCommunicationBrokenTitle {
            get {
                return ResourceManager.GetString("TextUsbCommunicationBrokenTitle", resourceCulture);
            }
        }
        
        public static string TextUsbCurrentlyConnectedDeviceTitle {
            get {
                return ResourceManager.GetString("TextUsbCurrentlyConnectedDeviceTitle", resourceCulture);
            }
        }
        
        public static string TextUsbDataExportMessage {
            get {
                return ResourceManager.GetString("TextUsbDataExportMessage", resourceCulture);
            }
        }
        
        public static string TextUsbDataExportMessageTitle {
            get {
                return ResourceManager.GetString("TextUsbDataExportMessageTitle", resourceCulture);
            }
        }
        
        public static string TextUsbDataImportMessageTitle {
            get {
                return ResourceManager.GetString("TextUsbDataImportMessageTitle", resourceCulture);
            }
        }
        
        public static string TextUsbDataImportText {
            get {
                return ResourceManager.GetString("TextUsbDataImportText", resourceCulture);
            }
        }
        
        public static string TextUsbDataTraffic {
            get {
                return ResourceManager.GetString("TextUsbDataTraffic", resourceCulture);
            }
        }
        
        public static string TextUsbExportTooltipMessage {
            get {
                return ResourceManager.GetString("TextUsbExportTooltipMessage", resourceCulture);
            }
        }
        
        public static string TextUsbImportTooltipMessage {
            get {
                return ResourceManager.GetString("TextUsbImportTooltipMessage", resourceCulture);
            }
        }
        
        public static string TextUsbModeLabel {
            get {
                return ResourceManager.GetString("TextUsbModeLabel", resourceCulture);
            }
        }
        
        public static string TextUsbSerialDeviceIsConnectedDescription {
            get {
                return ResourceManager.GetString("TextUsbSerialDeviceIsConnectedDescription", resourceCulture);
            }
        }
        
        public static string TextUsbSerialDeviceIsConnectedDescriptionExtended {
            get {
                return ResourceManager.GetString("TextUsbSerialDeviceIsConnectedDescriptionExtended", resourceCulture);
            }
        }
        
        public static string TextUsbSerialDeviceIsConnectedHeader {
            get {
                return ResourceManager.GetString("TextUsbSerialDeviceIsConnectedHeader", resourceCulture);
            }
        }
        
        public static string TextUsbSerialDeviceIsConnectedHeaderExtended {
            get {
                return ResourceManager.GetString("TextUsbSerialDeviceIsConnectedHeaderExtended", resourceCulture);
            }
        }
        
        public static string TextUSBToolTipTitle {
            get {
                return ResourceManager.GetString("TextUSBToolTipTitle", resourceCulture);
            }
        }
        
        public static string TextUseContextMenuAddImageDescription {
            get {
                return ResourceManager.GetString("TextUseContextMenuAddImageDescription", resourceCulture);
            }
        }
        
        public static string TextUseContextMenuAddImageHeader {
            get {
                return ResourceManager.GetString("TextUseContextMenuAddImageHeader", resourceCulture);
            }
        }
        
        public static string TextUsedBrarerixDevice {
            get {
                return ResourceManager.GetString("TextUsedBrarerixDevice", resourceCulture);
            }
        }
        
        public static string TextUserDocumentation {
            get {
                return ResourceManager.GetString("TextUserDocumentation", resourceCulture);
            }
        }
        
        public static string TextSorptionIsothermWoodMaterials {
            get {
                return ResourceManager.GetString("TextSorptionIsothermWoodMaterials", resourceCulture);
            }
        }
        
        public static string TextUserDocumentationDescription {
            get {
                return ResourceManager.GetString("TextUserDocumentationDescription", resourceCulture);
            }
        }
        
        public static string TextUserDocumentationTitle {
            get {
                return ResourceManager.GetString("TextUserDocumentationTitle", resourceCulture);
            }
        }
        
        public static string TextUserNameTitle {
            get {
                return ResourceManager.GetString("TextUserNameTitle", resourceCulture);
            }
        }
        
        public static string TextUseSystemDefaultProxy {
            get {
                return ResourceManager.GetString("TextUseSystemDefaultProxy", resourceCulture);
            }
        }
        
        public static string TextUseSystemDefaultProxyToolTip {
            get {
                return ResourceManager.GetString("TextUseSystemDefaultProxyToolTip", resourceCulture);
            }
        }
        
        public static string TextValidation {
            get {
                return ResourceManager.GetString("TextValidation", resourceCulture);
            }
        }
        
        public static string TextValidFileName {
            get {
                return ResourceManager.GetString("TextValidFileName", resourceCulture);
            }
        }
        
        public static string TextValueHeader {
            get {
                return ResourceManager.GetString("TextValueHeader", resourceCulture);
            }
        }
        
        public static string TextVerificationCodeHeader {
            get {
                return ResourceManager.GetString("TextVerificationCodeHeader", resourceCulture);
            }
        }
        
        public static string TextVerificationCodePlaceHolder {
            get {
                return ResourceManager.GetString("TextVerificationCodePlaceHolder", resourceCulture);
            }
        }
        
        public static string TextVerificationCodeTitle {
            get {
                return ResourceManager.GetString("TextVerificationCodeTitle", resourceCulture);
            }
        }
        
        public static string TextVerifyYourEmailAddress {
            get {
                return ResourceManager.GetString("TextVerifyYourEmailAddress", resourceCulture);
            }
        }
        
        public static string TextVerschiebenMessdatenYAxis {
            get {
                return ResourceManager.GetString("TextVerschiebenMessdatenYAxis", resourceCulture);
            }
        }
        
        public static string TextVerwendeteSensoren {
            get {
                return ResourceManager.GetString("TextVerwendeteSensoren", resourceCulture);
            }
        }
        
        public static string TextVolumenStromBreiteUndHoehe {
            get {
                return ResourceManager.GetString("TextVolumenStromBreiteUndHoehe", resourceCulture);
            }
        }
        
        public static string TextVolumenStromEinheitCm {
            get {
                return ResourceManager.GetString("TextVolumenStromEinheitCm", resourceCulture);
            }
        }
        
        public static string TextVolumenStromEinheitFeet {
            get {
                return ResourceManager.GetString("TextVolumenStromEinheitFeet", resourceCulture);
            }
        }
        
        public static string TextVolumenStromRadius {
            get {
                return ResourceManager.GetString("TextVolumenStromRadius", resourceCulture);
            }
        }
    }
}
