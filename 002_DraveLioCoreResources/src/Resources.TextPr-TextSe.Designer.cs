namespace DraveLio.Core.Resources
{
    public partial class Resources {
        
        public static string TextPrintCurrentWindowMessage {
            get {
                return ResourceManager.GetString("TextPrintCurrentWindowMessage", resourceCulture);
            }
        }
        
        public static string TextPrintCurrentWindowTitle {
            get {
                return ResourceManager.GetString("TextPrintCurrentWindowTitle", resourceCulture);
            }
        }
        
        public static string TextPrinterMessage {
            get {
                return ResourceManager.GetString("TextPrinterMessage", resourceCulture);
            }
        }
        
        public static string TextPrinterTitle {
            get {
                return ResourceManager.GetString("TextPrinterTitle", resourceCulture);
            }
        }
        
        public static string TextProjectAplusTitle {
            get {
                return ResourceManager.GetString("TextProjectAplusTitle", resourceCulture);
            }
        }
        
        public static string TextProjectB3Description {
            get {
                return ResourceManager.GetString("TextProjectB3Description", resourceCulture);
            }
        }
        
        public static string TextProjectB3Title {
            get {
                return ResourceManager.GetString("TextProjectB3Title", resourceCulture);
            }
        }
        
        public static string TextProjectDescription {
            get {
                return ResourceManager.GetString("TextProjectDescription", resourceCulture);
            }
        }
        
        public static string TextProjectEEPromCardDescription {
            get {
                return ResourceManager.GetString("TextProjectEEPromCardDescription", resourceCulture);
            }
        }
        
        public static string TextProjectEEPromCardTitle {
            get {
                return ResourceManager.GetString("TextProjectEEPromCardTitle", resourceCulture);
            }
        }
        
        public static string TextProjectGraphDescription {
            get {
                return ResourceManager.GetString("TextProjectGraphDescription", resourceCulture);
            }
        }
        
        public static string TextProjectGraphTitle {
            get {
                return ResourceManager.GetString("TextProjectGraphTitle", resourceCulture);
            }
        }
        
        public static string TextProjectH42Title {
            get {
                return ResourceManager.GetString("TextProjectH42Title", resourceCulture);
            }
        }
        
        public static string TextProjectHeader {
            get {
                return ResourceManager.GetString("TextProjectHeader", resourceCulture);
            }
        }
        
        public static string TextProjectListToolTipDescription {
            get {
                return ResourceManager.GetString("TextProjectListToolTipDescription", resourceCulture);
            }
        }
        
        public static string TextProjectListToolTipTitle {
            get {
                return ResourceManager.GetString("TextProjectListToolTipTitle", resourceCulture);
            }
        }
        
        public static string TextProjectLogCardDescription {
            get {
                return ResourceManager.GetString("TextProjectLogCardDescription", resourceCulture);
            }
        }
        
        public static string TextProjectLogCardTitle {
            get {
                return ResourceManager.GetString("TextProjectLogCardTitle", resourceCulture);
            }
        }
        
        public static string TextProjectMetaData {
            get {
                return ResourceManager.GetString("TextProjectMetaData", resourceCulture);
            }
        }
        
        public static string TextProjectMetaDataTitle {
            get {
                return ResourceManager.GetString("TextProjectMetaDataTitle", resourceCulture);
            }
        }
        
        public static string TextProjectRelatedMetadata {
            get {
                return ResourceManager.GetString("TextProjectRelatedMetadata", resourceCulture);
            }
        }
        
        public static string TextProjectSdCardDescription {
            get {
                return ResourceManager.GetString("TextProjectSdCardDescription", resourceCulture);
            }
        }
        
        public static string TextProjectSdCardDescriptionCreatedByDraveLio {
            get {
                return ResourceManager.GetString("TextProjectSdCardDescriptionCreatedByDraveLio", resourceCulture);
            }
        }
        
        public static string TextProjectSdCardTitle {
            get {
                return ResourceManager.GetString("TextProjectSdCardTitle", resourceCulture);
            }
        }
        
        public static string TextProjectsMetaData {
            get {
                return ResourceManager.GetString("TextProjectsMetaData", resourceCulture);
            }
        }
        
        public static string TextProjectUsbSerialDescription {
            get {
                return ResourceManager.GetString("TextProjectUsbSerialDescription", resourceCulture);
            }
        }
        
        public static string TextProperty {
            get {
                return ResourceManager.GetString("TextProperty", resourceCulture);
            }
        }
        
        public static string TextPropertyName {
            get {
                return ResourceManager.GetString("TextPropertyName", resourceCulture);
            }
        }
        
        public static string TextPropertyValue {
            get {
                return ResourceManager.GetString("TextPropertyValue", resourceCulture);
            }
        }
        
        public static string TextPropertyValue1 {
            get {
                return ResourceManager.GetString("TextPropertyValue1", resourceCulture);
            }
        }
        
        public static string TextProxySettings {
            get {
                return ResourceManager.GetString("TextProxySettings", resourceCulture);
            }
        }
        
        public static string TextProxySettingsNotCorrectDescription {
            get {
                return ResourceManager.GetString("TextProxySettingsNotCorrectDescription", resourceCulture);
            }
        }
        
        public static string TextProxySettingsNotCorrectHeader {
            get {
                return ResourceManager.GetString("TextProxySettingsNotCorrectHeader", resourceCulture);
            }
        }
        
        public static string TextQuestionResetPassword {
            get {
                return ResourceManager.GetString("TextQuestionResetPassword", resourceCulture);
            }
        }
        
        public static string TextRadBusyContentDataWerdenGeladen {
            get {
                return ResourceManager.GetString("TextRadBusyContentDataWerdenGeladen", resourceCulture);
            }
        }
        
        public static string TextRadBusyIndicatorWerdenGeladen {
            get {
                return ResourceManager.GetString("TextRadBusyIndicatorWerdenGeladen", resourceCulture);
            }
        }
        
        public static string TextRadChartviewAxisTitle {
            get {
                return ResourceManager.GetString("TextRadChartviewAxisTitle", resourceCulture);
            }
        }
        
        public static string TextRadiusVolumenStromHelpMenu {
            get {
                return ResourceManager.GetString("TextRadiusVolumenStromHelpMenu", resourceCulture);
            }
        }
        
        public static string TextRadiusVolumenStromLabel {
            get {
                return ResourceManager.GetString("TextRadiusVolumenStromLabel", resourceCulture);
            }
        }
        
        public static string TextRasterMessungByMaterialId {
            get {
                return ResourceManager.GetString("TextRasterMessungByMaterialId", resourceCulture);
            }
        }
        
        public static string TextRasterMessungByMaterialIdExtended {
            get {
                return ResourceManager.GetString("TextRasterMessungByMaterialIdExtended", resourceCulture);
            }
        }
        
        public static string TextRasterMessungChargeBilder {
            get {
                return ResourceManager.GetString("TextRasterMessungChargeBilder", resourceCulture);
            }
        }
        
        public static string TextRasterMessungChargeGridCellHistory {
            get {
                return ResourceManager.GetString("TextRasterMessungChargeGridCellHistory", resourceCulture);
            }
        }
        
        public static string TextRasterMessungChargeImages {
            get {
                return ResourceManager.GetString("TextRasterMessungChargeImages", resourceCulture);
            }
        }
        
        public static string TextRasterMessungHistory {
            get {
                return ResourceManager.GetString("TextRasterMessungHistory", resourceCulture);
            }
        }
        
        public static string TextRasterMessungReportHeader {
            get {
                return ResourceManager.GetString("TextRasterMessungReportHeader", resourceCulture);
            }
        }
        
        public static string TextRasterMessungReportHistory {
            get {
                return ResourceManager.GetString("TextRasterMessungReportHistory", resourceCulture);
            }
        }
        
        public static string TextRasterMessungSummary {
            get {
                return ResourceManager.GetString("TextRasterMessungSummary", resourceCulture);
            }
        }
        
        public static string TextRasterMessungSummaryHeader {
            get {
                return ResourceManager.GetString("TextRasterMessungSummaryHeader", resourceCulture);
            }
        }
        
        public static string TextRebootingAckMessage {
            get {
                return ResourceManager.GetString("TextRebootingAckMessage", resourceCulture);
            }
        }
        
        public static string TextRebootingPelnonoDeviceTitle {
            get {
                return ResourceManager.GetString("TextRebootingPelnonoDeviceTitle", resourceCulture);
            }
        }
        
        public static string TextRebootingPelnonoDeviceTitleSuccessfully {
            get {
                return ResourceManager.GetString("TextRebootingPelnonoDeviceTitleSuccessfully", resourceCulture);
            }
        }
        
        public static string TextRebootingPelnonoDeviceTitleSuccessfully2 {
            get {
                return ResourceManager.GetString("TextRebootingPelnonoDeviceTitleSuccessfully2", resourceCulture);
            }
        }
        
        public static string TextRebootingRunningBackgroundTask {
            get {
                return ResourceManager.GetString("TextRebootingRunningBackgroundTask", resourceCulture);
            }
        }
        
        public static string TextRebootPelnonoDevice {
            get {
                return ResourceManager.GetString("TextRebootPelnonoDevice", resourceCulture);
            }
        }
        
        public static string TextReflashDeviceFirmare {
            get {
                return ResourceManager.GetString("TextReflashDeviceFirmare", resourceCulture);
            }
        }
        
        public static string TextRefresh {
            get {
                return ResourceManager.GetString("TextRefresh", resourceCulture);
            }
        }
        
        public static string TextRefreshLabelToolTip {
            get {
                return ResourceManager.GetString("TextRefreshLabelToolTip", resourceCulture);
            }
        }
        
        public static string TextRefreshLabelToolTipDescription {
            get {
                return ResourceManager.GetString("TextRefreshLabelToolTipDescription", resourceCulture);
            }
        }
        
        public static string TextRefreshLabelToolTipTitle {
            get {
                return ResourceManager.GetString("TextRefreshLabelToolTipTitle", resourceCulture);
            }
        }
        
        public static string TextRefreshToolTipDescription {
            get {
                return ResourceManager.GetString("TextRefreshToolTipDescription", resourceCulture);
            }
        }
        
        public static string TextRefreshToolTipTitle {
            get {
                return ResourceManager.GetString("TextRefreshToolTipTitle", resourceCulture);
            }
        }
        
        public static string TextRelativeHumidityRh {
            get {
                return ResourceManager.GetString("TextRelativeHumidityRh", resourceCulture);
            }
        }
        
        public static string TextReleaseChangeDescription {
            get {
                return ResourceManager.GetString("TextReleaseChangeDescription", resourceCulture);
            }
        }
        
        public static string TextReleaseChangeType {
            get {
                return ResourceManager.GetString("TextReleaseChangeType", resourceCulture);
            }
        }
        
        public static string TextReleaseDateTime {
            get {
                return ResourceManager.GetString("TextReleaseDateTime", resourceCulture);
            }
        }
        
        public static string TextReleaseVersion {
            get {
                return ResourceManager.GetString("TextReleaseVersion", resourceCulture);
            }
        }
        
        public static string TextRemainingTimes {
            get {
                return ResourceManager.GetString("TextRemainingTimes", resourceCulture);
            }
        }
        
        public static string TextRemoveDefaultReportImages {
            get {
                return ResourceManager.GetString("TextRemoveDefaultReportImages", resourceCulture);
            }
        }
        
        public static string TextRemoveImage {
            get {
                return ResourceManager.GetString("TextRemoveImage", resourceCulture);
            }
        }
        
        public static string TextRemoveImageToolTipDescription {
            get {
                return ResourceManager.GetString("TextRemoveImageToolTipDescription", resourceCulture);
            }
        }
        
        public static string TextReportAuthor {
            get {
                return ResourceManager.GetString("TextReportAuthor", resourceCulture);
            }
        }
        
        public static string TextReportAuthorHeader {
            get {
                return ResourceManager.GetString("TextReportAuthorHeader", resourceCulture);
            }
        }
        
        public static string TextReportBearbeiten {
            get {
                return ResourceManager.GetString("TextReportBearbeiten", resourceCulture);
            }
        }
        
        public static string TextReportChargeCurrent {
            get {
                return ResourceManager.GetString("TextReportChargeCurrent", resourceCulture);
            }
        }
        
        public static string TextReportChargeName {
            get {
                return ResourceManager.GetString("TextReportChargeName", resourceCulture);
            }
        }
        
        public static string TextReportDescription {
            get {
                return ResourceManager.GetString("TextReportDescription", resourceCulture);
            }
        }
        
        public static string TextReportErstelltAm {
            get {
                return ResourceManager.GetString("TextReportErstelltAm", resourceCulture);
            }
        }
        
        public static string TextReportExplorerTitle {
            get {
                return ResourceManager.GetString("TextReportExplorerTitle", resourceCulture);
            }
        }
        
        public static string TextReportFunctionLabel {
            get {
                return ResourceManager.GetString("TextReportFunctionLabel", resourceCulture);
            }
        }
        
        public static string TextReportHasBeenSavedToFollowingDescription {
            get {
                return ResourceManager.GetString("TextReportHasBeenSavedToFollowingDescription", resourceCulture);
            }
        }
        
        public static string TextReportHasBeenSavedToFollowingTitle {
            get {
                return ResourceManager.GetString("TextReportHasBeenSavedToFollowingTitle", resourceCulture);
            }
        }
        
        public static string TextReportHeader {
            get {
                return ResourceManager.GetString("TextReportHeader", resourceCulture);
            }
        }
        
        public static string TextReportHeaderMetadata {
            get {
                return ResourceManager.GetString("TextReportHeaderMetadata", resourceCulture);
            }
        }
        
        public static string TextReportImageDelete {
            get {
                return ResourceManager.GetString("TextReportImageDelete", resourceCulture);
            }
        }
        
        public static string TextReportImageDeleteDescription {
            get {
                return ResourceManager.GetString("TextReportImageDeleteDescription", resourceCulture);
            }
        }
        
        public static string TextReportImageDeleteTitle {
            get {
                return ResourceManager.GetString("TextReportImageDeleteTitle", resourceCulture);
            }
        }
        
        public static string TextReportImageEditMetaData {
            get {
                return ResourceManager.GetString("TextReportImageEditMetaData", resourceCulture);
            }
        }
        
        public static string TextReportImageEditMetaDataDescription {
            get {
                return ResourceManager.GetString("TextReportImageEditMetaDataDescription", resourceCulture);
            }
        }
        
        public static string TextReportImageEditMetaDataTitle {
            get {
                return ResourceManager.GetString("TextReportImageEditMetaDataTitle", resourceCulture);
            }
        }
        
        public static string TextReportImageHeader {
            get {
                return ResourceManager.GetString("TextReportImageHeader", resourceCulture);
            }
        }
        
        public static string TextReportImageImport {
            get {
                return ResourceManager.GetString("TextReportImageImport", resourceCulture);
            }
        }
        
        public static string TextReportImageImportDescription {
            get {
                return ResourceManager.GetString("TextReportImageImportDescription", resourceCulture);
            }
        }
        
        public static string TextReportImageImportTitle {
            get {
                return ResourceManager.GetString("TextReportImageImportTitle", resourceCulture);
            }
        }
        
        public static string TextReportImages {
            get {
                return ResourceManager.GetString("TextReportImages", resourceCulture);
            }
        }
        
        public static string TextReportMetadaten {
            get {
                return ResourceManager.GetString("TextReportMetadaten", resourceCulture);
            }
        }
        
        public static string TextReportName {
            get {
                return ResourceManager.GetString("TextReportName", resourceCulture);
            }
        }
        
        public static string TextReportProjectDescription {
            get {
                return ResourceManager.GetString("TextReportProjectDescription", resourceCulture);
            }
        }
        
        public static string TextReportProjectHader {
            get {
                return ResourceManager.GetString("TextReportProjectHader", resourceCulture);
            }
        }
        
        public static string TextReportProjectMetadataInfo {
            get {
                return ResourceManager.GetString("TextReportProjectMetadataInfo", resourceCulture);
            }
        }
        
        public static string TextReportProjectName {
            get {
                return ResourceManager.GetString("TextReportProjectName", resourceCulture);
            }
        }
        
        public static string TextReportProjectNameTitle {
            get {
                return ResourceManager.GetString("TextReportProjectNameTitle", resourceCulture);
            }
        }
        
        public static string TextReportsHeader {
            get {
                return ResourceManager.GetString("TextReportsHeader", resourceCulture);
            }
        }
        
        public static string TextReportSimpleHeader {
            get {
                return ResourceManager.GetString("TextReportSimpleHeader", resourceCulture);
            }
        }
        
        public static string TextReportSummaryHeader {
            get {
                return ResourceManager.GetString("TextReportSummaryHeader", resourceCulture);
            }
        }
        
        public static string TextReportSummaryShowLabel {
            get {
                return ResourceManager.GetString("TextReportSummaryShowLabel", resourceCulture);
            }
        }
        
        public static string TextReportSummaryShowTextLabel {
            get {
                return ResourceManager.GetString("TextReportSummaryShowTextLabel", resourceCulture);
            }
        }
        
        public static string TextReportTitle {
            get {
                return ResourceManager.GetString("TextReportTitle", resourceCulture);
            }
        }
        
        public static string TextReportUseImageAboveInDocumentHeader {
            get {
                return ResourceManager.GetString("TextReportUseImageAboveInDocumentHeader", resourceCulture);
            }
        }
        
        public static string TextReqeustingResourcesFromOneDrive {
            get {
                return ResourceManager.GetString("TextReqeustingResourcesFromOneDrive", resourceCulture);
            }
        }
        
        public static string TextRequestParamMaximum {
            get {
                return ResourceManager.GetString("TextRequestParamMaximum", resourceCulture);
            }
        }
        
        public static string TextRequestParamMeanValue {
            get {
                return ResourceManager.GetString("TextRequestParamMeanValue", resourceCulture);
            }
        }
        
        public static string TextRequestParamMinimum {
            get {
                return ResourceManager.GetString("TextRequestParamMinimum", resourceCulture);
            }
        }
        
        public static string TextRequestParamStandardDeviation {
            get {
                return ResourceManager.GetString("TextRequestParamStandardDeviation", resourceCulture);
            }
        }
        
        public static string TextResetTodefaultImage {
            get {
                return ResourceManager.GetString("TextResetTodefaultImage", resourceCulture);
            }
        }
        
        public static string TextResetZoom {
            get {
                return ResourceManager.GetString("TextResetZoom", resourceCulture);
            }
        }
        
        public static string TextResetZoomSubContent {
            get {
                return ResourceManager.GetString("TextResetZoomSubContent", resourceCulture);
            }
        }
        
        public static string TextResourceBindWidth {
            get {
                return ResourceManager.GetString("TextResourceBindWidth", resourceCulture);
            }
        }
        
        public static string TextResourceCharge {
            get {
                return ResourceManager.GetString("TextResourceCharge", resourceCulture);
            }
        }
        
        public static string TextResourceChargeName {
            get {
                return ResourceManager.GetString("TextResourceChargeName", resourceCulture);
            }
        }
        
        public static string TextResourceCreateNewEEPROMProjectDescription {
            get {
                return ResourceManager.GetString("TextResourceCreateNewEEPROMProjectDescription", resourceCulture);
            }
        }
        
        public static string TextResourceCreateNewSdCardProjectDescription {
            get {
                return ResourceManager.GetString("TextResourceCreateNewSdCardProjectDescription", resourceCulture);
            }
        }
        
        public static string TextResourceDataCount {
            get {
                return ResourceManager.GetString("TextResourceDataCount", resourceCulture);
            }
        }
        
        public static string TextResourceDeviceSerialNumber {
            get {
                return ResourceManager.GetString("TextResourceDeviceSerialNumber", resourceCulture);
            }
        }
        
        public static string TextResourceFirmaAdresse {
            get {
                return ResourceManager.GetString("TextResourceFirmaAdresse", resourceCulture);
            }
        }
        
        public static string TextResourceFirmaName {
            get {
                return ResourceManager.GetString("TextResourceFirmaName", resourceCulture);
            }
        }
        
        public static string TextResourceKundenAdresse {
            get {
                return ResourceManager.GetString("TextResourceKundenAdresse", resourceCulture);
            }
        }
        
        public static string TextResourceKundenName {
            get {
                return ResourceManager.GetString("TextResourceKundenName", resourceCulture);
            }
        }
        
        public static string TextResourceListReportedMaterialIds {
            get {
                return ResourceManager.GetString("TextResourceListReportedMaterialIds", resourceCulture);
            }
        }
        
        public static string TextResourceNext {
            get {
                return ResourceManager.GetString("TextResourceNext", resourceCulture);
            }
        }
        
        public static string TextResourceNotSuccessfull {
            get {
                return ResourceManager.GetString("TextResourceNotSuccessfull", resourceCulture);
            }
        }
        
        public static string TextResourceProjectName {
            get {
                return ResourceManager.GetString("TextResourceProjectName", resourceCulture);
            }
        }
        
        public static string TextResourceProjectNewText {
            get {
                return ResourceManager.GetString("TextResourceProjectNewText", resourceCulture);
            }
        }
        
        public static string TextResourcesApplyForAllCharges {
            get {
                return ResourceManager.GetString("TextResourcesApplyForAllCharges", resourceCulture);
            }
        }
        
        public static string TextResourcesCancel {
            get {
                return ResourceManager.GetString("TextResourcesCancel", resourceCulture);
            }
        }
        
        public static string TextResourcesError {
            get {
                return ResourceManager.GetString("TextResourcesError", resourceCulture);
            }
        }
        
        public static string TextResourcesFatalError {
            get {
                return ResourceManager.GetString("TextResourcesFatalError", resourceCulture);
            }
        }
        
        public static string TextResourcesFollowingFilesCannotBeFound {
            get {
                return ResourceManager.GetString("TextResourcesFollowingFilesCannotBeFound", resourceCulture);
            }
        }
        
        public static string TextResourcesImperialSystemOn {
            get {
                return ResourceManager.GetString("TextResourcesImperialSystemOn", resourceCulture);
            }
        }
        
        public static string TextResourcesInformation {
            get {
                return ResourceManager.GetString("TextResourcesInformation", resourceCulture);
            }
        }
        
        public static string TextResourcesLegendsDescription {
            get {
                return ResourceManager.GetString("TextResourcesLegendsDescription", resourceCulture);
            }
        }
        
        public static string TextResourcesLegendsHeader {
            get {
                return ResourceManager.GetString("TextResourcesLegendsHeader", resourceCulture);
            }
        }
        
        public static string TextResourcesMetricSystemOn {
            get {
                return ResourceManager.GetString("TextResourcesMetricSystemOn", resourceCulture);
            }
        }
        
        public static string TextResourcesMultipleAxis {
            get {
                return ResourceManager.GetString("TextResourcesMultipleAxis", resourceCulture);
            }
        }
        
        public static string TextResourcesMultipleAxisDescription {
            get {
                return ResourceManager.GetString("TextResourcesMultipleAxisDescription", resourceCulture);
            }
        }
        
        public static string TextResourcesNo {
            get {
                return ResourceManager.GetString("TextResourcesNo", resourceCulture);
            }
        }
        
        public static string TextResourcesOK {
            get {
                return ResourceManager.GetString("TextResourcesOK", resourceCulture);
            }
        }
        
        public static string TextResourcesShowTrackballDescription {
            get {
                return ResourceManager.GetString("TextResourcesShowTrackballDescription", resourceCulture);
            }
        }
        
        public static string TextResourcesStripLines {
            get {
                return ResourceManager.GetString("TextResourcesStripLines", resourceCulture);
            }
        }
        
        public static string TextResourcesStripLinesAdd {
            get {
                return ResourceManager.GetString("TextResourcesStripLinesAdd", resourceCulture);
            }
        }
        
        public static string TextResourcesTrackball {
            get {
                return ResourceManager.GetString("TextResourcesTrackball", resourceCulture);
            }
        }
        
        public static string TextResourcesWarning {
            get {
                return ResourceManager.GetString("TextResourcesWarning", resourceCulture);
            }
        }
        
        public static string TextResourcesYes {
            get {
                return ResourceManager.GetString("TextResourcesYes", resourceCulture);
            }
        }
        
        public static string TextRessourceAuthor {
            get {
                return ResourceManager.GetString("TextRessourceAuthor", resourceCulture);
            }
        }
        
        public static string TextRessourceErstelltAm {
            get {
                return ResourceManager.GetString("TextRessourceErstelltAm", resourceCulture);
            }
        }
        
        public static string TextRightYAxisMinimum {
            get {
                return ResourceManager.GetString("TextRightYAxisMinimum", resourceCulture);
            }
        }
        
        public static string TextRowColumnSelectionDescription {
            get {
                return ResourceManager.GetString("TextRowColumnSelectionDescription", resourceCulture);
            }
        }
        
        public static string TextRowColumnSelectionTitle {
            get {
                return ResourceManager.GetString("TextRowColumnSelectionTitle", resourceCulture);
            }
        }
        
        public static string TextRowLabel {
            get {
                return ResourceManager.GetString("TextRowLabel", resourceCulture);
            }
        }
        
        public static string TextSaveAsImage {
            get {
                return ResourceManager.GetString("TextSaveAsImage", resourceCulture);
            }
        }
        
        public static string TextSaveAsImageInformation {
            get {
                return ResourceManager.GetString("TextSaveAsImageInformation", resourceCulture);
            }
        }
        
        public static string TextSaveConfigChangesFailedDescription {
            get {
                return ResourceManager.GetString("TextSaveConfigChangesFailedDescription", resourceCulture);
            }
        }
        
        public static string TextSaveConfigChangesFailedTitle {
            get {
                return ResourceManager.GetString("TextSaveConfigChangesFailedTitle", resourceCulture);
            }
        }
        
        public static string TextSaveConfigChangesSuccessfullDescription {
            get {
                return ResourceManager.GetString("TextSaveConfigChangesSuccessfullDescription", resourceCulture);
            }
        }
        
        public static string TextSaveConfigChangesSuccessfullTitle {
            get {
                return ResourceManager.GetString("TextSaveConfigChangesSuccessfullTitle", resourceCulture);
            }
        }
        
        public static string TextSdCardDiagnosisResumee {
            get {
                return ResourceManager.GetString("TextSdCardDiagnosisResumee", resourceCulture);
            }
        }
        
        public static string TextSdCardDiagnosticsSummary {
            get {
                return ResourceManager.GetString("TextSdCardDiagnosticsSummary", resourceCulture);
            }
        }
        
        public static string TextSdCardProjectsData {
            get {
                return ResourceManager.GetString("TextSdCardProjectsData", resourceCulture);
            }
        }
        
        public static string TextSearchCriteriaNewMaterialId {
            get {
                return ResourceManager.GetString("TextSearchCriteriaNewMaterialId", resourceCulture);
            }
        }
        
        public static string TextSearchCriteriaOldMaterialId {
            get {
                return ResourceManager.GetString("TextSearchCriteriaOldMaterialId", resourceCulture);
            }
        }
        
        public static string TextSearchingForH42Devices {
            get {
                return ResourceManager.GetString("TextSearchingForH42Devices", resourceCulture);
            }
        }
        
        public static string TextSearchingInfoRadBusy {
            get {
                return ResourceManager.GetString("TextSearchingInfoRadBusy", resourceCulture);
            }
        }
        
        public static string TextSearchKeyword {
            get {
                return ResourceManager.GetString("TextSearchKeyword", resourceCulture);
            }
        }
        
        public static string TextSearchMaterialByItsOldMaterialId {
            get {
                return ResourceManager.GetString("TextSearchMaterialByItsOldMaterialId", resourceCulture);
            }
        }
        
        public static string TextSearchMaterialByName {
            get {
                return ResourceManager.GetString("TextSearchMaterialByName", resourceCulture);
            }
        }
        
        public static string TextSearchMaterialTitle {
            get {
                return ResourceManager.GetString("TextSearchMaterialTitle", resourceCulture);
            }
        }
        
        public static string TextSecondRightVerticalYAxis {
            get {
                return ResourceManager.GetString("TextSecondRightVerticalYAxis", resourceCulture);
            }
        }
        
        public static string TextSecondSensor {
            get {
                return ResourceManager.GetString("TextSecondSensor", resourceCulture);
            }
        }
        
        public static string TextSecondVerticalYAxis {
            get {
                return ResourceManager.GetString("TextSecondVerticalYAxis", resourceCulture);
            }
        }
        
        public static string TextSelectaCH17Device {
            get {
                return ResourceManager.GetString("TextSelectaCH17Device", resourceCulture);
            }
        }
        
        public static string TextSelectAllDescription {
            get {
                return ResourceManager.GetString("TextSelectAllDescription", resourceCulture);
            }
        }
        
        public static string TextSelectAllTitle {
            get {
                return ResourceManager.GetString("TextSelectAllTitle", resourceCulture);
            }
        }
        
        public static string TextSelectaNewImage {
            get {
                return ResourceManager.GetString("TextSelectaNewImage", resourceCulture);
            }
        }
        
        public static string TextSelectCurrentReportAsSelectedDescription {
            get {
                return ResourceManager.GetString("TextSelectCurrentReportAsSelectedDescription", resourceCulture);
            }
        }
        
        public static string TextSelectCurrentReportAsSelectedTitle {
            get {
                return ResourceManager.GetString("TextSelectCurrentReportAsSelectedTitle", resourceCulture);
            }
        }
        
        public static string TextSelectedChargeDescription {
            get {
                return ResourceManager.GetString("TextSelectedChargeDescription", resourceCulture);
            }
        }
        
        public static string TextSelectedChargeTitle {
            get {
                return ResourceManager.GetString("TextSelectedChargeTitle", resourceCulture);
            }
        }
        
        public static string TextSelectedDialogWorkspace {
            get {
                return ResourceManager.GetString("TextSelectedDialogWorkspace", resourceCulture);
            }
        }
        
        public static string TextSelectedGridChargeDescription {
            get {
                return ResourceManager.GetString("TextSelectedGridChargeDescription", resourceCulture);
            }
        }
        
        public static string TextSelectedGridChargeDescription1 {
            get {
                return ResourceManager.GetString("TextSelectedGridChargeDescription1", resourceCulture);
            }
        }
        
        public static string TextSelectedGridChargeTitle {
            get {
                return ResourceManager.GetString("TextSelectedGridChargeTitle", resourceCulture);
            }
        }
        
        public static string TextSelectedGridChargeTitle1 {
            get {
                return ResourceManager.GetString("TextSelectedGridChargeTitle1", resourceCulture);
            }
        }
        
        public static string TextSelectedMaterialsOnReportDescription {
            get {
                return ResourceManager.GetString("TextSelectedMaterialsOnReportDescription", resourceCulture);
            }
        }
        
        public static string TextSelectedMaterialsWindowTitle {
            get {
                return ResourceManager.GetString("TextSelectedMaterialsWindowTitle", resourceCulture);
            }
        }
        
        public static string TextSelectedProjectDescription {
            get {
                return ResourceManager.GetString("TextSelectedProjectDescription", resourceCulture);
            }
        }
        
        public static string TextSelectedProjectTitle {
            get {
                return ResourceManager.GetString("TextSelectedProjectTitle", resourceCulture);
            }
        }
        
        public static string TextSelectedScreenShotsToBeDeleted {
            get {
                return ResourceManager.GetString("TextSelectedScreenShotsToBeDeleted", resourceCulture);
            }
        }
        
        public static string TextSelectH42DeviceHeader {
            get {
                return ResourceManager.GetString("TextSelectH42DeviceHeader", resourceCulture);
            }
        }
        
        public static string TextSelectionNumber0ne {
            get {
                return ResourceManager.GetString("TextSelectionNumber0ne", resourceCulture);
            }
        }
        
        public static string TextSelectionNumberFifth {
            get {
                return ResourceManager.GetString("TextSelectionNumberFifth", resourceCulture);
            }
        }
        
        public static string TextSelectionNumberFourth {
            get {
                return ResourceManager.GetString("TextSelectionNumberFourth", resourceCulture);
            }
        }
        
        public static string TextSelectionNumberThree {
            get {
                return ResourceManager.GetString("TextSelectionNumberThree", resourceCulture);
            }
        }
        
        public static string TextSelectionNumberTwo {
            get {
                return ResourceManager.GetString("TextSelectionNumberTwo", resourceCulture);
            }
        }
        
        public static string TextSelectManualTemperaturComp {
            get {
                return ResourceManager.GetString("TextSelectManualTemperaturComp", resourceCulture);
            }
        }
        
        public static string TextSelectMaterialIdDescription {
            get {
                return ResourceManager.GetString("TextSelectMaterialIdDescription", resourceCulture);
            }
        }
        
        public static string TextSelectMaterialIdTitle {
            get {
                return ResourceManager.GetString("TextSelectMaterialIdTitle", resourceCulture);
            }
        }
        
        public static string TextSelectMaterialSensor {
            get {
                return ResourceManager.GetString("TextSelectMaterialSensor", resourceCulture);
            }
        }
        
        public static string TextSelectNumberOfBins {
            get {
                return ResourceManager.GetString("TextSelectNumberOfBins", resourceCulture);
            }
        }
        
        public static string TextSelectProjectTypeHeader {
            get {
                return ResourceManager.GetString("TextSelectProjectTypeHeader", resourceCulture);
            }
        }
        
        public static string TextProjectH42Description {
            get {
                return ResourceManager.GetString("TextProjectH42Description", resourceCulture);
            }
        }
    }
}
