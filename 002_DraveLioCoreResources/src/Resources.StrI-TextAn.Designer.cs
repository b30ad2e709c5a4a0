namespace DraveLio.Core.Resources {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Gerät 42-HW ist bereits in Betrieb (inventar Nummer) ähnelt.
        /// </summary>
        public static string strBRARERIX_DEVICE_STILL_ALIVE {
            get {
                return ResourceManager.GetString("strBRARERIX_DEVICE_STILL_ALIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungültiges Seriennummer ähnelt.
        /// </summary>
        public static string strBRARERIX_DEVICE_UNREACHABLE_OR_NOT_ALIVE {
            get {
                return ResourceManager.GetString("strBRARERIX_DEVICE_UNREACHABLE_OR_NOT_ALIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BRARERIXHauptSitz ähnelt.
        /// </summary>
        public static string strBrarerixHauptSitz {
            get {
                return ResourceManager.GetString("strBrarerixHauptSitz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht erlaubtes Zeichen [, ] gefunden ähnelt.
        /// </summary>
        public static string strIllegalCharacter {
            get {
                return ResourceManager.GetString("strIllegalCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwendung wurde erfolgreich aus dem Archiv importiert ähnelt.
        /// </summary>
        public static string strImportArchiveApplication {
            get {
                return ResourceManager.GetString("strImportArchiveApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Archivportal Anwendung erfolgreich importiert werden. ähnelt.
        /// </summary>
        public static string strImportArchiveApplicationDes {
            get {
                return ResourceManager.GetString("strImportArchiveApplicationDes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anhand einer aus der Galerie ausgewählten Anwendung wird im Archiv eine neue Messung angelegt. ähnelt.
        /// </summary>
        public static string strImportArchiveText {
            get {
                return ResourceManager.GetString("strImportArchiveText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Labelbeschriftungen ausgelesen werden aus dem Gerät. ähnelt.
        /// </summary>
        public static string strImportLabelFromBrarerixDevice {
            get {
                return ResourceManager.GetString("strImportLabelFromBrarerixDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht übereinstimmenden Eingabe ähnelt.
        /// </summary>
        public static string strInvalid {
            get {
                return ResourceManager.GetString("strInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap strip_lines_32x32 {
            get {
                object obj = ResourceManager.GetObject("strip_lines_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Externe Grafiken für die Schadenbilder anzeigen ähnelt.
        /// </summary>
        public static string strLoadChargeImage {
            get {
                return ResourceManager.GetString("strLoadChargeImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AssemblysLaden ähnelt.
        /// </summary>
        public static string strLoadingAssemblies {
            get {
                return ResourceManager.GetString("strLoadingAssemblies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Materialbezeichnung ähnelt.
        /// </summary>
        public static string strMaterialCaption {
            get {
                return ResourceManager.GetString("strMaterialCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Materialkategorie ähnelt.
        /// </summary>
        public static string strMaterialCategory {
            get {
                return ResourceManager.GetString("strMaterialCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Umrechnungsfaktor ähnelt.
        /// </summary>
        public static string strMaterialUnit {
            get {
                return ResourceManager.GetString("strMaterialUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MessungOject ähnelt.
        /// </summary>
        public static string strMeasurementObject {
            get {
                return ResourceManager.GetString("strMeasurementObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duplikation Faktor ähnelt.
        /// </summary>
        public static string strMessDuplicaFactor {
            get {
                return ResourceManager.GetString("strMessDuplicaFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MessungHeader ähnelt.
        /// </summary>
        public static string strMessHeader {
            get {
                return ResourceManager.GetString("strMessHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung Eigenschaft ähnelt.
        /// </summary>
        public static string strMessProperties {
            get {
                return ResourceManager.GetString("strMessProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl Messungen auf 10 Stellen banneschränkt ähnelt.
        /// </summary>
        public static string strMessReiheNameErrorTemplateLength {
            get {
                return ResourceManager.GetString("strMessReiheNameErrorTemplateLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung hieß falsch. ähnelt.
        /// </summary>
        public static string strMessReiheNameErrorTemplateName {
            get {
                return ResourceManager.GetString("strMessReiheNameErrorTemplateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Material. ähnelt.
        /// </summary>
        public static string strMessSelectedMaterial {
            get {
                return ResourceManager.GetString("strMessSelectedMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mess-IDEntweder 001001 oder 99999999 ähnelt.
        /// </summary>
        public static string strMessSetID {
            get {
                return ResourceManager.GetString("strMessSetID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstelle ähnelt.
        /// </summary>
        public static string strMessStelle {
            get {
                return ResourceManager.GetString("strMessStelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine STSCard gefunden ähnelt.
        /// </summary>
        public static string strNO_SDCARD_FOUND {
            get {
                return ResourceManager.GetString("strNO_SDCARD_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Sensor ausgewählt. ähnelt.
        /// </summary>
        public static string strNoSensorSelected {
            get {
                return ResourceManager.GetString("strNoSensorSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No free index found ähnelt.
        /// </summary>
        public static string strNotFreeIndexFound {
            get {
                return ResourceManager.GetString("strNotFreeIndexFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unerfolgreich ähnelt.
        /// </summary>
        public static string strNotSuccess {
            get {
                return ResourceManager.GetString("strNotSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TemplatBasis nicht geladen werden konnte ähnelt.
        /// </summary>
        public static string strNotTemplate {
            get {
                return ResourceManager.GetString("strNotTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Archivportal importieren ähnelt.
        /// </summary>
        public static string strProjectActionArchive {
            get {
                return ResourceManager.GetString("strProjectActionArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten in Archiv sichern ähnelt.
        /// </summary>
        public static string strProjectAddData {
            get {
                return ResourceManager.GetString("strProjectAddData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AuftraggeberName ähnelt.
        /// </summary>
        public static string strProjectClientName {
            get {
                return ResourceManager.GetString("strProjectClientName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ErstellungDatum ähnelt.
        /// </summary>
        public static string strProjectCreationDate {
            get {
                return ResourceManager.GetString("strProjectCreationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ProjektHeader ähnelt.
        /// </summary>
        public static string strProjectHeader {
            get {
                return ResourceManager.GetString("strProjectHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekte werden im Archiv angelegt und sind nach dem Export aus dem Archiv im Ordner Galerie Anwendung Archiv hinterlegt ähnelt.
        /// </summary>
        public static string strProjectInstructionArchive {
            get {
                return ResourceManager.GetString("strProjectInstructionArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektliste ähnelt.
        /// </summary>
        public static string strProjectList {
            get {
                return ResourceManager.GetString("strProjectList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstelle ähnelt.
        /// </summary>
        public static string strProjectMessSiteName {
            get {
                return ResourceManager.GetString("strProjectMessSiteName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt Eigenschaft ähnelt.
        /// </summary>
        public static string strProjectProperties {
            get {
                return ResourceManager.GetString("strProjectProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Muss immer ein 42-HW der HW-Serie sein. ähnelt.
        /// </summary>
        public static string strProjectSelectDevice {
            get {
                return ResourceManager.GetString("strProjectSelectDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string strProjectSettings {
            get {
                return ResourceManager.GetString("strProjectSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Templatename ähnelt.
        /// </summary>
        public static string strProjectTemplateName {
            get {
                return ResourceManager.GetString("strProjectTemplateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Widerstandsmessung Holz ähnelt.
        /// </summary>
        public static string strResistorWoodDescription {
            get {
                return ResourceManager.GetString("strResistorWoodDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemeine Projektmetadaten ähnelt.
        /// </summary>
        public static string strResOtherMetaData {
            get {
                return ResourceManager.GetString("strResOtherMetaData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekte inkl Messungen aus Workspace in der SDKarte sichern ähnelt.
        /// </summary>
        public static string strSaveAllProjects {
            get {
                return ResourceManager.GetString("strSaveAllProjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelle Einstellungen im Gerät speichern ähnelt.
        /// </summary>
        public static string strSaveCurrentSettings {
            get {
                return ResourceManager.GetString("strSaveCurrentSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zum Suchen Text eingeben ähnelt.
        /// </summary>
        public static string strSearchText {
            get {
                return ResourceManager.GetString("strSearchText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Sensor: ähnelt.
        /// </summary>
        public static string strSelectedSensor {
            get {
                return ResourceManager.GetString("strSelectedSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestimmung des Luftvolumenstroms im Außenluftbereich von Gieß- und Kühlhäusern ähnelt.
        /// </summary>
        public static string strSensorAirFlowDescription {
            get {
                return ResourceManager.GetString("strSensorAirFlowDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Luftvolumenstromsensor ähnelt.
        /// </summary>
        public static string strSensorAirFlowWood {
            get {
                return ResourceManager.GetString("strSensorAirFlowWood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sensorname ähnelt.
        /// </summary>
        public static string strSensorCaptionName {
            get {
                return ResourceManager.GetString("strSensorCaptionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schnelle Bestimmung der Oberflächentemperatur b.z.w. Strahlungstemperatur ähnelt.
        /// </summary>
        public static string strSensorIR40Description {
            get {
                return ResourceManager.GetString("strSensorIR40Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infrarot(L) ähnelt.
        /// </summary>
        public static string strSensorIR40Name {
            get {
                return ResourceManager.GetString("strSensorIR40Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ-K-Thermoelament ähnelt.
        /// </summary>
        public static string strSensorKType {
            get {
                return ResourceManager.GetString("strSensorKType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Melexis IR ähnelt.
        /// </summary>
        public static string strSensorMelexisIR {
            get {
                return ResourceManager.GetString("strSensorMelexisIR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Differenzdrucksensor zur Bestimmung des Luftvolumenstroms im Außenluftbereich von Gieß- und Kühlhäusern ähnelt.
        /// </summary>
        public static string strSensorPressureDescription {
            get {
                return ResourceManager.GetString("strSensorPressureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Differenzdrucksensor ähnelt.
        /// </summary>
        public static string strSensorPressureWood {
            get {
                return ResourceManager.GetString("strSensorPressureWood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pt100 ähnelt.
        /// </summary>
        public static string strSensorPt100 {
            get {
                return ResourceManager.GetString("strSensorPt100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relative Luftfeuchte &amp; Temperatur Ähnelt.
        /// </summary>
        public static string strSensorRFT28BL {
            get {
                return ResourceManager.GetString("strSensorRFT28BL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rel. Luftfeuchte und Temp. Ähnelt.
        /// </summary>
        public static string strSensorRFTRHTTF {
            get {
                return ResourceManager.GetString("strSensorRFTRHTTF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Luftfeuchten&amp;Temp. Ähnelt.
        /// </summary>
        public static string strSensorRHT {
            get {
                return ResourceManager.GetString("strSensorRHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ermittlung von Lufttemperatur und relative Luftfeuchte ähnelt.
        /// </summary>
        public static string strSensorRHTDescription {
            get {
                return ResourceManager.GetString("strSensorRHTDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RHT-TFSTICK ähnelt.
        /// </summary>
        public static string strSensorRHTTFSTICK {
            get {
                return ResourceManager.GetString("strSensorRHTTFSTICK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SHT20/21 ähnelt.
        /// </summary>
        public static string strSensorSHT {
            get {
                return ResourceManager.GetString("strSensorSHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sensorname ähnelt.
        /// </summary>
        public static string strSensorsName {
            get {
                return ResourceManager.GetString("strSensorsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Strukturresistive Materialfeuchte Metallstifte ähnelt.
        /// </summary>
        public static string strSensorStructResistive {
            get {
                return ResourceManager.GetString("strSensorStructResistive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messstelle name ähnelt.
        /// </summary>
        public static string strSiteNameTemplate {
            get {
                return ResourceManager.GetString("strSiteNameTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ErstellungDatum : ähnelt.
        /// </summary>
        public static string strSolutionCreationDate {
            get {
                return ResourceManager.GetString("strSolutionCreationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SolutionName : ähnelt.
        /// </summary>
        public static string strSolutionName {
            get {
                return ResourceManager.GetString("strSolutionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sondentyp ähnelt.
        /// </summary>
        public static string strSondeType {
            get {
                return ResourceManager.GetString("strSondeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschvorgang kann nicht erfolgen, da noch nicht genommene Messungen in der Spur liegen. ähnelt.
        /// </summary>
        public static string strstrDIR_NODEL {
            get {
                return ResourceManager.GetString("strstrDIR_NODEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erfolgreich ähnelt.
        /// </summary>
        public static string strSucces {
            get {
                return ResourceManager.GetString("strSucces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung von Temperatur Sensoren und Ermittlung Taupunkttemperatur ähnelt.
        /// </summary>
        public static string strTempDescription {
            get {
                return ResourceManager.GetString("strTempDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernimmt Konfigurationsdaten vom Projekt ähnelt.
        /// </summary>
        public static string strTemplateDataFormProject {
            get {
                return ResourceManager.GetString("strTemplateDataFormProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messgerät zur Temperaturmessung ähnelt.
        /// </summary>
        public static string strTempSensorDescription {
            get {
                return ResourceManager.GetString("strTempSensorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte  ziehen Sie die Anwendung von der Archivportal in den Workspace! ähnelt.
        /// </summary>
        public static string strTestrTextDropApplicationToolTip {
            get {
                return ResourceManager.GetString("strTestrTextDropApplicationToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Text hinzufügen.. ähnelt.
        /// </summary>
        public static string strTextAddComment {
            get {
                return ResourceManager.GetString("strTextAddComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kundenanschrift übernehmen ähnelt.
        /// </summary>
        public static string strTextAddHdrClientAdress {
            get {
                return ResourceManager.GetString("strTextAddHdrClientAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grafik hinzufügen... ähnelt.
        /// </summary>
        public static string strTextAddImage {
            get {
                return ResourceManager.GetString("strTextAddImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AuftraggeberAnschrift ähnelt.
        /// </summary>
        public static string strTextAdress {
            get {
                return ResourceManager.GetString("strTextAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Archivportal ähnelt.
        /// </summary>
        public static string strTextArchiveApp {
            get {
                return ResourceManager.GetString("strTextArchiveApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen in der folgenden Reihenfolge setzen: 1->Alle Fühler 2->Grundtemperatur 3->Materialserie ähnelt.
        /// </summary>
        public static string strTextAutoTempSettings {
            get {
                return ResourceManager.GetString("strTextAutoTempSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Aktion zurücksetzen? ähnelt.
        /// </summary>
        public static string strTextBack {
            get {
                return ResourceManager.GetString("strTextBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Baumaterialien ähnelt.
        /// </summary>
        public static string strTextBauMaterials {
            get {
                return ResourceManager.GetString("strTextBauMaterials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Canbeset ähnelt.
        /// </summary>
        public static string strTextCanBeSet {
            get {
                return ResourceManager.GetString("strTextCanBeSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auf Softwareupdate prüfen ähnelt.
        /// </summary>
        public static string strTextCheckForSoftwareUpdate {
            get {
                return ResourceManager.GetString("strTextCheckForSoftwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auftraggeber Ort ähnelt.
        /// </summary>
        public static string strTextCity {
            get {
                return ResourceManager.GetString("strTextCity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Außerhalb von PROtool werden alle Dateien von dieser Seriennummer gelöscht! ähnelt.
        /// </summary>
        public static string strTextClearSolutionFromWorkspace {
            get {
                return ResourceManager.GetString("strTextClearSolutionFromWorkspace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommentar ähnelt.
        /// </summary>
        public static string strTextComment {
            get {
                return ResourceManager.GetString("strTextComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindungsstatus ähnelt.
        /// </summary>
        public static string strTextConStatus {
            get {
                return ResourceManager.GetString("strTextConStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl Messungen ähnelt.
        /// </summary>
        public static string strTextCountMeas {
            get {
                return ResourceManager.GetString("strTextCountMeas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auftraggeber Bundesland ähnelt.
        /// </summary>
        public static string strTextCountry {
            get {
                return ResourceManager.GetString("strTextCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelle Projekt ähnelt.
        /// </summary>
        public static string strTextCurrentProject {
            get {
                return ResourceManager.GetString("strTextCurrentProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geräteverbindung ähnelt.
        /// </summary>
        public static string strTextDateTimeConnection {
            get {
                return ResourceManager.GetString("strTextDateTimeConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string strTextDelete2 {
            get {
                return ResourceManager.GetString("strTextDelete2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung löschen ähnelt.
        /// </summary>
        public static string strTextDeleteMeasurement {
            get {
                return ResourceManager.GetString("strTextDeleteMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbunden ähnelt.
        /// </summary>
        public static string strTextDeviceConnected {
            get {
                return ResourceManager.GetString("strTextDeviceConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerät ist nicht verbunden ähnelt.
        /// </summary>
        public static string strTextDeviceConnectStatus {
            get {
                return ResourceManager.GetString("strTextDeviceConnectStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Status ähnelt.
        /// </summary>
        public static string strTextDeviceDescription {
            get {
                return ResourceManager.GetString("strTextDeviceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geräte Details ähnelt.
        /// </summary>
        public static string strTextDeviceDescriptionDetails {
            get {
                return ResourceManager.GetString("strTextDeviceDescriptionDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerät ist nicht verbunden ähnelt.
        /// </summary>
        public static string strTextDeviceNoConnected {
            get {
                return ResourceManager.GetString("strTextDeviceNoConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geräteeigenschaften ähnelt.
        /// </summary>
        public static string strTextDeviceProperties {
            get {
                return ResourceManager.GetString("strTextDeviceProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerätesoftwareklasse ähnelt.
        /// </summary>
        public static string strTextDeviceSoftwareClass {
            get {
                return ResourceManager.GetString("strTextDeviceSoftwareClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geräte Software-Version ähnelt.
        /// </summary>
        public static string strTextDeviceSoftwareVersion {
            get {
                return ResourceManager.GetString("strTextDeviceSoftwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwendung hier ablegen, wenn sie bearbeitet werden soll ähnelt.
        /// </summary>
        public static string strTextDropApplication {
            get {
                return ResourceManager.GetString("strTextDropApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auftragsgeber Email ähnelt.
        /// </summary>
        public static string strTextEmail {
            get {
                return ResourceManager.GetString("strTextEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Englisch ähnelt.
        /// </summary>
        public static string strTextEnglish {
            get {
                return ResourceManager.GetString("strTextEnglish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export ähnelt.
        /// </summary>
        public static string strTextExport {
            get {
                return ResourceManager.GetString("strTextExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Französisch ähnelt.
        /// </summary>
        public static string strTextFrench {
            get {
                return ResourceManager.GetString("strTextFrench", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deutsch ähnelt.
        /// </summary>
        public static string strTextGerman {
            get {
                return ResourceManager.GetString("strTextGerman", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Änderungen anwenden ähnelt.
        /// </summary>
        public static string strTextHeaderManualSettings {
            get {
                return ResourceManager.GetString("strTextHeaderManualSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Holzmaterialien ähnelt.
        /// </summary>
        public static string strTextHolzMaterials {
            get {
                return ResourceManager.GetString("strTextHolzMaterials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BRARERIX Homepage ähnelt.
        /// </summary>
        public static string strTextHomePage {
            get {
                return ResourceManager.GetString("strTextHomePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ImageGespeichert ähnelt.
        /// </summary>
        public static string strTextImageGespeichert {
            get {
                return ResourceManager.GetString("strTextImageGespeichert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grafik ähnelt.
        /// </summary>
        public static string strTextImages {
            get {
                return ResourceManager.GetString("strTextImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte ziehen Sie die Anwendung von der  [&quot;+ @ &quot;ArchiveSearchListBox] in den Workspace ähnelt.
        /// </summary>
        public static string strTextimportAppToolTip {
            get {
                return ResourceManager.GetString("strTextimportAppToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt von SDCard importieren ähnelt.
        /// </summary>
        public static string strTextImportASolutionFromSDCard {
            get {
                return ResourceManager.GetString("strTextImportASolutionFromSDCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SolutionExport.stsx-Datei gefunden ähnelt.
        /// </summary>
        public static string strTextImportSolutionMessage {
            get {
                return ResourceManager.GetString("strTextImportSolutionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt exportieren und auf SDCard im Ordner PROtool-Archiv speichern ähnelt.
        /// </summary>
        public static string strTextImportSolutionMessage2 {
            get {
                return ResourceManager.GetString("strTextImportSolutionMessage2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre PROtool-Software versucht den Treiber automatisch zu installieren. Sollte dieser Versuch scheitern installieren Sie bitte den Treiber manuell. ähnelt.
        /// </summary>
        public static string strTextInstallDriverManually {
            get {
                return ResourceManager.GetString("strTextInstallDriverManually", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LuftfeuchteTemp ähnelt.
        /// </summary>
        public static string strTextLuftFeuchteTemp {
            get {
                return ResourceManager.GetString("strTextLuftFeuchteTemp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material ID ähnelt.
        /// </summary>
        public static string strTextMatID {
            get {
                return ResourceManager.GetString("strTextMatID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material Name ähnelt.
        /// </summary>
        public static string strTextMatName {
            get {
                return ResourceManager.GetString("strTextMatName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string strTextName {
            get {
                return ResourceManager.GetString("strTextName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Gerätesoftwareversion im Downloadfilter auf der BRARERIX Webseite beschreiben ähnelt.
        /// </summary>
        public static string strTextNewDeviceSwVersion {
            get {
                return ResourceManager.GetString("strTextNewDeviceSwVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AlteMaterial ID ähnelt.
        /// </summary>
        public static string strTextOldMaterialID {
            get {
                return ResourceManager.GetString("strTextOldMaterialID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte SolutionExport.stsx-Datei öffnen ähnelt.
        /// </summary>
        public static string strTextOpenExistingSolution {
            get {
                return ResourceManager.GetString("strTextOpenExistingSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auftraggeber PLZ ähnelt.
        /// </summary>
        public static string strTextPostCode {
            get {
                return ResourceManager.GetString("strTextPostCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektliste ähnelt.
        /// </summary>
        public static string strTextProjectList {
            get {
                return ResourceManager.GetString("strTextProjectList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuletzt Projekte ähnelt.
        /// </summary>
        public static string strTextRecentlyPJ {
            get {
                return ResourceManager.GetString("strTextRecentlyPJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neustart der Anwendung erforderlich. ähnelt.
        /// </summary>
        public static string strTextRestartApps {
            get {
                return ResourceManager.GetString("strTextRestartApps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SucheNachProjektName ähnelt.
        /// </summary>
        public static string StrTextSearchByName {
            get {
                return ResourceManager.GetString("StrTextSearchByName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AusgewählteMat ähnelt.
        /// </summary>
        public static string strTextSelectedMat {
            get {
                return ResourceManager.GetString("strTextSelectedMat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sprache auswählen ähnelt.
        /// </summary>
        public static string strTextSelectLanguage {
            get {
                return ResourceManager.GetString("strTextSelectLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MessungSeriell ähnelt.
        /// </summary>
        public static string strTextSeriesMeasurement {
            get {
                return ResourceManager.GetString("strTextSeriesMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string strTextSettings {
            get {
                return ResourceManager.GetString("strTextSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AuftraggeberTelefon ähnelt.
        /// </summary>
        public static string strTextTelephone {
            get {
                return ResourceManager.GetString("strTextTelephone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte Sensor auswählen. ähnelt.
        /// </summary>
        public static string strTextValidationComboBoxSensor {
            get {
                return ResourceManager.GetString("strTextValidationComboBoxSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindung ist fehlgeschlagen. ähnelt.
        /// </summary>
        public static string strUSB_COMMUNICATION_EXIT {
            get {
                return ResourceManager.GetString("strUSB_COMMUNICATION_EXIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PC-Gerät angeschlossen ähnelt.
        /// </summary>
        public static string strUsbDevicePlugged {
            get {
                return ResourceManager.GetString("strUsbDevicePlugged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entfernt ähnelt.
        /// </summary>
        public static string strUsbDeviceUnPlugged {
            get {
                return ResourceManager.GetString("strUsbDeviceUnPlugged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die USBSichtbar ähnelt.
        /// </summary>
        public static string strUsbVisible {
            get {
                return ResourceManager.GetString("strUsbVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Webinhalt wird erstellt. ähnelt.
        /// </summary>
        public static string strWebBrowserTabPanel {
            get {
                return ResourceManager.GetString("strWebBrowserTabPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap support_icon {
            get {
                object obj = ResourceManager.GetObject("support_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap switch_icon_48 {
            get {
                object obj = ResourceManager.GetObject("switch_icon_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung im Gerätespeicher ähnelt.
        /// </summary>
        public static string TabItemHeaderGridMessungMessMode {
            get {
                return ResourceManager.GetString("TabItemHeaderGridMessungMessMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung im Gerätspeicher ähnelt.
        /// </summary>
        public static string TabItemHeaderListenMessungMessMode {
            get {
                return ResourceManager.GetString("TabItemHeaderListenMessungMessMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap temperature_16x16 {
            get {
                object obj = ResourceManager.GetObject("temperature_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap temperature_24x24 {
            get {
                object obj = ResourceManager.GetObject("temperature_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap temperature_25x25 {
            get {
                object obj = ResourceManager.GetObject("temperature_25x25", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap temperature2_24x24 {
            get {
                object obj = ResourceManager.GetObject("temperature2_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap template_24x24 {
            get {
                object obj = ResourceManager.GetObject("template_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Element ähnelt.
        /// </summary>
        public static string TexrtLabelSelectedItem {
            get {
                return ResourceManager.GetString("TexrtLabelSelectedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mauern an großen Kühlanlagen,\r\nBrücken u.a.m. ähnelt.
        /// </summary>
        public static string Text_BL_Compact_TF_3_WorkspaceDescription {
            get {
                return ResourceManager.GetString("Text_BL_Compact_TF_3_WorkspaceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kammertrockner, Schaufelrad,\r\nTransportbänder u.a.m. ähnelt.
        /// </summary>
        public static string Text_BL_E_WorkspaceDescription {
            get {
                return ResourceManager.GetString("Text_BL_E_WorkspaceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Häuserwände, Dächer,\r\nDeckenkonstruktionen, Wärmedämmplatten und vieles mehr ähnelt.
        /// </summary>
        public static string Text_BL_H_40_WorkspaceDescription {
            get {
                return ResourceManager.GetString("Text_BL_H_40_WorkspaceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Häuserwände, Dächer,\r\nDeckenkonstruktionen, Wärmedämmplatten und vieles mehr ähnelt.
        /// </summary>
        public static string Text_BL_HT_70_WorkspaceDescription {
            get {
                return ResourceManager.GetString("Text_BL_HT_70_WorkspaceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung der Lufttemperatur\r\nund Luftfeuchtigkeit ähnelt.
        /// </summary>
        public static string Text_RHT_WorkspaceDescription {
            get {
                return ResourceManager.GetString("Text_RHT_WorkspaceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitsparende Messungen durch einen\r\nineinander übergehenden Messablauf ähnelt.
        /// </summary>
        public static string Text_TF_IR2_WorkspaceDescription {
            get {
                return ResourceManager.GetString("Text_TF_IR2_WorkspaceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abkürzung ähnelt.
        /// </summary>
        public static string TextAbbreviation {
            get {
                return ResourceManager.GetString("TextAbbreviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die *.conf ähnelt.
        /// </summary>
        public static string TextAbbreviationCONF {
            get {
                return ResourceManager.GetString("TextAbbreviationCONF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die *.csv ähnelt.
        /// </summary>
        public static string TextAbbreviationCSV {
            get {
                return ResourceManager.GetString("TextAbbreviationCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string TextAbbreviationDescription {
            get {
                return ResourceManager.GetString("TextAbbreviationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die *.grid ähnelt.
        /// </summary>
        public static string TextAbbreviationGRID {
            get {
                return ResourceManager.GetString("TextAbbreviationGRID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Header ähnelt.
        /// </summary>
        public static string TextAbbreviationHeader {
            get {
                return ResourceManager.GetString("TextAbbreviationHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID ähnelt.
        /// </summary>
        public static string TextAbbreviationId {
            get {
                return ResourceManager.GetString("TextAbbreviationId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Log ähnelt.
        /// </summary>
        public static string TextAbbreviationLog {
            get {
                return ResourceManager.GetString("TextAbbreviationLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die L ähnelt.
        /// </summary>
        public static string TextAbbreviationLSymbol {
            get {
                return ResourceManager.GetString("TextAbbreviationLSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mat-ID ähnelt.
        /// </summary>
        public static string TextAbbreviationMaterialId {
            get {
                return ResourceManager.GetString("TextAbbreviationMaterialId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die R ähnelt.
        /// </summary>
        public static string TextAbbreviationRSymbol {
            get {
                return ResourceManager.GetString("TextAbbreviationRSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID L ähnelt.
        /// </summary>
        public static string TextAbbreviationSensorIDL {
            get {
                return ResourceManager.GetString("TextAbbreviationSensorIDL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID R ähnelt.
        /// </summary>
        public static string TextAbbreviationSensorIDR {
            get {
                return ResourceManager.GetString("TextAbbreviationSensorIDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sensor-ID ähnelt.
        /// </summary>
        public static string TextAbbreviationUsedInApp {
            get {
                return ResourceManager.GetString("TextAbbreviationUsedInApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YL 1 ähnelt.
        /// </summary>
        public static string TextAbbreviationYL1 {
            get {
                return ResourceManager.GetString("TextAbbreviationYL1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YL 2 ähnelt.
        /// </summary>
        public static string TextAbbreviationYL2 {
            get {
                return ResourceManager.GetString("TextAbbreviationYL2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YL 3 ähnelt.
        /// </summary>
        public static string TextAbbreviationYL3 {
            get {
                return ResourceManager.GetString("TextAbbreviationYL3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YR 1 ähnelt.
        /// </summary>
        public static string TextAbbreviationYR1 {
            get {
                return ResourceManager.GetString("TextAbbreviationYR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YR 2 ähnelt.
        /// </summary>
        public static string TextAbbreviationYR2 {
            get {
                return ResourceManager.GetString("TextAbbreviationYR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absolute Luftfeuchtigkeit ähnelt.
        /// </summary>
        public static string TextAbsoluteLuftfeuchte {
            get {
                return ResourceManager.GetString("TextAbsoluteLuftfeuchte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die absolute Luftfeuchtigkeit gibt die enthaltene Wasserdampfmenge [g/m³] bezogen auf das Luftvolumen an ähnelt.
        /// </summary>
        public static string TextAbsoluteLuftfeuchteDescription {
            get {
                return ResourceManager.GetString("TextAbsoluteLuftfeuchteDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sensorwerte aus Berechnungen hinzufügen ähnelt.
        /// </summary>
        public static string TextAddCalculatedSensorValues {
            get {
                return ResourceManager.GetString("TextAddCalculatedSensorValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DarstellungsBezeichnung eingeben ähnelt.
        /// </summary>
        public static string TextAddChargeDisplayName {
            get {
                return ResourceManager.GetString("TextAddChargeDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Metadaten für Schäden im Projekt ähnelt.
        /// </summary>
        public static string TextAddChargeMetaData {
            get {
                return ResourceManager.GetString("TextAddChargeMetaData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schäden zur Messmaske hinzufügen ähnelt.
        /// </summary>
        public static string TextAddChargeToList {
            get {
                return ResourceManager.GetString("TextAddChargeToList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sensorbezeichnung eingeben ähnelt.
        /// </summary>
        public static string TextAddColumnRowsTooltipDescription {
            get {
                return ResourceManager.GetString("TextAddColumnRowsTooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spaltentitel ähnelt.
        /// </summary>
        public static string TextAddColumnRowsTooltipTitle {
            get {
                return ResourceManager.GetString("TextAddColumnRowsTooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerätebezeichnung eingeben ähnelt.
        /// </summary>
        public static string TextAddDeviceCustomName {
            get {
                return ResourceManager.GetString("TextAddDeviceCustomName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Details zu den genutzten Geräten in den Projekten im Workspace ähnelt.
        /// </summary>
        public static string TextAddBrarerixSolutionUsedDeviceDetails {
            get {
                return ResourceManager.GetString("TextAddBrarerixSolutionUsedDeviceDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geräteinformationen anfügen ähnelt.
        /// </summary>
        public static string TextAddBrarerixSolutionUsedDeviceText {
            get {
                return ResourceManager.GetString("TextAddBrarerixSolutionUsedDeviceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grafik hinzufügen... ähnelt.
        /// </summary>
        public static string TextAddImage {
            get {
                return ResourceManager.GetString("TextAddImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte klicken um zusätzliche Grafik anhängen ähnelt.
        /// </summary>
        public static string TextAddImageToolTipDescription {
            get {
                return ResourceManager.GetString("TextAddImageToolTipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weitere Inhalte sichern ähnelt.
        /// </summary>
        public static string TextAdditionalContentBackup {
            get {
                return ResourceManager.GetString("TextAdditionalContentBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt löschen inkl alle Messungen und genutzten Materialien ähnelt.
        /// </summary>
        public static string TextAdditionalDeleteProject {
            get {
                return ResourceManager.GetString("TextAdditionalDeleteProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kennlinie hinzufügen ähnelt.
        /// </summary>
        public static string TextAdditionalSensorsKennlinie {
            get {
                return ResourceManager.GetString("TextAdditionalSensorsKennlinie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzeigewerte der Sensoren einbeziehen ähnelt.
        /// </summary>
        public static string TextAdditonalSensorsValues {
            get {
                return ResourceManager.GetString("TextAdditonalSensorsValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Messungsdatei anlegen ähnelt.
        /// </summary>
        public static string TextAddNewReportHeader {
            get {
                return ResourceManager.GetString("TextAddNewReportHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Name für das Projekt, dass an das Messungenfenster durchgereicht wird. ähnelt.
        /// </summary>
        public static string TextAddNewReportProjectHeader {
            get {
                return ResourceManager.GetString("TextAddNewReportProjectHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Messungsdatei ähnelt.
        /// </summary>
        public static string TextAddNewReportProjectTitle {
            get {
                return ResourceManager.GetString("TextAddNewReportProjectTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche Details für die Beschreibung des Projekts ähnelt.
        /// </summary>
        public static string TextAddProjectMetadata {
            get {
                return ResourceManager.GetString("TextAddProjectMetadata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung für das Projekt eingeben ähnelt.
        /// </summary>
        public static string TextAddProjectNameDescription {
            get {
                return ResourceManager.GetString("TextAddProjectNameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektname ähnelt.
        /// </summary>
        public static string TextAddProjectNameTitle {
            get {
                return ResourceManager.GetString("TextAddProjectNameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Linksseitige Messspalte in das Projekt übernehmen und wenn aktiviert die SensorID und Materialserie einstellen... ähnelt.
        /// </summary>
        public static string TextAddSensorLeftSideMessage {
            get {
                return ResourceManager.GetString("TextAddSensorLeftSideMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechtsseitige Messspalte in das Projekt übernehmen und wenn aktiviert die SensorID und Materialserie einstellen... ähnelt.
        /// </summary>
        public static string TextAddSensorRightSideMessage {
            get {
                return ResourceManager.GetString("TextAddSensorRightSideMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlage für Projekt verwenden ähnelt.
        /// </summary>
        public static string TextAddSnapToReportTemplate {
            get {
                return ResourceManager.GetString("TextAddSnapToReportTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Schadenmaske mit aktuellen Werten ausfüllen ähnelt.
        /// </summary>
        public static string TextAddThisChargeToSelectedReport {
            get {
                return ResourceManager.GetString("TextAddThisChargeToSelectedReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Angezeigte Befehle werden auch nach Neustart von PROtool angezeigt ähnelt.
        /// </summary>
        public static string TextAdvancedVersionDescription {
            get {
                return ResourceManager.GetString("TextAdvancedVersionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuell läuft ein Hintergrundprozess im Archiv. Bitte stoppen Sie Ihn im Archiv und versuchen Sie dann sich erneut einzuloggen. ähnelt.
        /// </summary>
        public static string TextAlreadyRunningBackgroundTask {
            get {
                return ResourceManager.GetString("TextAlreadyRunningBackgroundTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ablaufdatei löschen ähnelt.
        /// </summary>
        public static string TextAlreadyRunningBackgroundTaskDetails {
            get {
                return ResourceManager.GetString("TextAlreadyRunningBackgroundTaskDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte wählen Sie ein altes Material aus. ähnelt.
        /// </summary>
        public static string TextAlteMaterialIdentifier {
            get {
                return ResourceManager.GetString("TextAlteMaterialIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Andere Eigenschaften ähnelt.
        /// </summary>
        public static string TextAndereEigenschaften {
            get {
                return ResourceManager.GetString("TextAndereEigenschaften", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Andere Messgrößen ähnelt.
        /// </summary>
        public static string TextAndereSensorGroessen {
            get {
                return ResourceManager.GetString("TextAndereSensorGroessen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die hinzugefügten Messgrößen aus der Stammdatei anzeigen ähnelt.
        /// </summary>
        public static string TextAndereSensorGroessenDescription {
            get {
                return ResourceManager.GetString("TextAndereSensorGroessenDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Datenabfrage ist ein Fehler aufgetreten. Die System-Bibliothek wird geschlossen. ähnelt.
        /// </summary>
        public static string TextAnErrorOccurredDuringRequest {
            get {
                return ResourceManager.GetString("TextAnErrorOccurredDuringRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grundeinstellungen ähnelt.
        /// </summary>
        public static string TextAnfrageWollenSprachenInstallieren {
            get {
                return ResourceManager.GetString("TextAnfrageWollenSprachenInstallieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie müssen mindestens ein Gerät aus der HW42-Reihe anschließen, um Messungen am Gerät zu starten. ähnelt.
        /// </summary>
        public static string TextAnyH42DeviceConnected {
            get {
                return ResourceManager.GetString("TextAnyH42DeviceConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl MP ähnelt.
        /// </summary>
        public static string TextAnzahlMesspunkte {
            get {
                return ResourceManager.GetString("TextAnzahlMesspunkte", resourceCulture);
            }
        }
        
        public static string TextAnzahlXLabel {
            get {
                return ResourceManager.GetString("TextAnzahlXLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekte im Aplus-Header ähnelt.
        /// </summary>
        public static string TextAplusProjectHeader {
            get {
                return ResourceManager.GetString("TextAplusProjectHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 2 x humidity measurment sensor ähnelt.
        /// </summary>
        public static string strSensorResistiveWood {
            get {
                return ResourceManager.GetString("strSensorResistiveWood", resourceCulture);
            }
        }
    }
}
