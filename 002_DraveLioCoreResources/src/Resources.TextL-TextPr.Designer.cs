namespace DraveLio.Core.Resources {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Autor ähnelt.
        /// </summary>
        public static string TextLabelAuthor {
            get {
                return ResourceManager.GetString("TextLabelAuthor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte starten Sie nach der Sprachänderung die Anwendung neu ähnelt.
        /// </summary>
        public static string TextLabelChangeAppLanguage {
            get {
                return ResourceManager.GetString("TextLabelChangeAppLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string TextLabelChargeDescription {
            get {
                return ResourceManager.GetString("TextLabelChargeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schüttung ähnelt.
        /// </summary>
        public static string TextLabelChargeName {
            get {
                return ResourceManager.GetString("TextLabelChargeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigenschaften der Schüttung ähnelt.
        /// </summary>
        public static string TextLabelChargeProperties {
            get {
                return ResourceManager.GetString("TextLabelChargeProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spalte ähnelt.
        /// </summary>
        public static string TextLabelColumn {
            get {
                return ResourceManager.GetString("TextLabelColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Derzeit eingestellte Sprache ähnelt.
        /// </summary>
        public static string TextLabelCurrentAppLanguage {
            get {
                return ResourceManager.GetString("TextLabelCurrentAppLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import ähnelt.
        /// </summary>
        public static string TextLabelImport {
            get {
                return ResourceManager.GetString("TextLabelImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ausgewählte Sprache ähnelt.
        /// </summary>
        public static string TextLabelNewAppLanguage {
            get {
                return ResourceManager.GetString("TextLabelNewAppLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sprache auswählen ähnelt.
        /// </summary>
        public static string TextLabelNewLanguage {
            get {
                return ResourceManager.GetString("TextLabelNewLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Distanz vom Material ähnelt.
        /// </summary>
        public static string TextLabelOfXAxisPaceholder {
            get {
                return ResourceManager.GetString("TextLabelOfXAxisPaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die x-Achsen-Titel ähnelt.
        /// </summary>
        public static string TextLabelOfXAxisTitle {
            get {
                return ResourceManager.GetString("TextLabelOfXAxisTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenzfaktor ähnelt.
        /// </summary>
        public static string TextLabelOfYAxisPaceholder {
            get {
                return ResourceManager.GetString("TextLabelOfYAxisPaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die y-Achsen-Titel ähnelt.
        /// </summary>
        public static string TextLabelOfYAxisTitle {
            get {
                return ResourceManager.GetString("TextLabelOfYAxisTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Größe der ZIP-Projektdateien (MB) ähnelt.
        /// </summary>
        public static string TextLabelProjectArchiveSizeMb {
            get {
                return ResourceManager.GetString("TextLabelProjectArchiveSizeMb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekteinstellungen ähnelt.
        /// </summary>
        public static string TextLabelProjectSettingsHeader {
            get {
                return ResourceManager.GetString("TextLabelProjectSettingsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeile ähnelt.
        /// </summary>
        public static string TextLabelRow {
            get {
                return ResourceManager.GetString("TextLabelRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Protokolldateien an den Hersteller senden ähnelt.
        /// </summary>
        public static string TextLabelSendErrorLogFiles {
            get {
                return ResourceManager.GetString("TextLabelSendErrorLogFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seriennummer der Sonde ähnelt.
        /// </summary>
        public static string TextLabelSensorSerialNumber {
            get {
                return ResourceManager.GetString("TextLabelSensorSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die letzte Protokollmeldung ähnelt.
        /// </summary>
        public static string TextLastLoggedMessage {
            get {
                return ResourceManager.GetString("TextLastLoggedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die max. linke Achse ähnelt.
        /// </summary>
        public static string TextLeftAxisMaximum {
            get {
                return ResourceManager.GetString("TextLeftAxisMaximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die min. linke Achse ähnelt.
        /// </summary>
        public static string TextLeftAxisMinimum {
            get {
                return ResourceManager.GetString("TextLeftAxisMinimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Legendenorientierung / -position ähnelt.
        /// </summary>
        public static string TextLegendOrientationPosition {
            get {
                return ResourceManager.GetString("TextLegendOrientationPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Legendenorientierung und Position einstellen ähnelt.
        /// </summary>
        public static string TextLegendOrientationPositionDescription {
            get {
                return ResourceManager.GetString("TextLegendOrientationPositionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Legendenposition einstellen ähnelt.
        /// </summary>
        public static string TextLegendPositionDescription {
            get {
                return ResourceManager.GetString("TextLegendPositionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Momentaufnahme des Diagramms erstellen ähnelt.
        /// </summary>
        public static string TextLineChartSnapshotDescription {
            get {
                return ResourceManager.GetString("TextLineChartSnapshotDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Momentaufnahme des Diagramms ähnelt.
        /// </summary>
        public static string TextLineChartSnapshotTitle {
            get {
                return ResourceManager.GetString("TextLineChartSnapshotTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Globale Tooltip-Konfiguration ähnelt.
        /// </summary>
        public static string TextLineChartToolTipDescription {
            get {
                return ResourceManager.GetString("TextLineChartToolTipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktivieren / Deaktivieren Sie den Tooltip der Linie ähnelt.
        /// </summary>
        public static string TextLineChartToolTipHelperDescription {
            get {
                return ResourceManager.GetString("TextLineChartToolTipHelperDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tooltip der Linie ähnelt.
        /// </summary>
        public static string TextLineChartToolTipTitle {
            get {
                return ResourceManager.GetString("TextLineChartToolTipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reihe ähnelt.
        /// </summary>
        public static string TextLineSeries {
            get {
                return ResourceManager.GetString("TextLineSeries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liniendiagramm ähnelt.
        /// </summary>
        public static string TextLineSeriesContextHeader {
            get {
                return ResourceManager.GetString("TextLineSeriesContextHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liniendiagrammtyp ähnelt.
        /// </summary>
        public static string TextLineSeriesType {
            get {
                return ResourceManager.GetString("TextLineSeriesType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Linienbreite ändern ähnelt.
        /// </summary>
        public static string TextLinienBreiteAendern {
            get {
                return ResourceManager.GetString("TextLinienBreiteAendern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liste der Materialien ähnelt.
        /// </summary>
        public static string TextListMeasurementPreconfiguration {
            get {
                return ResourceManager.GetString("TextListMeasurementPreconfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liste der Schüttungen ähnelt.
        /// </summary>
        public static string TextListOfBrarerixCharges {
            get {
                return ResourceManager.GetString("TextListOfBrarerixCharges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Material ähnelt.
        /// </summary>
        public static string TextListOfMaterialIdsTitle {
            get {
                return ResourceManager.GetString("TextListOfMaterialIdsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liste der Messpunkte ähnelt.
        /// </summary>
        public static string TextListOfPreconfigureProjects {
            get {
                return ResourceManager.GetString("TextListOfPreconfigureProjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liste der Projekte ähnelt.
        /// </summary>
        public static string TextListOfProjects {
            get {
                return ResourceManager.GetString("TextListOfProjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigenschaften des Projekts beziehen übernehmen ähnelt.
        /// </summary>
        public static string TextListviewProjectDescription {
            get {
                return ResourceManager.GetString("TextListviewProjectDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekte ähnelt.
        /// </summary>
        public static string TextListviewProjectHeader {
            get {
                return ResourceManager.GetString("TextListviewProjectHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wertetabellen.csv einlesen ähnelt.
        /// </summary>
        public static string TextLoadMotFilesMessage {
            get {
                return ResourceManager.GetString("TextLoadMotFilesMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wertetabellen.csv einlesen ähnelt.
        /// </summary>
        public static string TextLoadMotFilesTitle {
            get {
                return ResourceManager.GetString("TextLoadMotFilesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Log-Buch Zeigen ähnelt.
        /// </summary>
        public static string TextLogBookViewerTitel {
            get {
                return ResourceManager.GetString("TextLogBookViewerTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klicken Sie, um den LoggerMeasurementType zu ändern ähnelt.
        /// </summary>
        public static string TextLoggerMeasurementTypeDescription {
            get {
                return ResourceManager.GetString("TextLoggerMeasurementTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Angemeldet als: ähnelt.
        /// </summary>
        public static string TextLogInAsDescription {
            get {
                return ResourceManager.GetString("TextLogInAsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Log-Projekt ähnelt.
        /// </summary>
        public static string TextLogProjectTitle {
            get {
                return ResourceManager.GetString("TextLogProjectTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Luftdifferenzgeschwindigkeit (m/s) ähnelt.
        /// </summary>
        public static string TextLuftgeschwindigkeit {
            get {
                return ResourceManager.GetString("TextLuftgeschwindigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Luftdifferenzgeschwindigkeit wird für die Messewertkorrektur benötigt ähnelt.
        /// </summary>
        public static string TextLuftgeschwindigkeitDescription {
            get {
                return ResourceManager.GetString("TextLuftgeschwindigkeitDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Umgebungstemperatur (°C) ähnelt.
        /// </summary>
        public static string TextLuftTemperature {
            get {
                return ResourceManager.GetString("TextLuftTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klicken Sie hier, um die Achs-Titel zu ändern ähnelt.
        /// </summary>
        public static string TextMainAxisDescription {
            get {
                return ResourceManager.GetString("TextMainAxisDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Achs-Titel ähnelt.
        /// </summary>
        public static string TextMainAxisTitle {
            get {
                return ResourceManager.GetString("TextMainAxisTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Temperaturkompensation (°C) ähnelt.
        /// </summary>
        public static string TextManualComp {
            get {
                return ResourceManager.GetString("TextManualComp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Luftdruck (hPa) ähnelt.
        /// </summary>
        public static string TextManualPressureLongName {
            get {
                return ResourceManager.GetString("TextManualPressureLongName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manuelle Proxy-Einstellungen ähnelt.
        /// </summary>
        public static string TextManualProxySettings {
            get {
                return ResourceManager.GetString("TextManualProxySettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Proxy-Adresse ähnelt.
        /// </summary>
        public static string TextManualProxySettingsAdresse {
            get {
                return ResourceManager.GetString("TextManualProxySettingsAdresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie die Einstellungen für den manuellen Proxy-Server ein ähnelt.
        /// </summary>
        public static string TextManualProxySettingsDescription {
            get {
                return ResourceManager.GetString("TextManualProxySettingsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Proxy-Adresse ähnelt.
        /// </summary>
        public static string TextManualProxySettingsPlaceHolderAdresse {
            get {
                return ResourceManager.GetString("TextManualProxySettingsPlaceHolderAdresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Proxy-Port ähnelt.
        /// </summary>
        public static string TextManualProxySettingsPlaceHolderPort {
            get {
                return ResourceManager.GetString("TextManualProxySettingsPlaceHolderPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Proxy-Port ähnelt.
        /// </summary>
        public static string TextManualProxySettingsPort {
            get {
                return ResourceManager.GetString("TextManualProxySettingsPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzen Sie einen Proxy-Server ähnelt.
        /// </summary>
        public static string TextManualProxySettingsUseProxyServer {
            get {
                return ResourceManager.GetString("TextManualProxySettingsUseProxyServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manuelle Temperaturkompensation ähnelt.
        /// </summary>
        public static string TextManualTempCompensation {
            get {
                return ResourceManager.GetString("TextManualTempCompensation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ManuaTemperaturkompensation (°C) ähnelt.
        /// </summary>
        public static string TextManuaTemperatureComp {
            get {
                return ResourceManager.GetString("TextManuaTemperatureComp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markergröße ähnelt.
        /// </summary>
        public static string TextMarkerSizes {
            get {
                return ResourceManager.GetString("TextMarkerSizes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Materialien vorhanden ähnelt.
        /// </summary>
        public static string TextMateialNoSelected {
            get {
                return ResourceManager.GetString("TextMateialNoSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind keine Materialien in der Datenbank vorhanden ähnelt.
        /// </summary>
        public static string TextMateialNoSelectedDescription {
            get {
                return ResourceManager.GetString("TextMateialNoSelectedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Folgendes Material aus der Liste der Materialien wählen ähnelt.
        /// </summary>
        public static string TextMaterialAuswahlDescription {
            get {
                return ResourceManager.GetString("TextMaterialAuswahlDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material-Auswahl ähnelt.
        /// </summary>
        public static string TextMaterialAuswahlTitle {
            get {
                return ResourceManager.GetString("TextMaterialAuswahlTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelles Material mit Klick wählen ähnelt.
        /// </summary>
        public static string TextMaterialAuswahlTooltipDescription {
            get {
                return ResourceManager.GetString("TextMaterialAuswahlTooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material wählen ähnelt.
        /// </summary>
        public static string TextMaterialAuswahlTooltipHeader {
            get {
                return ResourceManager.GetString("TextMaterialAuswahlTooltipHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauwerkstoffe ähnelt.
        /// </summary>
        public static string TextMaterialConstructionMaterials {
            get {
                return ResourceManager.GetString("TextMaterialConstructionMaterials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material-ID ähnelt.
        /// </summary>
        public static string TextMaterialId {
            get {
                return ResourceManager.GetString("TextMaterialId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material ID ähnelt.
        /// </summary>
        public static string TextMaterialId1 {
            get {
                return ResourceManager.GetString("TextMaterialId1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material-ID ähnelt.
        /// </summary>
        public static string TextMaterialIdentifier {
            get {
                return ResourceManager.GetString("TextMaterialIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Materialien-ID festgelegt ähnelt.
        /// </summary>
        public static string TextMaterialIdNotSet {
            get {
                return ResourceManager.GetString("TextMaterialIdNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liste der Material-IDs ähnelt.
        /// </summary>
        public static string TextMaterialIds {
            get {
                return ResourceManager.GetString("TextMaterialIds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messobjekt Material ähnelt.
        /// </summary>
        public static string TextMaterialMeasurementObjet {
            get {
                return ResourceManager.GetString("TextMaterialMeasurementObjet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Materialname ähnelt.
        /// </summary>
        public static string TextMaterialName {
            get {
                return ResourceManager.GetString("TextMaterialName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Materialname ähnelt.
        /// </summary>
        public static string TextMaterialName1 {
            get {
                return ResourceManager.GetString("TextMaterialName1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Materialname ähnelt.
        /// </summary>
        public static string TextMaterialNameSimpleName {
            get {
                return ResourceManager.GetString("TextMaterialNameSimpleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonstige Messobjekte ähnelt.
        /// </summary>
        public static string TextMaterialOtherMeasurementObjects {
            get {
                return ResourceManager.GetString("TextMaterialOtherMeasurementObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonde Material ähnelt.
        /// </summary>
        public static string TextMaterialSonde {
            get {
                return ResourceManager.GetString("TextMaterialSonde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonde Material ähnelt.
        /// </summary>
        public static string TextMaterialSonde1 {
            get {
                return ResourceManager.GetString("TextMaterialSonde1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material-Suche nach Namen ähnelt.
        /// </summary>
        public static string TextMaterialSucheNachNamen {
            get {
                return ResourceManager.GetString("TextMaterialSucheNachNamen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maßeinheit ähnelt.
        /// </summary>
        public static string TextMaterialUnit {
            get {
                return ResourceManager.GetString("TextMaterialUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauteil Material ähnelt.
        /// </summary>
        public static string TextMaterialWoodMaterials {
            get {
                return ResourceManager.GetString("TextMaterialWoodMaterials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messwerte in % ähnelt.
        /// </summary>
        public static string TextMeasuredValuesDescription {
            get {
                return ResourceManager.GetString("TextMeasuredValuesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messwerte Einheit ähnelt.
        /// </summary>
        public static string TextMeasuredValuesIn {
            get {
                return ResourceManager.GetString("TextMeasuredValuesIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messwerte Groesse ähnelt.
        /// </summary>
        public static string TextMeasuredValueSize {
            get {
                return ResourceManager.GetString("TextMeasuredValueSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Angezeigte Messwerte (PELNONO-Gerät) ähnelt.
        /// </summary>
        public static string TextMeasuredValuesLabel {
            get {
                return ResourceManager.GetString("TextMeasuredValuesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Angezeigte Messwerte PELNONO-Gerät ähnelt.
        /// </summary>
        public static string TextMeasuredValuesShort {
            get {
                return ResourceManager.GetString("TextMeasuredValuesShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TextFarbe der Messwerte ähnelt.
        /// </summary>
        public static string TextMeasuredValueTextColor {
            get {
                return ResourceManager.GetString("TextMeasuredValueTextColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Balkendiagramm ähnelt.
        /// </summary>
        public static string TextMeasurementBarChart {
            get {
                return ResourceManager.GetString("TextMeasurementBarChart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonde links ähnelt.
        /// </summary>
        public static string TextMeasurementChannelLeft {
            get {
                return ResourceManager.GetString("TextMeasurementChannelLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonde rechts ähnelt.
        /// </summary>
        public static string TextMeasurementChannelRight {
            get {
                return ResourceManager.GetString("TextMeasurementChannelRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erstellt von Brarerix Dialog am ähnelt.
        /// </summary>
        public static string TextMeasurementChargeCreatedByDraveLio {
            get {
                return ResourceManager.GetString("TextMeasurementChargeCreatedByDraveLio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messdaten werden exportiert ähnelt.
        /// </summary>
        public static string TextMeasurementDataAreExported {
            get {
                return ResourceManager.GetString("TextMeasurementDataAreExported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Tabelleninhalt wird aus der CSV-Datei importiert ähnelt.
        /// </summary>
        public static string TextMeasurementDataAreImported {
            get {
                return ResourceManager.GetString("TextMeasurementDataAreImported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der Messdaten die aufgetragen werden  ähnelt.
        /// </summary>
        public static string TextMeasurementDataArePlottedDescription {
            get {
                return ResourceManager.GetString("TextMeasurementDataArePlottedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten erstellt am ähnelt.
        /// </summary>
        public static string TextMeasurementDataGeneratedHeader {
            get {
                return ResourceManager.GetString("TextMeasurementDataGeneratedHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Index ähnelt.
        /// </summary>
        public static string TextMeasurementDataIndex {
            get {
                return ResourceManager.GetString("TextMeasurementDataIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der Messdaten ähnelt.
        /// </summary>
        public static string TextMeasurementDataPointsCount {
            get {
                return ResourceManager.GetString("TextMeasurementDataPointsCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der Messdaten ähnelt.
        /// </summary>
        public static string TextMeasurementDataPointsCountConfGridMessung {
            get {
                return ResourceManager.GetString("TextMeasurementDataPointsCountConfGridMessung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der Messdaten ähnelt.
        /// </summary>
        public static string TextMeasurementDataPointsCountConfListenMessung {
            get {
                return ResourceManager.GetString("TextMeasurementDataPointsCountConfListenMessung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabellenansicht ähnelt.
        /// </summary>
        public static string TextMeasurementDataTable {
            get {
                return ResourceManager.GetString("TextMeasurementDataTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitpunkt der Messung ähnelt.
        /// </summary>
        public static string TextMeasurementDateTime {
            get {
                return ResourceManager.GetString("TextMeasurementDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Linienanzeige ähnelt.
        /// </summary>
        public static string TextMeasurementLineChart {
            get {
                return ResourceManager.GetString("TextMeasurementLineChart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messpunkte werden an die Charge angehängt ähnelt.
        /// </summary>
        public static string TextMeasurementPointDescription {
            get {
                return ResourceManager.GetString("TextMeasurementPointDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erstellt am ähnelt.
        /// </summary>
        public static string TextMeasurementProjectCreatedByDraveLio {
            get {
                return ResourceManager.GetString("TextMeasurementProjectCreatedByDraveLio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rastermessung ähnelt.
        /// </summary>
        public static string TextMeasurementRastermessung {
            get {
                return ResourceManager.GetString("TextMeasurementRastermessung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messgröße ähnelt.
        /// </summary>
        public static string TextMeasurementsUnit {
            get {
                return ResourceManager.GetString("TextMeasurementsUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hier können zwischen den Messgrößen ausgewählt werden ähnelt.
        /// </summary>
        public static string TextMeasurementsUnitDescription {
            get {
                return ResourceManager.GetString("TextMeasurementsUnitDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mehr als ein PELNONO Gerät angeschlossen! ähnelt.
        /// </summary>
        public static string TextMehrAlsEinUsbGeraetAngeschlossenDescription {
            get {
                return ResourceManager.GetString("TextMehrAlsEinUsbGeraetAngeschlossenDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mehrere PELNONO Geräte erkannt ähnelt.
        /// </summary>
        public static string TextMehrAlsEinUsbGeraetAngeschlossenTitle {
            get {
                return ResourceManager.GetString("TextMehrAlsEinUsbGeraetAngeschlossenTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es läuft bereits eine Aufgabe. Bitte warten Sie, bis die Aufgabe zu Ende läuft. ähnelt.
        /// </summary>
        public static string TextMessageBoxAlreadyRunningTask {
            get {
                return ResourceManager.GetString("TextMessageBoxAlreadyRunningTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte starten Sie die Anwendung neu, um die Sprache zu ändern ähnelt.
        /// </summary>
        public static string TextMessageBoxChangingLanguage {
            get {
                return ResourceManager.GetString("TextMessageBoxChangingLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde kein PELNONO-Gerät erkannt. Bitte die Daten in die CSV-Datei oder XLS-Datei exportieren und danach diese Aktion an einem PELNONO-Gerät importieren. ähnelt.
        /// </summary>
        public static string TextMessageBoxDeviceCanNoConnected {
            get {
                return ResourceManager.GetString("TextMessageBoxDeviceCanNoConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hiermit wurde das Status-Byte für Überschreiben gesetzt  ähnelt.
        /// </summary>
        public static string TextMessageBoxDeviceUpdateStatus {
            get {
                return ResourceManager.GetString("TextMessageBoxDeviceUpdateStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ein Firmware-Update ist verfügbar ähnelt.
        /// </summary>
        public static string TextMessageBoxFirmwareUpgradeAvailable {
            get {
                return ResourceManager.GetString("TextMessageBoxFirmwareUpgradeAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importieren Sie die CSV-Datei, um die Tabelle zu importieren ähnelt.
        /// </summary>
        public static string TextMessageBoxImportSolution {
            get {
                return ResourceManager.GetString("TextMessageBoxImportSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Meldung ähnelt.
        /// </summary>
        public static string TextMessageBoxTitle {
            get {
                return ResourceManager.GetString("TextMessageBoxTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Änderungen für alle Charges übernehmen. Diese Meldung wird nicht mehr angezeigt ähnelt.
        /// </summary>
        public static string TextMessageBoxTitleApplyGlobalChanges {
            get {
                return ResourceManager.GetString("TextMessageBoxTitleApplyGlobalChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PELNONO Gerät: ähnelt.
        /// </summary>
        public static string TextMessageBoxTitleDevice {
            get {
                return ResourceManager.GetString("TextMessageBoxTitleDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungültiges Gerät! Bitte verbinden Sie ein PELNONO Gerät ähnelt.
        /// </summary>
        public static string TextMessageBoxTitleDeviceInvalid {
            get {
                return ResourceManager.GetString("TextMessageBoxTitleDeviceInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mehr als ein PELNONO-Gerät ist angeschlossen ähnelt.
        /// </summary>
        public static string TextMessageBoxTitleMoreDevicesConnect {
            get {
                return ResourceManager.GetString("TextMessageBoxTitleMoreDevicesConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neues Gerät: ähnelt.
        /// </summary>
        public static string TextMessageBoxTitleNewDetectedDevice {
            get {
                return ResourceManager.GetString("TextMessageBoxTitleNewDetectedDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neustart ähnelt.
        /// </summary>
        public static string TextMessageBoxTitleRestartApplication {
            get {
                return ResourceManager.GetString("TextMessageBoxTitleRestartApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die SD-Karte ist nicht im PELNONO-Gerät gemountet. Bitte die Daten erneut anschließen und danach diese Aktion an einem PELNONO-Gerät aus- und danach einführen ähnelt.
        /// </summary>
        public static string textMessageSDNotMountedExportToDevice {
            get {
                return ResourceManager.GetString("textMessageSDNotMountedExportToDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Server-Fehler Meldung: ähnelt.
        /// </summary>
        public static string TextMessageServerParsingError {
            get {
                return ResourceManager.GetString("TextMessageServerParsingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbundenes USB Gerät. ähnelt.
        /// </summary>
        public static string TextMessageUnknowConnectedDevice {
            get {
                return ResourceManager.GetString("TextMessageUnknowConnectedDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeigt die Messdaten, die im Diagramm ausgeblendet  sind ähnelt.
        /// </summary>
        public static string TextMessdatenAusblendenAnzeigen {
            get {
                return ResourceManager.GetString("TextMessdatenAusblendenAnzeigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten ähnelt.
        /// </summary>
        public static string TextMessdatenStatistics {
            get {
                return ResourceManager.GetString("TextMessdatenStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten ähnelt.
        /// </summary>
        public static string TextMessdatenStatisticsToc {
            get {
                return ResourceManager.GetString("TextMessdatenStatisticsToc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatum ähnelt.
        /// </summary>
        public static string TextMessdatum {
            get {
                return ResourceManager.GetString("TextMessdatum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwendungsbereich ähnelt.
        /// </summary>
        public static string TextMessObjectAnwendungsbereich {
            get {
                return ResourceManager.GetString("TextMessObjectAnwendungsbereich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kapazitive Messsonde ähnelt.
        /// </summary>
        public static string TextMesssondeKapazitiv {
            get {
                return ResourceManager.GetString("TextMesssondeKapazitiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stellen Sie hier die einzelnen Messbereiche und die Anzahl der Messpunkte ein. Die Anzahl der einzelnen Messungen dürfen im Zusammenhang mit der Anzahl der auftretenden Werten im Diagramm nicht übersteigen. ähnelt.
        /// </summary>
        public static string TextMessungConfigurationDescription {
            get {
                return ResourceManager.GetString("TextMessungConfigurationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messkonfiguration ähnelt.
        /// </summary>
        public static string TextMessungConfigurationTitle {
            get {
                return ResourceManager.GetString("TextMessungConfigurationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messwert comment ähnelt.
        /// </summary>
        public static string TextMesswertComment {
            get {
                return ResourceManager.GetString("TextMesswertComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messpunkt Metadaten bearbeiten ähnelt.
        /// </summary>
        public static string TextMetaDatenBildBearbeiten {
            get {
                return ResourceManager.GetString("TextMetaDatenBildBearbeiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Foto ähnelt.
        /// </summary>
        public static string TextMetaDatenBildBearbeitenTitle {
            get {
                return ResourceManager.GetString("TextMetaDatenBildBearbeitenTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzeigeeinheit für Abstand, Geschwindigkeit und Temperatur einstellen ähnelt.
        /// </summary>
        public static string TextMetricSystemDescription {
            get {
                return ResourceManager.GetString("TextMetricSystemDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind mehrere PELNONO-Geräte an den PC angeschlossen, bitte trennen Sie alle ist den aktuellen kommunizerenden PELNONO-Geräts ähnelt.
        /// </summary>
        public static string TextMoreThanOneUsbDeviceConnectedText {
            get {
                return ResourceManager.GetString("TextMoreThanOneUsbDeviceConnectedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Wertetabellen.csv-Datei wird geladen ähnelt.
        /// </summary>
        public static string TextMotFileWerdenGeladen {
            get {
                return ResourceManager.GetString("TextMotFileWerdenGeladen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachkommastellen festlegen ähnelt.
        /// </summary>
        public static string TextNachkommastellenFestlegen {
            get {
                return ResourceManager.GetString("TextNachkommastellenFestlegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachkommastellen anzeigen ähnelt.
        /// </summary>
        public static string TextNachkommastellenFestTitle {
            get {
                return ResourceManager.GetString("TextNachkommastellenFestTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ermittelter Volumen ähnelt.
        /// </summary>
        public static string TextNameVolumen {
            get {
                return ResourceManager.GetString("TextNameVolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das berechnete Volumen wird in Kubikmeter oder Liter  dargestellt ähnelt.
        /// </summary>
        public static string TextNameVolumenDescription {
            get {
                return ResourceManager.GetString("TextNameVolumenDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das PELNONO-Gerät wurde vom PC entfernt. ähnelt.
        /// </summary>
        public static string TextPelnonoDeviceDisconnectedMessage {
            get {
                return ResourceManager.GetString("TextPelnonoDeviceDisconnectedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinweis! ähnelt.
        /// </summary>
        public static string TextPelnonoDeviceDisconnectedTitle {
            get {
                return ResourceManager.GetString("TextPelnonoDeviceDisconnectedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anleitung ähnelt.
        /// </summary>
        public static string TextPelnonoDeviceManual {
            get {
                return ResourceManager.GetString("TextPelnonoDeviceManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte stellen Sie das PELNONO-Gerät in den USB-Modus um. Tastenkombination  [Beide Pfeiltasten unten + [M]  ähnelt.
        /// </summary>
        public static string TextPelnonoDeviceNotUsbModeDescription {
            get {
                return ResourceManager.GetString("TextPelnonoDeviceNotUsbModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte das PELNONO-Gerät in den USB-Modus umstellen ähnelt.
        /// </summary>
        public static string TextPelnonoDeviceNotUsbModeTitle {
            get {
                return ResourceManager.GetString("TextPelnonoDeviceNotUsbModeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gefundenes PELNONO-Gerät: ähnelt.
        /// </summary>
        public static string TextPelnonoDevicePropertiesConnectedMessage01 {
            get {
                return ResourceManager.GetString("TextPelnonoDevicePropertiesConnectedMessage01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmware-Version: ähnelt.
        /// </summary>
        public static string TextPelnonoDevicePropertiesConnectedMessage02 {
            get {
                return ResourceManager.GetString("TextPelnonoDevicePropertiesConnectedMessage02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Angeschlossenes PELNONO-Gerät ähnelt.
        /// </summary>
        public static string TextPelnonoDevicePropertiesConnectedTitle {
            get {
                return ResourceManager.GetString("TextPelnonoDevicePropertiesConnectedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stellen Sie den Gerät ein ähnelt.
        /// </summary>
        public static string TextPelnonoDeviceSettingsText {
            get {
                return ResourceManager.GetString("TextPelnonoDeviceSettingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PELNONO-Benutzerdokumente ähnelt.
        /// </summary>
        public static string TextPELNONOUserDocumentation {
            get {
                return ResourceManager.GetString("TextPELNONOUserDocumentation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PELNONO-Geräte-Softwareklasse: ähnelt.
        /// </summary>
        public static string TextNewDeviceSoftwareClass {
            get {
                return ResourceManager.GetString("TextNewDeviceSoftwareClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die neues Firmware-Update verfügbar. ähnelt.
        /// </summary>
        public static string TextNewFirmWareUpdate {
            get {
                return ResourceManager.GetString("TextNewFirmWareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die neues Firmware-Update verfügbar. ähnelt.
        /// </summary>
        public static string TextNewFirmWareUpgrade {
            get {
                return ResourceManager.GetString("TextNewFirmWareUpgrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmware-Update verfügbar ähnelt.
        /// </summary>
        public static string TextNewFirmwareUpgradeAvailable {
            get {
                return ResourceManager.GetString("TextNewFirmwareUpgradeAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neues Material wählen ähnelt.
        /// </summary>
        public static string TextNewMaterialIdentifier {
            get {
                return ResourceManager.GetString("TextNewMaterialIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Projektvorlagendatei wurde gelöscht ähnelt.
        /// </summary>
        public static string TextNewProjectCreatedMessage {
            get {
                return ResourceManager.GetString("TextNewProjectCreatedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektvorlage wurde gelöscht ähnelt.
        /// </summary>
        public static string TextNewProjectCreatedTitle {
            get {
                return ResourceManager.GetString("TextNewProjectCreatedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es gibt vorhandene Members im Tabelle ähnelt.
        /// </summary>
        public static string TextNewProjectDeletedMessage {
            get {
                return ResourceManager.GetString("TextNewProjectDeletedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabelle enthält keine Messpunkte ähnelt.
        /// </summary>
        public static string TextNewProjectDeletedTitle {
            get {
                return ResourceManager.GetString("TextNewProjectDeletedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es gibt keine Messgewerte in der Tabelle, Somit wird keine Datei angelegt ähnelt.
        /// </summary>
        public static string TextNewTemplateCreatedMessage {
            get {
                return ResourceManager.GetString("TextNewTemplateCreatedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine Messwerte in der Tabelle gefunden ähnelt.
        /// </summary>
        public static string TextNewTemplateCreatedTitle {
            get {
                return ResourceManager.GetString("TextNewTemplateCreatedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine Messdaten gefunden ähnelt.
        /// </summary>
        public static string TextNoMeasurementDataFoundHeader {
            get {
                return ResourceManager.GetString("TextNoMeasurementDataFoundHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten nicht gefunden ähnelt.
        /// </summary>
        public static string TextNoMeasurementDataFoundTitle {
            get {
                return ResourceManager.GetString("TextNoMeasurementDataFoundTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein PELNONO-Gerät vorhanden! ähnelt.
        /// </summary>
        public static string TextNoPelnoNoDeviceDetected {
            get {
                return ResourceManager.GetString("TextNoPelnoNoDeviceDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktualisierung installieren. ähnelt.
        /// </summary>
        public static string TextNoteUpdateSoftware {
            get {
                return ResourceManager.GetString("TextNoteUpdateSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind mehrere PELNONO-Geräte an den PC angeschlossen, bitte trennen Sie alle ist den aktuellen kommunizerenden PELNONO-Geräts ähnelt.
        /// </summary>
        public static string TextNotificationMultipleDeviceConnectedText {
            get {
                return ResourceManager.GetString("TextNotificationMultipleDeviceConnectedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mehrere PELNONO Geräte erkannt ähnelt.
        /// </summary>
        public static string TextNotificationMultipleDeviceConnectedTitle {
            get {
                return ResourceManager.GetString("TextNotificationMultipleDeviceConnectedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten erfolgreich exportiert ähnelt.
        /// </summary>
        public static string TextNotificationProjectExportedContent {
            get {
                return ResourceManager.GetString("TextNotificationProjectExportedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gespeichert ähnelt.
        /// </summary>
        public static string TextNotificationProjectExportedHeader {
            get {
                return ResourceManager.GetString("TextNotificationProjectExportedHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine neuen Updates gefunden ähnelt.
        /// </summary>
        public static string TextNoUpdateFound {
            get {
                return ResourceManager.GetString("TextNoUpdateFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind keine verwendbaren USB-seriellen Adapter angeschlossen ähnelt.
        /// </summary>
        public static string TextNoUsbSerialDeviceConnectedDescription {
            get {
                return ResourceManager.GetString("TextNoUsbSerialDeviceConnectedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PELNONO-Gerät nicht erkannt ähnelt.
        /// </summary>
        public static string TextNoUsbSerialDeviceConnectedHeader {
            get {
                return ResourceManager.GetString("TextNoUsbSerialDeviceConnectedHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht vorhanden ähnelt.
        /// </summary>
        public static string TextNoVersionDescription {
            get {
                return ResourceManager.GetString("TextNoVersionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Zoom ähnelt.
        /// </summary>
        public static string TextNoZoom {
            get {
                return ResourceManager.GetString("TextNoZoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Daten sind zu klein, um ordentlich dargestellt zu werden ähnelt.
        /// </summary>
        public static string TextNoZoomSubContent {
            get {
                return ResourceManager.GetString("TextNoZoomSubContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der Messpunkte ähnelt.
        /// </summary>
        public static string TextNumberOfDataPoints {
            get {
                return ResourceManager.GetString("TextNumberOfDataPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl in der Listmessung ähnelt.
        /// </summary>
        public static string TextNumberOfMeasurementPoints {
            get {
                return ResourceManager.GetString("TextNumberOfMeasurementPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflächentemperatur ähnelt.
        /// </summary>
        public static string TextOberflaechenTemperature {
            get {
                return ResourceManager.GetString("TextOberflaechenTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auftreten ähnelt.
        /// </summary>
        public static string TextOccurrence {
            get {
                return ResourceManager.GetString("TextOccurrence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zur Zeit ist kein PELNONO-Gerät am PC angeschlossen und das Diagramm kann nicht am PELNONO-Gerät dargestellt werden! ähnelt.
        /// </summary>
        public static string TextOpenChartInExternalWndowContent {
            get {
                return ResourceManager.GetString("TextOpenChartInExternalWndowContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine PELNONO-Gerät Verbindung ähnelt.
        /// </summary>
        public static string TextOpenChartInExternalWndowTitle {
            get {
                return ResourceManager.GetString("TextOpenChartInExternalWndowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt gespeichert ähnelt.
        /// </summary>
        public static string TextOpenExternalWindowTitle {
            get {
                return ResourceManager.GetString("TextOpenExternalWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brarerix Dialog-Datei öffnen ähnelt.
        /// </summary>
        public static string TextOpenDraveLioSolutionTitle {
            get {
                return ResourceManager.GetString("TextOpenDraveLioSolutionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berichtsdatei öffnen ähnelt.
        /// </summary>
        public static string TextOpenReportExplorer {
            get {
                return ResourceManager.GetString("TextOpenReportExplorer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Arbeit ähnelt.
        /// </summary>
        public static string TextOperationTitle {
            get {
                return ResourceManager.GetString("TextOperationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Halbe Seite beginnen ähnelt.
        /// </summary>
        public static string TextPaginationNotationDescription {
            get {
                return ResourceManager.GetString("TextPaginationNotationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Passwort wurde erfolgreich geändert ähnelt.
        /// </summary>
        public static string TextPasswordChangedDescription {
            get {
                return ResourceManager.GetString("TextPasswordChangedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gespeichert ähnelt.
        /// </summary>
        public static string TextPasswordChangedTitle {
            get {
                return ResourceManager.GetString("TextPasswordChangedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brarerix ähnelt.
        /// </summary>
        public static string TextPlaceHolderClientName {
            get {
                return ResourceManager.GetString("TextPlaceHolderClientName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte verbinden Sie ein M42 Gerät ähnelt.
        /// </summary>
        public static string TextPleaseConnectH42Device {
            get {
                return ResourceManager.GetString("TextPleaseConnectH42Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte wählen Sie den Arbeitsbereich ähnelt.
        /// </summary>
        public static string TextPleaseSelectWorkspace {
            get {
                return ResourceManager.GetString("TextPleaseSelectWorkspace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Luftdruck ähnelt.
        /// </summary>
        public static string TextPressure {
            get {
                return ResourceManager.GetString("TextPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Luftdruck zur Temperaturkorrektur wird benötigt ähnelt.
        /// </summary>
        public static string TextPressureDescription {
            get {
                return ResourceManager.GetString("TextPressureDescription", resourceCulture);
            }
        }
    }
}
