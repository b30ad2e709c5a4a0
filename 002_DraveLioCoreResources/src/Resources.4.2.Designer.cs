namespace DraveLio.Core.Resources {
    public partial class Resources {
        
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
        
        public static string TextH42DriversHeader {
            get {
                return ResourceManager.GetString("TextH42DriversHeader", resourceCulture);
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
        
        public static string TextH42ProjectHeader {
            get {
                return ResourceManager.GetString("TextH42ProjectHeader", resourceCulture);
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
        
        public static string TextHydromettedPasswordResetted {
            get {
                return ResourceManager.GetString("TextHydromettedPasswordResetted", resourceCulture);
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
        
        public static string TextMaterialSucheNachNamen {
            get {
                return ResourceManager.GetString("TextMaterialSucheNachNamen", resourceCulture);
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
    }
}
