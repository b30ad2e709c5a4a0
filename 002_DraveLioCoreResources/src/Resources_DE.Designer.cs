namespace DraveLio.Core.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resources {
        
        public static string TextAnzahlXLabel {
            get {
                return ResourceManager.GetString("TextAnzahlXLabel", resourceCulture);
            }
        }
        
        public static string TextAppCurrentLanguage {
            get {
                return ResourceManager.GetString("TextAppCurrentLanguage", resourceCulture);
            }
        }
        
        public static string TextApplicationName {
            get {
                return ResourceManager.GetString("TextApplicationName", resourceCulture);
            }
        }
        
        public static string TextApplicationScreenShot {
            get {
                return ResourceManager.GetString("TextApplicationScreenShot", resourceCulture);
            }
        }
        
        public static string TextApplicationScreenShotTitle {
            get {
                return ResourceManager.GetString("TextApplicationScreenShotTitle", resourceCulture);
            }
        }
        
        public static string TextApplicationSettings {
            get {
                return ResourceManager.GetString("TextApplicationSettings", resourceCulture);
            }
        }
        
        public static string TextAppliedSelectionForAllBatchesOfThisProject {
            get {
                return ResourceManager.GetString("TextAppliedSelectionForAllBatchesOfThisProject", resourceCulture);
            }
        }
        
        public static string TextApplyChange {
            get {
                return ResourceManager.GetString("TextApplyChange", resourceCulture);
            }
        }
        
        public static string TextApplyChangeTitle {
            get {
                return ResourceManager.GetString("TextApplyChangeTitle", resourceCulture);
            }
        }
        
        public static string TextApplyCharge {
            get {
                return ResourceManager.GetString("TextApplyCharge", resourceCulture);
            }
        }
        
        public static string TextAppSettingDetails {
            get {
                return ResourceManager.GetString("TextAppSettingDetails", resourceCulture);
            }
        }
        
        public static string TextAppSettingsTextLanguage {
            get {
                return ResourceManager.GetString("TextAppSettingsTextLanguage", resourceCulture);
            }
        }
        
        public static string TextAppyChangeChargeName {
            get {
                return ResourceManager.GetString("TextAppyChangeChargeName", resourceCulture);
            }
        }
        
        public static string TextAppyChangeChargeNameDetails {
            get {
                return ResourceManager.GetString("TextAppyChangeChargeNameDetails", resourceCulture);
            }
        }
        
        public static string TextArchiveAlreadyExists {
            get {
                return ResourceManager.GetString("TextArchiveAlreadyExists", resourceCulture);
            }
        }
        
        public static string TextArchiveCurrentSolutionMessage {
            get {
                return ResourceManager.GetString("TextArchiveCurrentSolutionMessage", resourceCulture);
            }
        }
        
        public static string TextArchiveCurrentSolutionTaskAbortedDescription {
            get {
                return ResourceManager.GetString("TextArchiveCurrentSolutionTaskAbortedDescription", resourceCulture);
            }
        }
        
        public static string TextArchiveCurrentSolutionTaskAbortedTitle {
            get {
                return ResourceManager.GetString("TextArchiveCurrentSolutionTaskAbortedTitle", resourceCulture);
            }
        }
        
        public static string TextArchiveCurrentSolutionTitle {
            get {
                return ResourceManager.GetString("TextArchiveCurrentSolutionTitle", resourceCulture);
            }
        }
        
        public static string TextArchiveFirstSolution {
            get {
                return ResourceManager.GetString("TextArchiveFirstSolution", resourceCulture);
            }
        }
        
        public static string TextArchiveMessageBoxTitle {
            get {
                return ResourceManager.GetString("TextArchiveMessageBoxTitle", resourceCulture);
            }
        }
        
        public static string TextArchiveRadBusyIndicatorText {
            get {
                return ResourceManager.GetString("TextArchiveRadBusyIndicatorText", resourceCulture);
            }
        }
        
        public static string TextAreaSeriesType {
            get {
                return ResourceManager.GetString("TextAreaSeriesType", resourceCulture);
            }
        }
        
        public static string TextArticleDescription {
            get {
                return ResourceManager.GetString("TextArticleDescription", resourceCulture);
            }
        }
        
        public static string TextArticleNumberHeader {
            get {
                return ResourceManager.GetString("TextArticleNumberHeader", resourceCulture);
            }
        }
        
        public static string TextArticleStatus {
            get {
                return ResourceManager.GetString("TextArticleStatus", resourceCulture);
            }
        }
        
        public static string TextAssociatedDevice {
            get {
                return ResourceManager.GetString("TextAssociatedDevice", resourceCulture);
            }
        }
        
        public static string TextAssociatedDeviceToSolution {
            get {
                return ResourceManager.GetString("TextAssociatedDeviceToSolution", resourceCulture);
            }
        }
        
        public static string TextAssociatedDeviceToSolutionText {
            get {
                return ResourceManager.GetString("TextAssociatedDeviceToSolutionText", resourceCulture);
            }
        }
        
        public static string TextAutoComp {
            get {
                return ResourceManager.GetString("TextAutoComp", resourceCulture);
            }
        }
        
        public static string TextAutoScaleLeftAxis {
            get {
                return ResourceManager.GetString("TextAutoScaleLeftAxis", resourceCulture);
            }
        }
        
        public static string TextAutoScaleLeftAxisDescription {
            get {
                return ResourceManager.GetString("TextAutoScaleLeftAxisDescription", resourceCulture);
            }
        }
        
        public static string TextAutoScaleYAxis {
            get {
                return ResourceManager.GetString("TextAutoScaleYAxis", resourceCulture);
            }
        }
        
        public static string TextAutoScaleYAxisDescription {
            get {
                return ResourceManager.GetString("TextAutoScaleYAxisDescription", resourceCulture);
            }
        }
        
        public static string TextAxisEndTime {
            get {
                return ResourceManager.GetString("TextAxisEndTime", resourceCulture);
            }
        }
        
        public static string TextAxisHeader {
            get {
                return ResourceManager.GetString("TextAxisHeader", resourceCulture);
            }
        }
        
        public static string TextAxisHeaderAndere02 {
            get {
                return ResourceManager.GetString("TextAxisHeaderAndere02", resourceCulture);
            }
        }
        
        public static string TextAxisLabelTitle {
            get {
                return ResourceManager.GetString("TextAxisLabelTitle", resourceCulture);
            }
        }
        
        public static string TextAxisMainPlaceHolder {
            get {
                return ResourceManager.GetString("TextAxisMainPlaceHolder", resourceCulture);
            }
        }
        
        public static string TextAxisMainTitle {
            get {
                return ResourceManager.GetString("TextAxisMainTitle", resourceCulture);
            }
        }
        
        public static string TextAxisStartTime {
            get {
                return ResourceManager.GetString("TextAxisStartTime", resourceCulture);
            }
        }
        
        public static string TextAxisTitle {
            get {
                return ResourceManager.GetString("TextAxisTitle", resourceCulture);
            }
        }
        
        public static string TextAxisTitleDescription {
            get {
                return ResourceManager.GetString("TextAxisTitleDescription", resourceCulture);
            }
        }
        
        public static string TextBarChartSnapshotDescription {
            get {
                return ResourceManager.GetString("TextBarChartSnapshotDescription", resourceCulture);
            }
        }
        
        public static string TextBarChartSnapshotTitle {
            get {
                return ResourceManager.GetString("TextBarChartSnapshotTitle", resourceCulture);
            }
        }
        
        public static string TextBarChartToolTipDescription {
            get {
                return ResourceManager.GetString("TextBarChartToolTipDescription", resourceCulture);
            }
        }
        
        public static string TextBasisVersionDescription {
            get {
                return ResourceManager.GetString("TextBasisVersionDescription", resourceCulture);
            }
        }
        
        public static string TextBatchAddedToReportDescription {
            get {
                return ResourceManager.GetString("TextBatchAddedToReportDescription", resourceCulture);
            }
        }
        
        public static string TextBatchAddedToReportTitle {
            get {
                return ResourceManager.GetString("TextBatchAddedToReportTitle", resourceCulture);
            }
        }
        
        public static string TextBatchesLabel {
            get {
                return ResourceManager.GetString("TextBatchesLabel", resourceCulture);
            }
        }
        
        public static string TextBatchMetadata {
            get {
                return ResourceManager.GetString("TextBatchMetadata", resourceCulture);
            }
        }
        
        public static string TextBatchReportDescription {
            get {
                return ResourceManager.GetString("TextBatchReportDescription", resourceCulture);
            }
        }
        
        public static string TextBatchReportTitle {
            get {
                return ResourceManager.GetString("TextBatchReportTitle", resourceCulture);
            }
        }
        
        public static string TextBestellnummerAnsehen {
            get {
                return ResourceManager.GetString("TextBestellnummerAnsehen", resourceCulture);
            }
        }
        
        public static string TextBilderAusderHydrometteImportieren {
            get {
                return ResourceManager.GetString("TextBilderAusderHydrometteImportieren", resourceCulture);
            }
        }
        
        public static string TextBilderAusderHydrometteImportierenDoNotImport {
            get {
                return ResourceManager.GetString("TextBilderAusderHydrometteImportierenDoNotImport", resourceCulture);
            }
        }
        
        public static string TextBilderAusderHydrometteImportierenTooltipText {
            get {
                return ResourceManager.GetString("TextBilderAusderHydrometteImportierenTooltipText", resourceCulture);
            }
        }
        
        public static string TextBildZurChargeZuordnenHeader {
            get {
                return ResourceManager.GetString("TextBildZurChargeZuordnenHeader", resourceCulture);
            }
        }
        
        public static string TextBoxPlotChartTitle {
            get {
                return ResourceManager.GetString("TextBoxPlotChartTitle", resourceCulture);
            }
        }
        
        public static string TextBoxPlotDescriptiveComplete {
            get {
                return ResourceManager.GetString("TextBoxPlotDescriptiveComplete", resourceCulture);
            }
        }
        
        public static string TextBoxPlotExtraDescription {
            get {
                return ResourceManager.GetString("TextBoxPlotExtraDescription", resourceCulture);
            }
        }
        
        public static string TextBoxplotSnapshotDescription {
            get {
                return ResourceManager.GetString("TextBoxplotSnapshotDescription", resourceCulture);
            }
        }
        
        public static string TextBoxplotSnapshotTitle {
            get {
                return ResourceManager.GetString("TextBoxplotSnapshotTitle", resourceCulture);
            }
        }
        
        public static string TextBoxPlotTooltipHilfeDescription {
            get {
                return ResourceManager.GetString("TextBoxPlotTooltipHilfeDescription", resourceCulture);
            }
        }
        
        public static string TextBoxPlotTooltipHilfeHeader {
            get {
                return ResourceManager.GetString("TextBoxPlotTooltipHilfeHeader", resourceCulture);
            }
        }
        
        public static string TextBoxPlotToolTipMenuDescription {
            get {
                return ResourceManager.GetString("TextBoxPlotToolTipMenuDescription", resourceCulture);
            }
        }
        
        public static string TextBoxPlotToolTipMenuHeader {
            get {
                return ResourceManager.GetString("TextBoxPlotToolTipMenuHeader", resourceCulture);
            }
        }
        
        public static string TextBreiteVolumentStromHelpMenu {
            get {
                return ResourceManager.GetString("TextBreiteVolumentStromHelpMenu", resourceCulture);
            }
        }
        
        public static string TextBreiteVolumentStromLabel {
            get {
                return ResourceManager.GetString("TextBreiteVolumentStromLabel", resourceCulture);
            }
        }
        
        public static string TextButtonImportDescription {
            get {
                return ResourceManager.GetString("TextButtonImportDescription", resourceCulture);
            }
        }
        
        public static string TextButtonRemoveDescription {
            get {
                return ResourceManager.GetString("TextButtonRemoveDescription", resourceCulture);
            }
        }
        
        public static string TextButtonRemoveHeader {
            get {
                return ResourceManager.GetString("TextButtonRemoveHeader", resourceCulture);
            }
        }
        
        public static string TextCaptionManualPressureCompensationsWert {
            get {
                return ResourceManager.GetString("TextCaptionManualPressureCompensationsWert", resourceCulture);
            }
        }
        
        public static string TextCaptionTempComp {
            get {
                return ResourceManager.GetString("TextCaptionTempComp", resourceCulture);
            }
        }
        
        public static string TextCbDontDisplayVerticalAxisLegend {
            get {
                return ResourceManager.GetString("TextCbDontDisplayVerticalAxisLegend", resourceCulture);
            }
        }
        
        public static string TextCbShowVerticalAxisLegend {
            get {
                return ResourceManager.GetString("TextCbShowVerticalAxisLegend", resourceCulture);
            }
        }
        
        public static string TextCellNumber {
            get {
                return ResourceManager.GetString("TextCellNumber", resourceCulture);
            }
        }
        
        public static string TextCh17DeviceName {
            get {
                return ResourceManager.GetString("TextCh17DeviceName", resourceCulture);
            }
        }
        
        public static string TextCH17DriversHeader {
            get {
                return ResourceManager.GetString("TextCH17DriversHeader", resourceCulture);
            }
        }
        
        public static string TextCh17FeaturesHeader {
            get {
                return ResourceManager.GetString("TextCh17FeaturesHeader", resourceCulture);
            }
        }
        
        public static string TextCh17FeaturesInstalledDescription {
            get {
                return ResourceManager.GetString("TextCh17FeaturesInstalledDescription", resourceCulture);
            }
        }
        
        public static string TextCh17FeaturesInstalledTitle {
            get {
                return ResourceManager.GetString("TextCh17FeaturesInstalledTitle", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareNoDeviceSelectedContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareNoDeviceSelectedContent", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareNoDeviceSelectedHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareNoDeviceSelectedHeader", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareNoUpdateAvailableContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareNoUpdateAvailableContent", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareNoUpdateAvailableHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareNoUpdateAvailableHeader", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareUpdateAvailableContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpdateAvailableContent", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareUpdateAvailableHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpdateAvailableHeader", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareUpdateSuccessfullContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpdateSuccessfullContent", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareUpdateSuccessfullHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpdateSuccessfullHeader", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareUpgradeContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpgradeContent", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareUpgradeHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpgradeHeader", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareUpgradeSuccessfullContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpgradeSuccessfullContent", resourceCulture);
            }
        }
        
        public static string TextCh17FirmwareUpgradeSuccessfullHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpgradeSuccessfullHeader", resourceCulture);
            }
        }
        
        public static string TextCh17PasswordReset {
            get {
                return ResourceManager.GetString("TextCh17PasswordReset", resourceCulture);
            }
        }
        
        public static string TextCH17ReleaseChangeHeader {
            get {
                return ResourceManager.GetString("TextCH17ReleaseChangeHeader", resourceCulture);
            }
        }
        
        public static string TextCh17SoftwareLizenzAdvanced {
            get {
                return ResourceManager.GetString("TextCh17SoftwareLizenzAdvanced", resourceCulture);
            }
        }
        
        public static string TextCh17SoftwareLizenzBasis {
            get {
                return ResourceManager.GetString("TextCh17SoftwareLizenzBasis", resourceCulture);
            }
        }
        
        public static string TextChageImageResource {
            get {
                return ResourceManager.GetString("TextChageImageResource", resourceCulture);
            }
        }
        
        public static string TextChangeAppCurrentLanguage {
            get {
                return ResourceManager.GetString("TextChangeAppCurrentLanguage", resourceCulture);
            }
        }
        
        public static string TextChangeDeleteCh17DeviceFromListDescription {
            get {
                return ResourceManager.GetString("TextChangeDeleteCh17DeviceFromListDescription", resourceCulture);
            }
        }
        
        public static string TextChangeDeleteCh17DeviceFromListTitle {
            get {
                return ResourceManager.GetString("TextChangeDeleteCh17DeviceFromListTitle", resourceCulture);
            }
        }
        
        public static string TextChangeImageColumnLabels {
            get {
                return ResourceManager.GetString("TextChangeImageColumnLabels", resourceCulture);
            }
        }
        
        public static string TextChangeImageColumnRowsLabels {
            get {
                return ResourceManager.GetString("TextChangeImageColumnRowsLabels", resourceCulture);
            }
        }
        
        public static string TextChangeImageColumnRowsLabelsTitle {
            get {
                return ResourceManager.GetString("TextChangeImageColumnRowsLabelsTitle", resourceCulture);
            }
        }
        
        public static string TextChangeImageRowsLabels {
            get {
                return ResourceManager.GetString("TextChangeImageRowsLabels", resourceCulture);
            }
        }
        
        public static string TextChangeLogHeader {
            get {
                return ResourceManager.GetString("TextChangeLogHeader", resourceCulture);
            }
        }
        
        public static string TextChargeAlreadyAddedInContainerDescription {
            get {
                return ResourceManager.GetString("TextChargeAlreadyAddedInContainerDescription", resourceCulture);
            }
        }
        
        public static string TextChargeAlreadyAddedInContainerTitle {
            get {
                return ResourceManager.GetString("TextChargeAlreadyAddedInContainerTitle", resourceCulture);
            }
        }
        
        public static string TextChargeBarChartToolTipDescription {
            get {
                return ResourceManager.GetString("TextChargeBarChartToolTipDescription", resourceCulture);
            }
        }
        
        public static string TextChargeBarChartToolTipTitle {
            get {
                return ResourceManager.GetString("TextChargeBarChartToolTipTitle", resourceCulture);
            }
        }
        
        public static string TextChargeConfigHeader {
            get {
                return ResourceManager.GetString("TextChargeConfigHeader", resourceCulture);
            }
        }
        
        public static string TextChargeConfigTooltipDescription {
            get {
                return ResourceManager.GetString("TextChargeConfigTooltipDescription", resourceCulture);
            }
        }
        
        public static string TextChargeConfigTooltipTitle {
            get {
                return ResourceManager.GetString("TextChargeConfigTooltipTitle", resourceCulture);
            }
        }
        
        public static string TextChargeCreatedAt {
            get {
                return ResourceManager.GetString("TextChargeCreatedAt", resourceCulture);
            }
        }
        
        public static string TextChargeDeletedMessage {
            get {
                return ResourceManager.GetString("TextChargeDeletedMessage", resourceCulture);
            }
        }
        
        public static string TextChargeDeletedTitle {
            get {
                return ResourceManager.GetString("TextChargeDeletedTitle", resourceCulture);
            }
        }
        
        public static string TextChargeHeader {
            get {
                return ResourceManager.GetString("TextChargeHeader", resourceCulture);
            }
        }
        
        public static string TextChargeImageMessageBox {
            get {
                return ResourceManager.GetString("TextChargeImageMessageBox", resourceCulture);
            }
        }
        
        public static string TextChargeLocationDescription {
            get {
                return ResourceManager.GetString("TextChargeLocationDescription", resourceCulture);
            }
        }
        
        public static string TextChargeMeasurementExtractionLabel {
            get {
                return ResourceManager.GetString("TextChargeMeasurementExtractionLabel", resourceCulture);
            }
        }
        
        public static string TextChargeMetadatenBearbeiten {
            get {
                return ResourceManager.GetString("TextChargeMetadatenBearbeiten", resourceCulture);
            }
        }
        
        public static string TextChargeMetadatenBearbeitenDescription {
            get {
                return ResourceManager.GetString("TextChargeMetadatenBearbeitenDescription", resourceCulture);
            }
        }
        
        public static string TextChargeMetadatenBearbeitenTitle {
            get {
                return ResourceManager.GetString("TextChargeMetadatenBearbeitenTitle", resourceCulture);
            }
        }
        
        public static string TextChargesMetaData {
            get {
                return ResourceManager.GetString("TextChargesMetaData", resourceCulture);
            }
        }
        
        public static string TextChargesPreconfigured {
            get {
                return ResourceManager.GetString("TextChargesPreconfigured", resourceCulture);
            }
        }
        
        public static string TextChargeTabItemHeader {
            get {
                return ResourceManager.GetString("TextChargeTabItemHeader", resourceCulture);
            }
        }
        
        public static string TextChargeTextNoteResource {
            get {
                return ResourceManager.GetString("TextChargeTextNoteResource", resourceCulture);
            }
        }
        
        public static string TextChartGridLinesMode01 {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode01", resourceCulture);
            }
        }
        
        public static string TextChartGridLinesMode01SubContent {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode01SubContent", resourceCulture);
            }
        }
        
        public static string TextChartGridLinesMode02 {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode02", resourceCulture);
            }
        }
        
        public static string TextChartGridLinesMode02SubContent {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode02SubContent", resourceCulture);
            }
        }
        
        public static string TextChartGridLinesMode03 {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode03", resourceCulture);
            }
        }
        
        public static string TextChartGridLinesMode03SubContent {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode03SubContent", resourceCulture);
            }
        }
        
        public static string TextCheckBoxEnableLegendOrientationTopLeft {
            get {
                return ResourceManager.GetString("TextCheckBoxEnableLegendOrientationTopLeft", resourceCulture);
            }
        }
        
        public static string TextCheckBoxEnableLegendOrientationTopRight {
            get {
                return ResourceManager.GetString("TextCheckBoxEnableLegendOrientationTopRight", resourceCulture);
            }
        }
        
        public static string TextCheckBoxEnableLegendPositionHorizontally {
            get {
                return ResourceManager.GetString("TextCheckBoxEnableLegendPositionHorizontally", resourceCulture);
            }
        }
        
        public static string TextCheckBoxEnableLegendPositionVertically {
            get {
                return ResourceManager.GetString("TextCheckBoxEnableLegendPositionVertically", resourceCulture);
            }
        }
        
        public static string TextCheckBoxLbelShowLeftGridLines {
            get {
                return ResourceManager.GetString("TextCheckBoxLbelShowLeftGridLines", resourceCulture);
            }
        }
        
        public static string TextCheckBoxProjectTemplateDescription {
            get {
                return ResourceManager.GetString("TextCheckBoxProjectTemplateDescription", resourceCulture);
            }
        }
        
        public static string TextCheckBoxProjectTemplateHeader {
            get {
                return ResourceManager.GetString("TextCheckBoxProjectTemplateHeader", resourceCulture);
            }
        }
        
        public static string TextCheckDeviceProperties {
            get {
                return ResourceManager.GetString("TextCheckDeviceProperties", resourceCulture);
            }
        }
        
        public static string TextCheckForFirmwareUpdate {
            get {
                return ResourceManager.GetString("TextCheckForFirmwareUpdate", resourceCulture);
            }
        }
        
        public static string TextClosingTabItemFirmwareUpdate {
            get {
                return ResourceManager.GetString("TextClosingTabItemFirmwareUpdate", resourceCulture);
            }
        }
        
        public static string TextClosingTabItemFirmwareUpdateDescription {
            get {
                return ResourceManager.GetString("TextClosingTabItemFirmwareUpdateDescription", resourceCulture);
            }
        }
        
        public static string TextCollectedDraveLioErrorLogFiles {
            get {
                return ResourceManager.GetString("TextCollectedDraveLioErrorLogFiles", resourceCulture);
            }
        }
        
        public static string TextCollectedPELNONODeviceErrorLogFiles {
            get {
                return ResourceManager.GetString("TextCollectedPELNONODeviceErrorLogFiles", resourceCulture);
            }
        }
        
        public static string TextColumnLabel {
            get {
                return ResourceManager.GetString("TextColumnLabel", resourceCulture);
            }
        }
        
        public static string TextColumnSensorTyp {
            get {
                return ResourceManager.GetString("TextColumnSensorTyp", resourceCulture);
            }
        }
        
        public static string TextComboBoxMoveProjectFolderHeader {
            get {
                return ResourceManager.GetString("TextComboBoxMoveProjectFolderHeader", resourceCulture);
            }
        }
        
        public static string TextCompanyAddress {
            get {
                return ResourceManager.GetString("TextCompanyAddress", resourceCulture);
            }
        }
        
        public static string TextCompanyName {
            get {
                return ResourceManager.GetString("TextCompanyName", resourceCulture);
            }
        }
        
        public static string TextCompensationValueMessage {
            get {
                return ResourceManager.GetString("TextCompensationValueMessage", resourceCulture);
            }
        }
        
        public static string TextConfOnlyMeasurementTypeDescription {
            get {
                return ResourceManager.GetString("TextConfOnlyMeasurementTypeDescription", resourceCulture);
            }
        }
        
        public static string TextCopyScreenShotToClipBoardTitle {
            get {
                return ResourceManager.GetString("TextCopyScreenShotToClipBoardTitle", resourceCulture);
            }
        }
        
        public static string TextCreateNewReport {
            get {
                return ResourceManager.GetString("TextCreateNewReport", resourceCulture);
            }
        }
        
        public static string TextCsvMeasurementTypeDescription {
            get {
                return ResourceManager.GetString("TextCsvMeasurementTypeDescription", resourceCulture);
            }
        }
        
        public static string TextCurrentChargeMediaCount {
            get {
                return ResourceManager.GetString("TextCurrentChargeMediaCount", resourceCulture);
            }
        }
        
        public static string TextCurrentChargeMediaCountPlural {
            get {
                return ResourceManager.GetString("TextCurrentChargeMediaCountPlural", resourceCulture);
            }
        }
        
        public static string TextCurrentConnectedDeviceSettings {
            get {
                return ResourceManager.GetString("TextCurrentConnectedDeviceSettings", resourceCulture);
            }
        }
        
        public static string TextCurrentConnectedDeviceSettingsHeader {
            get {
                return ResourceManager.GetString("TextCurrentConnectedDeviceSettingsHeader", resourceCulture);
            }
        }
        
        public static string TextCurrentDevice {
            get {
                return ResourceManager.GetString("TextCurrentDevice", resourceCulture);
            }
        }
        
        public static string TextCurrentLanguageMessage {
            get {
                return ResourceManager.GetString("TextCurrentLanguageMessage", resourceCulture);
            }
        }
        
        public static string TextCurrentlyUsedDevice {
            get {
                return ResourceManager.GetString("TextCurrentlyUsedDevice", resourceCulture);
            }
        }
        
        public static string TextCurrentlyUsedDeviceDetails {
            get {
                return ResourceManager.GetString("TextCurrentlyUsedDeviceDetails", resourceCulture);
            }
        }
        
        public static string TextCurrentPage {
            get {
                return ResourceManager.GetString("TextCurrentPage", resourceCulture);
            }
        }
        
        public static string TextCurrentProject {
            get {
                return ResourceManager.GetString("TextCurrentProject", resourceCulture);
            }
        }
        
        public static string TextCurrentSolutionClearMessage {
            get {
                return ResourceManager.GetString("TextCurrentSolutionClearMessage", resourceCulture);
            }
        }
        
        public static string TextCurrentTaskHasFinished {
            get {
                return ResourceManager.GetString("TextCurrentTaskHasFinished", resourceCulture);
            }
        }
        
        public static string TextCurrentTaskWillBeAborted {
            get {
                return ResourceManager.GetString("TextCurrentTaskWillBeAborted", resourceCulture);
            }
        }
        
        public static string TextCustomDeviceName {
            get {
                return ResourceManager.GetString("TextCustomDeviceName", resourceCulture);
            }
        }
        
        public static string TextCustomerAddress {
            get {
                return ResourceManager.GetString("TextCustomerAddress", resourceCulture);
            }
        }
        
        public static string TextCustomerName {
            get {
                return ResourceManager.GetString("TextCustomerName", resourceCulture);
            }
        }
        
        public static string TextCustomExportMessage {
            get {
                return ResourceManager.GetString("TextCustomExportMessage", resourceCulture);
            }
        }
        
        public static string TextCustomNameWatermark {
            get {
                return ResourceManager.GetString("TextCustomNameWatermark", resourceCulture);
            }
        }
        
        public static string TextDarstellungMesswerteRasterMessung {
            get {
                return ResourceManager.GetString("TextDarstellungMesswerteRasterMessung", resourceCulture);
            }
        }
        
        public static string TextDataExported {
            get {
                return ResourceManager.GetString("TextDataExported", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnChannelSide {
            get {
                return ResourceManager.GetString("TextDataGridColumnChannelSide", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnHeaderCode {
            get {
                return ResourceManager.GetString("TextDataGridColumnHeaderCode", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnHeaderDateTime {
            get {
                return ResourceManager.GetString("TextDataGridColumnHeaderDateTime", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnHeaderIcon {
            get {
                return ResourceManager.GetString("TextDataGridColumnHeaderIcon", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnHeaderLogMessage {
            get {
                return ResourceManager.GetString("TextDataGridColumnHeaderLogMessage", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnHeaderSeverity {
            get {
                return ResourceManager.GetString("TextDataGridColumnHeaderSeverity", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnMaterialIdName {
            get {
                return ResourceManager.GetString("TextDataGridColumnMaterialIdName", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnMaterialIdNew {
            get {
                return ResourceManager.GetString("TextDataGridColumnMaterialIdNew", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnMaterialIdUnit {
            get {
                return ResourceManager.GetString("TextDataGridColumnMaterialIdUnit", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnMaterialSenor {
            get {
                return ResourceManager.GetString("TextDataGridColumnMaterialSenor", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnMaterialSenorImagePath {
            get {
                return ResourceManager.GetString("TextDataGridColumnMaterialSenorImagePath", resourceCulture);
            }
        }
        
        public static string TextDataGridColumnSelection {
            get {
                return ResourceManager.GetString("TextDataGridColumnSelection", resourceCulture);
            }
        }
        
        public static string TextDataHistogram {
            get {
                return ResourceManager.GetString("TextDataHistogram", resourceCulture);
            }
        }
        
        public static string TextDataStatistics {
            get {
                return ResourceManager.GetString("TextDataStatistics", resourceCulture);
            }
        }
        
        public static string TextDataTableDescription {
            get {
                return ResourceManager.GetString("TextDataTableDescription", resourceCulture);
            }
        }
        
        public static string TextDataTableDisplay {
            get {
                return ResourceManager.GetString("TextDataTableDisplay", resourceCulture);
            }
        }
        
        public static string TextDataTableExportDescription {
            get {
                return ResourceManager.GetString("TextDataTableExportDescription", resourceCulture);
            }
        }
        
        public static string TextDataTableExportTitle {
            get {
                return ResourceManager.GetString("TextDataTableExportTitle", resourceCulture);
            }
        }
        
        public static string TextDatatableExportToExcel {
            get {
                return ResourceManager.GetString("TextDatatableExportToExcel", resourceCulture);
            }
        }
    }
}
