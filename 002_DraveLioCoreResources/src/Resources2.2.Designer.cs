namespace DraveLio.Core.Resources {
    public partial class Resources2 {
        
        public static string TextLabelAuthor {
            get {
            return ResourceManager.GetString("TextLabelAuthor", resourceCulture);
            }
        }
        
        public static string TextLabelChangeAppLanguage {
            get {
            return ResourceManager.GetString("TextLabelChangeAppLanguage", resourceCulture);
            }
        }
        
        public static string TextLabelChargeDescription {
            get {
            return ResourceManager.GetString("TextLabelChargeDescription", resourceCulture);
            }
        }
        
        public static string TextLabelChargeName {
            get {
            return ResourceManager.GetString("TextLabelChargeName", resourceCulture);
            }
        }
        
        public static string TextLabelChargeProperties {
            get {
            return ResourceManager.GetString("TextLabelChargeProperties", resourceCulture);
            }
        }
        
        public static string TextLabelColumn {
            get {
            return ResourceManager.GetString("TextLabelColumn", resourceCulture);
            }
        }
        
        public static string TextLabelCurrentAppLanguage {
            get {
            return ResourceManager.GetString("TextLabelCurrentAppLanguage", resourceCulture);
            }
        }
        
        public static string TextLabelImport {
            get {
            return ResourceManager.GetString("TextLabelImport", resourceCulture);
            }
        }
        
        public static string TextLabelNewAppLanguage {
            get {
            return ResourceManager.GetString("TextLabelNewAppLanguage", resourceCulture);
            }
        }
        
        public static string TextLabelNewLanguage {
            get {
            return ResourceManager.GetString("TextLabelNewLanguage", resourceCulture);
            }
        }
        
        public static string TextLabelOfXAxisPaceholder {
            get {
            return ResourceManager.GetString("TextLabelOfXAxisPaceholder", resourceCulture);
            }
        }
        
        public static string TextLabelOfXAxisTitle {
            get {
            return ResourceManager.GetString("TextLabelOfXAxisTitle", resourceCulture);
            }
        }
        
        public static string TextLabelOfYAxisPaceholder {
            get {
            return ResourceManager.GetString("TextLabelOfYAxisPaceholder", resourceCulture);
            }
        }
        
        public static string TextLabelOfYAxisTitle {
            get {
            return ResourceManager.GetString("TextLabelOfYAxisTitle", resourceCulture);
            }
        }
        
        public static string TextLabelProjectArchiveSizeMb {
            get {
            return ResourceManager.GetString("TextLabelProjectArchiveSizeMb", resourceCulture);
            }
        }
        
        public static string TextLabelProjectSettingsHeader {
            get {
            return ResourceManager.GetString("TextLabelProjectSettingsHeader", resourceCulture);
            }
        }
        
        public static string TextLabelRow {
            get {
            return ResourceManager.GetString("TextLabelRow", resourceCulture);
            }
        }
        
        public static string TextLabelSendErrorLogFiles {
            get {
            return ResourceManager.GetString("TextLabelSendErrorLogFiles", resourceCulture);
            }
        }
        
        public static string TextLabelSensorSerialNumber {
            get {
            return ResourceManager.GetString("TextLabelSensorSerialNumber", resourceCulture);
            }
        }
        
        public static string TextLastLoggedMessage {
            get {
            return ResourceManager.GetString("TextLastLoggedMessage", resourceCulture);
            }
        }
        
        public static string TextLeftAxisMaximum {
            get {
            return ResourceManager.GetString("TextLeftAxisMaximum", resourceCulture);
            }
        }
        
        public static string TextLeftAxisMinimum {
            get {
            return ResourceManager.GetString("TextLeftAxisMinimum", resourceCulture);
            }
        }
        
        public static string TextLegendOrientationPosition {
            get {
            return ResourceManager.GetString("TextLegendOrientationPosition", resourceCulture);
            }
        }
        
        public static string TextLegendOrientationPositionDescription {
            get {
            return ResourceManager.GetString("TextLegendOrientationPositionDescription", resourceCulture);
            }
        }
        
        public static string TextLegendPositionDescription {
            get {
            return ResourceManager.GetString("TextLegendPositionDescription", resourceCulture);
            }
        }
        
        public static string TextLineChartSnapshotDescription {
            get {
            return ResourceManager.GetString("TextLineChartSnapshotDescription", resourceCulture);
            }
        }
        
        public static string TextLineChartSnapshotTitle {
            get {
            return ResourceManager.GetString("TextLineChartSnapshotTitle", resourceCulture);
            }
        }
        
        public static string TextLineChartToolTipDescription {
            get {
            return ResourceManager.GetString("TextLineChartToolTipDescription", resourceCulture);
            }
        }
        
        public static string TextLineChartToolTipHelperDescription {
            get {
            return ResourceManager.GetString("TextLineChartToolTipHelperDescription", resourceCulture);
            }
        }
        
        public static string TextLineChartToolTipTitle {
            get {
            return ResourceManager.GetString("TextLineChartToolTipTitle", resourceCulture);
            }
        }
        
        public static string TextLineSeries {
            get {
            return ResourceManager.GetString("TextLineSeries", resourceCulture);
            }
        }
        
        public static string TextLineSeriesContextHeader {
            get {
            return ResourceManager.GetString("TextLineSeriesContextHeader", resourceCulture);
            }
        }
        
        public static string TextLineSeriesType {
            get {
            return ResourceManager.GetString("TextLineSeriesType", resourceCulture);
            }
        }
        
        public static string TextLinienBreiteAendern {
            get {
            return ResourceManager.GetString("TextLinienBreiteAendern", resourceCulture);
            }
        }
        
        public static string TextListMeasurementPreconfiguration {
            get {
            return ResourceManager.GetString("TextListMeasurementPreconfiguration", resourceCulture);
            }
        }
        
        public static string TextListOfBrarerixCharges {
            get {
            return ResourceManager.GetString("TextListOfBrarerixCharges", resourceCulture);
            }
        }
        
        public static string TextListOfMaterialIdsTitle {
            get {
            return ResourceManager.GetString("TextListOfMaterialIdsTitle", resourceCulture);
            }
        }
        
        public static string TextListOfPreconfigureProjects {
            get {
            return ResourceManager.GetString("TextListOfPreconfigureProjects", resourceCulture);
            }
        }
        
        public static string TextListOfProjects {
            get {
            return ResourceManager.GetString("TextListOfProjects", resourceCulture);
            }
        }
        
        public static string TextListviewProjectDescription {
            get {
            return ResourceManager.GetString("TextListviewProjectDescription", resourceCulture);
            }
        }
        
        public static string TextListviewProjectHeader {
            get {
            return ResourceManager.GetString("TextListviewProjectHeader", resourceCulture);
            }
        }
        
        public static string TextLoadMotFilesMessage {
            get {
            return ResourceManager.GetString("TextLoadMotFilesMessage", resourceCulture);
            }
        }
        
        public static string TextLoadMotFilesTitle {
            get {
            return ResourceManager.GetString("TextLoadMotFilesTitle", resourceCulture);
            }
        }
        
        public static string TextLogBookViewerTitel {
            get {
            return ResourceManager.GetString("TextLogBookViewerTitel", resourceCulture);
            }
        }
        
        public static string TextLoggerMeasurementTypeDescription {
            get {
            return ResourceManager.GetString("TextLoggerMeasurementTypeDescription", resourceCulture);
            }
        }
        
        public static string TextLogInAsDescription {
            get {
            return ResourceManager.GetString("TextLogInAsDescription", resourceCulture);
            }
        }
        
        public static string TextLogProjectTitle {
            get {
            return ResourceManager.GetString("TextLogProjectTitle", resourceCulture);
            }
        }
        
        public static string TextLuftgeschwindigkeit {
            get {
            return ResourceManager.GetString("TextLuftgeschwindigkeit", resourceCulture);
            }
        }
        
        public static string TextLuftgeschwindigkeitDescription {
            get {
            return ResourceManager.GetString("TextLuftgeschwindigkeitDescription", resourceCulture);
            }
        }
        
        public static string TextLuftTemperature {
            get {
            return ResourceManager.GetString("TextLuftTemperature", resourceCulture);
            }
        }
        
        public static string TextMainAxisDescription {
            get {
            return ResourceManager.GetString("TextMainAxisDescription", resourceCulture);
            }
        }
        
        public static string TextMainAxisTitle {
            get {
            return ResourceManager.GetString("TextMainAxisTitle", resourceCulture);
            }
        }
        
        public static string TextManualComp {
            get {
            return ResourceManager.GetString("TextManualComp", resourceCulture);
            }
        }
        
        public static string TextManualPressureLongName {
            get {
            return ResourceManager.GetString("TextManualPressureLongName", resourceCulture);
            }
        }
        
        public static string TextManualProxySettings {
            get {
            return ResourceManager.GetString("TextManualProxySettings", resourceCulture);
            }
        }
        
        public static string TextManualProxySettingsAdresse {
            get {
            return ResourceManager.GetString("TextManualProxySettingsAdresse", resourceCulture);
            }
        }
        
        public static string TextManualProxySettingsDescription {
            get {
            return ResourceManager.GetString("TextManualProxySettingsDescription", resourceCulture);
            }
        }
        
        public static string TextManualProxySettingsPlaceHolderAdresse {
            get {
            return ResourceManager.GetString("TextManualProxySettingsPlaceHolderAdresse", resourceCulture);
            }
        }
        
        public static string TextManualProxySettingsPlaceHolderPort {
            get {
            return ResourceManager.GetString("TextManualProxySettingsPlaceHolderPort", resourceCulture);
            }
        }
        
        public static string TextManualProxySettingsPort {
            get {
            return ResourceManager.GetString("TextManualProxySettingsPort", resourceCulture);
            }
        }
        
        public static string TextManualProxySettingsUseProxyServer {
            get {
            return ResourceManager.GetString("TextManualProxySettingsUseProxyServer", resourceCulture);
            }
        }
        
        public static string TextManualTempCompensation {
            get {
            return ResourceManager.GetString("TextManualTempCompensation", resourceCulture);
            }
        }
        
        public static string TextManuaTemperatureComp {
            get {
            return ResourceManager.GetString("TextManuaTemperatureComp", resourceCulture);
            }
        }
        
        public static string TextMarkerSizes {
            get {
            return ResourceManager.GetString("TextMarkerSizes", resourceCulture);
            }
        }
        
        public static string TextMateialNoSelected {
            get {
            return ResourceManager.GetString("TextMateialNoSelected", resourceCulture);
            }
        }
        
        public static string TextMateialNoSelectedDescription {
            get {
            return ResourceManager.GetString("TextMateialNoSelectedDescription", resourceCulture);
            }
        }
        
        public static string TextMaterialAuswahlDescription {
            get {
            return ResourceManager.GetString("TextMaterialAuswahlDescription", resourceCulture);
            }
        }
        
        public static string TextMaterialAuswahlTitle {
            get {
            return ResourceManager.GetString("TextMaterialAuswahlTitle", resourceCulture);
            }
        }
        
        public static string TextMaterialAuswahlTooltipDescription {
            get {
            return ResourceManager.GetString("TextMaterialAuswahlTooltipDescription", resourceCulture);
            }
        }
        
        public static string TextMaterialAuswahlTooltipHeader {
            get {
            return ResourceManager.GetString("TextMaterialAuswahlTooltipHeader", resourceCulture);
            }
        }
        
        public static string TextMaterialConstructionMaterials {
            get {
            return ResourceManager.GetString("TextMaterialConstructionMaterials", resourceCulture);
            }
        }
        
        public static string TextMaterialId {
            get {
            return ResourceManager.GetString("TextMaterialId", resourceCulture);
            }
        }
        
        public static string TextMaterialId1 {
            get {
            return ResourceManager.GetString("TextMaterialId1", resourceCulture);
            }
        }
        
        public static string TextMaterialIdentifier {
            get {
            return ResourceManager.GetString("TextMaterialIdentifier", resourceCulture);
            }
        }
        
        public static string TextMaterialIdNotSet {
            get {
            return ResourceManager.GetString("TextMaterialIdNotSet", resourceCulture);
            }
        }
        
        public static string TextMaterialIds {
            get {
            return ResourceManager.GetString("TextMaterialIds", resourceCulture);
            }
        }
        
        public static string TextMaterialMeasurementObjet {
            get {
            return ResourceManager.GetString("TextMaterialMeasurementObjet", resourceCulture);
            }
        }
        
        public static string TextMaterialName {
            get {
            return ResourceManager.GetString("TextMaterialName", resourceCulture);
            }
        }
        
        public static string TextMaterialName1 {
            get {
            return ResourceManager.GetString("TextMaterialName1", resourceCulture);
            }
        }
        
        public static string TextMaterialNameSimpleName {
            get {
            return ResourceManager.GetString("TextMaterialNameSimpleName", resourceCulture);
            }
        }
        
        public static string TextMaterialOtherMeasurementObjects {
            get {
            return ResourceManager.GetString("TextMaterialOtherMeasurementObjects", resourceCulture);
            }
        }
        
        public static string TextMaterialSonde {
            get {
            return ResourceManager.GetString("TextMaterialSonde", resourceCulture);
            }
        }
        
        public static string TextMaterialSonde1 {
            get {
            return ResourceManager.GetString("TextMaterialSonde1", resourceCulture);
            }
        }
        
        public static string TextMaterialSucheNachNamen {
            get {
            return ResourceManager.GetString("TextMaterialSucheNachNamen", resourceCulture);
            }
        }
        
        public static string TextMaterialUnit {
            get {
            return ResourceManager.GetString("TextMaterialUnit", resourceCulture);
            }
        }
        
        public static string TextMaterialWoodMaterials {
            get {
            return ResourceManager.GetString("TextMaterialWoodMaterials", resourceCulture);
            }
        }
        
        public static string TextMeasuredValuesDescription {
            get {
            return ResourceManager.GetString("TextMeasuredValuesDescription", resourceCulture);
            }
        }
        
        public static string TextMeasuredValuesIn {
            get {
            return ResourceManager.GetString("TextMeasuredValuesIn", resourceCulture);
            }
        }
        
        public static string TextMeasuredValueSize {
            get {
            return ResourceManager.GetString("TextMeasuredValueSize", resourceCulture);
            }
        }
        
        public static string TextMeasuredValuesLabel {
            get {
            return ResourceManager.GetString("TextMeasuredValuesLabel", resourceCulture);
            }
        }
        
        public static string TextMeasuredValuesShort {
            get {
            return ResourceManager.GetString("TextMeasuredValuesShort", resourceCulture);
            }
        }
        
        public static string TextMeasuredValueTextColor {
            get {
            return ResourceManager.GetString("TextMeasuredValueTextColor", resourceCulture);
            }
        }
        
        public static string TextMeasurementBarChart {
            get {
            return ResourceManager.GetString("TextMeasurementBarChart", resourceCulture);
            }
        }
        
        public static string TextMeasurementChannelLeft {
            get {
            return ResourceManager.GetString("TextMeasurementChannelLeft", resourceCulture);
            }
        }
        
        public static string TextMeasurementChannelRight {
            get {
            return ResourceManager.GetString("TextMeasurementChannelRight", resourceCulture);
            }
        }
        
        public static string TextMeasurementChargeCreatedByDraveLio {
            get {
            return ResourceManager.GetString("TextMeasurementChargeCreatedByDraveLio", resourceCulture);
            }
        }
        
        public static string TextMeasurementDataAreExported {
            get {
            return ResourceManager.GetString("TextMeasurementDataAreExported", resourceCulture);
            }
        }
        
        public static string TextMeasurementDataAreImported {
            get {
            return ResourceManager.GetString("TextMeasurementDataAreImported", resourceCulture);
            }
        }
        
        public static string TextMeasurementDataArePlottedDescription {
            get {
            return ResourceManager.GetString("TextMeasurementDataArePlottedDescription", resourceCulture);
            }
        }
        
        public static string TextMeasurementDataGeneratedHeader {
            get {
            return ResourceManager.GetString("TextMeasurementDataGeneratedHeader", resourceCulture);
            }
        }
        
        public static string TextMeasurementDataIndex {
            get {
            return ResourceManager.GetString("TextMeasurementDataIndex", resourceCulture);
            }
        }
        
        public static string TextMeasurementDataPointsCount {
            get {
            return ResourceManager.GetString("TextMeasurementDataPointsCount", resourceCulture);
            }
        }
        
        public static string TextMeasurementDataPointsCountConfGridMessung {
            get {
            return ResourceManager.GetString("TextMeasurementDataPointsCountConfGridMessung", resourceCulture);
            }
        }
        
        public static string TextMeasurementDataPointsCountConfListenMessung {
            get {
            return ResourceManager.GetString("TextMeasurementDataPointsCountConfListenMessung", resourceCulture);
            }
        }
        
        public static string TextMeasurementDataTable {
            get {
            return ResourceManager.GetString("TextMeasurementDataTable", resourceCulture);
            }
        }
        
        public static string TextMeasurementDateTime {
            get {
            return ResourceManager.GetString("TextMeasurementDateTime", resourceCulture);
            }
        }
        
        public static string TextMeasurementLineChart {
            get {
            return ResourceManager.GetString("TextMeasurementLineChart", resourceCulture);
            }
        }
        
        public static string TextMeasurementPointDescription {
            get {
            return ResourceManager.GetString("TextMeasurementPointDescription", resourceCulture);
            }
        }
        
        public static string TextMeasurementProjectCreatedByDraveLio {
            get {
            return ResourceManager.GetString("TextMeasurementProjectCreatedByDraveLio", resourceCulture);
            }
        }
        
        public static string TextMeasurementRastermessung {
            get {
            return ResourceManager.GetString("TextMeasurementRastermessung", resourceCulture);
            }
        }
        
        public static string TextMeasurementsUnit {
            get {
            return ResourceManager.GetString("TextMeasurementsUnit", resourceCulture);
            }
        }
        
        public static string TextMeasurementsUnitDescription {
            get {
            return ResourceManager.GetString("TextMeasurementsUnitDescription", resourceCulture);
            }
        }
        
        public static string TextMehrAlsEinUsbGeraetAngeschlossenDescription {
            get {
            return ResourceManager.GetString("TextMehrAlsEinUsbGeraetAngeschlossenDescription", resourceCulture);
            }
        }
        
        public static string TextMehrAlsEinUsbGeraetAngeschlossenTitle {
            get {
            return ResourceManager.GetString("TextMehrAlsEinUsbGeraetAngeschlossenTitle", resourceCulture);
            }
        }
        
        public static string TextMessageBoxAlreadyRunningTask {
            get {
            return ResourceManager.GetString("TextMessageBoxAlreadyRunningTask", resourceCulture);
            }
        }
        
        public static string TextMessageBoxChangingLanguage {
            get {
            return ResourceManager.GetString("TextMessageBoxChangingLanguage", resourceCulture);
            }
        }
        
        public static string TextMessageBoxDeviceCanNoConnected {
            get {
            return ResourceManager.GetString("TextMessageBoxDeviceCanNoConnected", resourceCulture);
            }
        }
        
        public static string TextMessageBoxDeviceUpdateStatus {
            get {
            return ResourceManager.GetString("TextMessageBoxDeviceUpdateStatus", resourceCulture);
            }
        }
        
        public static string TextMessageBoxFirmwareUpgradeAvailable {
            get {
            return ResourceManager.GetString("TextMessageBoxFirmwareUpgradeAvailable", resourceCulture);
            }
        }
        
        public static string TextMessageBoxImportSolution {
            get {
            return ResourceManager.GetString("TextMessageBoxImportSolution", resourceCulture);
            }
        }
        
        public static string TextMessageBoxTitle {
            get {
            return ResourceManager.GetString("TextMessageBoxTitle", resourceCulture);
            }
        }
        
        public static string TextMessageBoxTitleApplyGlobalChanges {
            get {
            return ResourceManager.GetString("TextMessageBoxTitleApplyGlobalChanges", resourceCulture);
            }
        }
        
        public static string TextMessageBoxTitleDevice {
            get {
            return ResourceManager.GetString("TextMessageBoxTitleDevice", resourceCulture);
            }
        }
        
        public static string TextMessageBoxTitleDeviceInvalid {
            get {
            return ResourceManager.GetString("TextMessageBoxTitleDeviceInvalid", resourceCulture);
            }
        }
        
        public static string TextMessageBoxTitleMoreDevicesConnect {
            get {
            return ResourceManager.GetString("TextMessageBoxTitleMoreDevicesConnect", resourceCulture);
            }
        }
        
        public static string TextMessageBoxTitleNewDetectedDevice {
            get {
            return ResourceManager.GetString("TextMessageBoxTitleNewDetectedDevice", resourceCulture);
            }
        }
        
        public static string TextMessageBoxTitleRestartApplication {
            get {
            return ResourceManager.GetString("TextMessageBoxTitleRestartApplication", resourceCulture);
            }
        }
        
        public static string textMessageSDNotMountedExportToDevice {
            get {
            return ResourceManager.GetString("textMessageSDNotMountedExportToDevice", resourceCulture);
            }
        }
        
        public static string TextMessageServerParsingError {
            get {
            return ResourceManager.GetString("TextMessageServerParsingError", resourceCulture);
            }
        }
        
        public static string TextMessageUnknowConnectedDevice {
            get {
            return ResourceManager.GetString("TextMessageUnknowConnectedDevice", resourceCulture);
            }
        }
        
        public static string TextMessdatenAusblendenAnzeigen {
            get {
            return ResourceManager.GetString("TextMessdatenAusblendenAnzeigen", resourceCulture);
            }
        }
        
        public static string TextMessdatenStatistics {
            get {
            return ResourceManager.GetString("TextMessdatenStatistics", resourceCulture);
            }
        }
        
        public static string TextMessdatenStatisticsToc {
            get {
            return ResourceManager.GetString("TextMessdatenStatisticsToc", resourceCulture);
            }
        }
        
        public static string TextMessdatum {
            get {
            return ResourceManager.GetString("TextMessdatum", resourceCulture);
            }
        }
        
        public static string TextMessObjectAnwendungsbereich {
            get {
            return ResourceManager.GetString("TextMessObjectAnwendungsbereich", resourceCulture);
            }
        }
        
        public static string TextMesssondeKapazitiv {
            get {
            return ResourceManager.GetString("TextMesssondeKapazitiv", resourceCulture);
            }
        }
        
        public static string TextMessungConfigurationDescription {
            get {
            return ResourceManager.GetString("TextMessungConfigurationDescription", resourceCulture);
            }
        }
        
        public static string TextMessungConfigurationTitle {
            get {
            return ResourceManager.GetString("TextMessungConfigurationTitle", resourceCulture);
            }
        }
        
        public static string TextMesswertComment {
            get {
            return ResourceManager.GetString("TextMesswertComment", resourceCulture);
            }
        }
        
        public static string TextMetaDatenBildBearbeiten {
            get {
            return ResourceManager.GetString("TextMetaDatenBildBearbeiten", resourceCulture);
            }
        }
        
        public static string TextMetaDatenBildBearbeitenTitle {
            get {
            return ResourceManager.GetString("TextMetaDatenBildBearbeitenTitle", resourceCulture);
            }
        }
        
        public static string TextMetricSystemDescription {
            get {
            return ResourceManager.GetString("TextMetricSystemDescription", resourceCulture);
            }
        }
        
        public static string TextMoreThanOneUsbDeviceConnectedText {
            get {
            return ResourceManager.GetString("TextMoreThanOneUsbDeviceConnectedText", resourceCulture);
            }
        }
        
        public static string TextMotFileWerdenGeladen {
            get {
            return ResourceManager.GetString("TextMotFileWerdenGeladen", resourceCulture);
            }
        }
        
        public static string TextNachkommastellenFestlegen {
            get {
            return ResourceManager.GetString("TextNachkommastellenFestlegen", resourceCulture);
            }
        }
        
        public static string TextNachkommastellenFestTitle {
            get {
            return ResourceManager.GetString("TextNachkommastellenFestTitle", resourceCulture);
            }
        }
        
        public static string TextNameVolumen {
            get {
            return ResourceManager.GetString("TextNameVolumen", resourceCulture);
            }
        }
        
        public static string TextNameVolumenDescription {
            get {
            return ResourceManager.GetString("TextNameVolumenDescription", resourceCulture);
            }
        }
        
        public static string TextPelnonoDeviceDisconnectedMessage {
            get {
            return ResourceManager.GetString("TextPelnonoDeviceDisconnectedMessage", resourceCulture);
            }
        }
        
        public static string TextPelnonoDeviceDisconnectedTitle {
            get {
            return ResourceManager.GetString("TextPelnonoDeviceDisconnectedTitle", resourceCulture);
            }
        }
        
        public static string TextPelnonoDeviceManual {
            get {
            return ResourceManager.GetString("TextPelnonoDeviceManual", resourceCulture);
            }
        }
        
        public static string TextPelnonoDeviceNotUsbModeDescription {
            get {
            return ResourceManager.GetString("TextPelnonoDeviceNotUsbModeDescription", resourceCulture);
            }
        }
        
        public static string TextPelnonoDeviceNotUsbModeTitle {
            get {
            return ResourceManager.GetString("TextPelnonoDeviceNotUsbModeTitle", resourceCulture);
            }
        }
        
        public static string TextPelnonoDevicePropertiesConnectedMessage01 {
            get {
            return ResourceManager.GetString("TextPelnonoDevicePropertiesConnectedMessage01", resourceCulture);
            }
        }
        
        public static string TextPelnonoDevicePropertiesConnectedMessage02 {
            get {
            return ResourceManager.GetString("TextPelnonoDevicePropertiesConnectedMessage02", resourceCulture);
            }
        }
        
        public static string TextPelnonoDevicePropertiesConnectedTitle {
            get {
            return ResourceManager.GetString("TextPelnonoDevicePropertiesConnectedTitle", resourceCulture);
            }
        }
        
        public static string TextPelnonoDeviceSettingsText {
            get {
            return ResourceManager.GetString("TextPelnonoDeviceSettingsText", resourceCulture);
            }
        }
        
        public static string TextPELNONOUserDocumentation {
            get {
            return ResourceManager.GetString("TextPELNONOUserDocumentation", resourceCulture);
            }
        }
        
        public static string TextNewDeviceSoftwareClass {
            get {
            return ResourceManager.GetString("TextNewDeviceSoftwareClass", resourceCulture);
            }
        }
        
        public static string TextNewFirmWareUpdate {
            get {
            return ResourceManager.GetString("TextNewFirmWareUpdate", resourceCulture);
            }
        }
        
        public static string TextNewFirmWareUpgrade {
            get {
            return ResourceManager.GetString("TextNewFirmWareUpgrade", resourceCulture);
            }
        }
        
        public static string TextNewFirmwareUpgradeAvailable {
            get {
            return ResourceManager.GetString("TextNewFirmwareUpgradeAvailable", resourceCulture);
            }
        }
        
        public static string TextNewMaterialIdentifier {
            get {
            return ResourceManager.GetString("TextNewMaterialIdentifier", resourceCulture);
            }
        }
        
        public static string TextNewProjectCreatedMessage {
            get {
            return ResourceManager.GetString("TextNewProjectCreatedMessage", resourceCulture);
            }
        }
        
        public static string TextNewProjectCreatedTitle {
            get {
            return ResourceManager.GetString("TextNewProjectCreatedTitle", resourceCulture);
            }
        }
        
        public static string TextNewProjectDeletedMessage {
            get {
            return ResourceManager.GetString("TextNewProjectDeletedMessage", resourceCulture);
            }
        }
        
        public static string TextNewProjectDeletedTitle {
            get {
            return ResourceManager.GetString("TextNewProjectDeletedTitle", resourceCulture);
            }
        }
        
        public static string TextNewTemplateCreatedMessage {
            get {
            return ResourceManager.GetString("TextNewTemplateCreatedMessage", resourceCulture);
            }
        }
        
        public static string TextNewTemplateCreatedTitle {
            get {
            return ResourceManager.GetString("TextNewTemplateCreatedTitle", resourceCulture);
            }
        }
        
        public static string TextNoMeasurementDataFoundHeader {
            get {
            return ResourceManager.GetString("TextNoMeasurementDataFoundHeader", resourceCulture);
            }
        }
        
        public static string TextNoMeasurementDataFoundTitle {
            get {
            return ResourceManager.GetString("TextNoMeasurementDataFoundTitle", resourceCulture);
            }
        }
        
        public static string TextNoPelnoNoDeviceDetected {
            get {
            return ResourceManager.GetString("TextNoPelnoNoDeviceDetected", resourceCulture);
            }
        }
        
        public static string TextNoteUpdateSoftware {
            get {
            return ResourceManager.GetString("TextNoteUpdateSoftware", resourceCulture);
            }
        }
        
        public static string TextNotificationMultipleDeviceConnectedText {
            get {
            return ResourceManager.GetString("TextNotificationMultipleDeviceConnectedText", resourceCulture);
            }
        }
        
        public static string TextNotificationMultipleDeviceConnectedTitle {
            get {
            return ResourceManager.GetString("TextNotificationMultipleDeviceConnectedTitle", resourceCulture);
            }
        }
        
        public static string TextNotificationProjectExportedContent {
            get {
            return ResourceManager.GetString("TextNotificationProjectExportedContent", resourceCulture);
            }
        }
        
        public static string TextNotificationProjectExportedHeader {
            get {
            return ResourceManager.GetString("TextNotificationProjectExportedHeader", resourceCulture);
            }
        }
        
        public static string TextNoUpdateFound {
            get {
            return ResourceManager.GetString("TextNoUpdateFound", resourceCulture);
            }
        }
        
        public static string TextNoUsbSerialDeviceConnectedDescription {
            get {
            return ResourceManager.GetString("TextNoUsbSerialDeviceConnectedDescription", resourceCulture);
            }
        }
        
        public static string TextNoUsbSerialDeviceConnectedHeader {
            get {
            return ResourceManager.GetString("TextNoUsbSerialDeviceConnectedHeader", resourceCulture);
            }
        }
        
        public static string TextNoVersionDescription {
            get {
            return ResourceManager.GetString("TextNoVersionDescription", resourceCulture);
            }
        }
        
        public static string TextNoZoom {
            get {
            return ResourceManager.GetString("TextNoZoom", resourceCulture);
            }
        }
        
        public static string TextNoZoomSubContent {
            get {
            return ResourceManager.GetString("TextNoZoomSubContent", resourceCulture);
            }
        }
        
        public static string TextNumberOfDataPoints {
            get {
            return ResourceManager.GetString("TextNumberOfDataPoints", resourceCulture);
            }
        }
        
        public static string TextNumberOfMeasurementPoints {
            get {
            return ResourceManager.GetString("TextNumberOfMeasurementPoints", resourceCulture);
            }
        }
        
        public static string TextOberflaechenTemperature {
            get {
            return ResourceManager.GetString("TextOberflaechenTemperature", resourceCulture);
            }
        }
        
        public static string TextOccurrence {
            get {
            return ResourceManager.GetString("TextOccurrence", resourceCulture);
            }
        }
        
        public static string TextOpenChartInExternalWndowContent {
            get {
            return ResourceManager.GetString("TextOpenChartInExternalWndowContent", resourceCulture);
            }
        }
        
        public static string TextOpenChartInExternalWndowTitle {
            get {
            return ResourceManager.GetString("TextOpenChartInExternalWndowTitle", resourceCulture);
            }
        }
        
        public static string TextOpenExternalWindowTitle {
            get {
            return ResourceManager.GetString("TextOpenExternalWindowTitle", resourceCulture);
            }
        }
        
        public static string TextOpenDraveLioSolutionTitle {
            get {
            return ResourceManager.GetString("TextOpenDraveLioSolutionTitle", resourceCulture);
            }
        }
        
        public static string TextOpenReportExplorer {
            get {
            return ResourceManager.GetString("TextOpenReportExplorer", resourceCulture);
            }
        }
        
        public static string TextOperationTitle {
            get {
            return ResourceManager.GetString("TextOperationTitle", resourceCulture);
            }
        }
        
        public static string TextPaginationNotationDescription {
            get {
            return ResourceManager.GetString("TextPaginationNotationDescription", resourceCulture);
            }
        }
        
        public static string TextPasswordChangedDescription {
            get {
            return ResourceManager.GetString("TextPasswordChangedDescription", resourceCulture);
            }
        }
        
        public static string TextPasswordChangedTitle {
            get {
            return ResourceManager.GetString("TextPasswordChangedTitle", resourceCulture);
            }
        }
        
        public static string TextPlaceHolderClientName {
            get {
            return ResourceManager.GetString("TextPlaceHolderClientName", resourceCulture);
            }
        }
        
        public static string TextPleaseConnectH42Device {
            get {
            return ResourceManager.GetString("TextPleaseConnectH42Device", resourceCulture);
            }
        }
        
        public static string TextPleaseSelectWorkspace {
            get {
            return ResourceManager.GetString("TextPleaseSelectWorkspace", resourceCulture);
            }
        }
        
        public static string TextPressure {
            get {
            return ResourceManager.GetString("TextPressure", resourceCulture);
            }
        }
        
        public static string TextPressureDescription {
            get {
            return ResourceManager.GetString("TextPressureDescription", resourceCulture);
            }
        }
    }
}
