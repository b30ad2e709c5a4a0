using System.CodeDom.Compiler;
using System.Reflection;
using System.Resources;
using System;


namespace DraveLio.Core.Resources
{
    /// <summary>
    ///Eine stark typisierte Ressourcenklasse, zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resources
    {
        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Wir kombinieren die A+ mit der Brarerix Hydrometrie
        ///Verrechnung, Ressourcenverwaltung, Ausdrucksmodule und die Entwicklung der M3 Bäder und der ATM3
        ///und ihre zusammengehörenden Projektsystemen mit C#, Cpp/Cli, Qt, Def, Cursus, A+ APL und vielen
        ///verschiedenen Aufgabenstellungen. Cursus ist für das Verrechnungsmodul in Planung. Cpp/C# und Dll
        ///werden für die Entwicklung der M3 Bäder benutzt. App System. Def Cursus und Qt werden für das Programm
        ///Messdaten -Positionierung verwendet.
        ///Dessen Datenbehandlung komplex ist. Weil
        ///es Cpp/Cli, Qt, Def, Cursus in dem gleichen Projekt sind,
        ///werden alle benötigte Bibliotheken zur Verfügung gestellt.
        ///
        ///Die anderen A+ Module für Verrechnung, Messwerterfass [Rest des Strings wurde abgeschnitten]&quot;; ähnelt.
        /// </summary>
        public static string TextAplusWorkspaceDescription {
            get {
                return ResourceManager.GetString("TextAplusWorkspaceDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Aktuelle Sprache ähnelt.
        /// </summary>
        public static string TextAppCurrentLanguage {
            get {
                return ResourceManager.GetString("TextAppCurrentLanguage", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die 7ace9913-f098-463d-a2a1-d880dc1073f8 ähnelt.
        /// </summary>
        public static string TextApplicationGuid {
            get {
                return ResourceManager.GetString("TextApplicationGuid", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Core.Resources ähnelt.
        /// </summary>
        public static string TextApplicationName {
            get {
                return ResourceManager.GetString("TextApplicationName", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die ScreenShot ähnelt.
        /// </summary>
        public static string TextApplicationScreenShot {
            get {
                return ResourceManager.GetString("TextApplicationScreenShot", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die ScreenShot ähnelt.
        /// </summary>
        public static string TextApplicationScreenShotTitle {
            get {
                return ResourceManager.GetString("TextApplicationScreenShotTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string TextApplicationSettings {
            get {
                return ResourceManager.GetString("TextApplicationSettings", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Angewendete Selektion für alle Chargen ähnelt.
        /// </summary>
        public static string TextAppliedSelectionForAllBatchesOfThisProject {
            get {
                return ResourceManager.GetString("TextAppliedSelectionForAllBatchesOfThisProject", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Änderung anwenden ähnelt.
        /// </summary>
        public static string TextApplyChange {
            get {
                return ResourceManager.GetString("TextApplyChange", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Änderungen wirksam machen ? ähnelt.
        /// </summary>
        public static string TextApplyChangeTitle {
            get {
                return ResourceManager.GetString("TextApplyChangeTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Änderungen anwenden ähnelt.
        /// </summary>
        public static string TextApplyCharge {
            get {
                return ResourceManager.GetString("TextApplyCharge", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Bitte starten Sie die Anwendung neu, um Änderungen wirksam zu machen. ähnelt.
        /// </summary>
        public static string TextAppSettingDetails {
            get {
                return ResourceManager.GetString("TextAppSettingDetails", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Anwendungssprache ändern ähnelt.
        /// </summary>
        public static string TextAppSettingsTextLanguage {
            get {
                return ResourceManager.GetString("TextAppSettingsTextLanguage", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Chargen-Name ändern ähnelt.
        /// </summary>
        public static string TextAppyChangeChargeName {
            get {
                return ResourceManager.GetString("TextAppyChangeChargeName", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Der Name für die Charge wird auch im Report angezeigt. ähnelt.
        /// </summary>
        public static string TextAppyChangeChargeNameDetails {
            get {
                return ResourceManager.GetString("TextAppyChangeChargeNameDetails", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die es existiert bereits ein Zip-Datei namens - ähnelt.
        /// </summary>
        public static string TextArchiveAlreadyExists {
            get {
                return ResourceManager.GetString("TextArchiveAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Projektdaten löschen? ähnelt.
        /// </summary>
        public static string TextArchiveCurrentSolutionMessage {
            get {
                return ResourceManager.GetString("TextArchiveCurrentSolutionMessage", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Alle aktuellen nicht archivierten Messungen beeinflussen ähnelt.
        ///Möchten Sie noch fortsetzen?
        ///
        ///Ansonsten beginnen Sie mit der Zusammenfassung. ähnelt.
        /// </summary>
        public static string TextArchiveCurrentSolutionTaskAbortedDescription {
            get {
                return ResourceManager.GetString("TextArchiveCurrentSolutionTaskAbortedDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Vorbereitung der Archivierung abgebrochen ähnelt.
        /// </summary>
        public static string TextArchiveCurrentSolutionTaskAbortedTitle {
            get {
                return ResourceManager.GetString("TextArchiveCurrentSolutionTaskAbortedTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Aktuelles Projekt Archivieren ähnelt.
        /// </summary>
        public static string TextArchiveCurrentSolutionTitle {
            get {
                return ResourceManager.GetString("TextArchiveCurrentSolutionTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Archiv erstmals leeren ähnelt.
        /// </summary>
        public static string TextArchiveFirstSolution {
            get {
                return ResourceManager.GetString("TextArchiveFirstSolution", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Archivieren ähnelt.
        /// </summary>
        public static string TextArchiveMessageBoxTitle {
            get {
                return ResourceManager.GetString("TextArchiveMessageBoxTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Archiviere Projektdaten... ähnelt.
        /// </summary>
        public static string TextArchiveRadBusyIndicatorText {
            get {
                return ResourceManager.GetString("TextArchiveRadBusyIndicatorText", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Area ähnelt.
        /// </summary>
        public static string TextAreaSeriesType {
            get {
                return ResourceManager.GetString("TextAreaSeriesType", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Artikelbeschreibung ähnelt.
        /// </summary>
        public static string TextArticleDescription {
            get {
                return ResourceManager.GetString("TextArticleDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Artikelnummer ähnelt.
        /// </summary>
        public static string TextArticleNumberHeader {
            get {
                return ResourceManager.GetString("TextArticleNumberHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Artikelstatus ähnelt.
        /// </summary>
        public static string TextArticleStatus {
            get {
                return ResourceManager.GetString("TextArticleStatus", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Assoc. Device ähnelt.
        /// </summary>
        public static string TextAssociatedDevice {
            get {
                return ResourceManager.GetString("TextAssociatedDevice", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die AssocDevice zur Lösung ändern ähnelt.
        /// </summary>
        public static string TextAssociatedDeviceToSolution {
            get {
                return ResourceManager.GetString("TextAssociatedDeviceToSolution", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Bitte vorher das Speichern richtig beenden ähnelt.
        /// </summary>
        public static string TextAssociatedDeviceToSolutionText {
            get {
                return ResourceManager.GetString("TextAssociatedDeviceToSolutionText", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Anmelden / Registrieren ähnelt.
        /// </summary>
        public static string TextAuthServerAnmeldenRegistrieren {
            get {
                return ResourceManager.GetString("TextAuthServerAnmeldenRegistrieren", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die 
        ///
        ///Anlegen des Benutzerkontos
        ///Sie benötigen ein Benuterzkonto am ATM3 Exchange Server, um Funktionen der Hydrometteverwaltung und der Datenarchivierung nutzen zu können. Die ATM3 Daten werden im ATM3 System gespeichert, das von der Anwenderverwaltung getrennt ist. ähnelt.
        /// </summary>
        public static string TextAuthServerAnmeldenRegistrierenDescription {
            get {
                return ResourceManager.GetString("TextAuthServerAnmeldenRegistrierenDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Verrechnung ähnelt.
        /// </summary>
        public static string TextAutoComp {
            get {
                return ResourceManager.GetString("TextAutoComp", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Schieberegler zur Kalibrierung des Barometers ähnelt.
        /// </summary>
        public static string TextAutomaticPressourceComp {
            get {
                return ResourceManager.GetString("TextAutomaticPressourceComp", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Schieberegler zur Kalibrierung des Temperatursensors ähnelt.
        /// </summary>
        public static string TextAutomaticTemperatureComp {
            get {
                return ResourceManager.GetString("TextAutomaticTemperatureComp", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Automatisch anpassen ähnelt.
        /// </summary>
        public static string TextAutoScaleLeftAxis {
            get {
                return ResourceManager.GetString("TextAutoScaleLeftAxis", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Automatisches anpassen der Y Achsenskalierung am linken Rand ähnelt.
        /// </summary>
        public static string TextAutoScaleLeftAxisDescription {
            get {
                return ResourceManager.GetString("TextAutoScaleLeftAxisDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Y-Achse automatisch skalieren ähnelt.
        /// </summary>
        public static string TextAutoScaleYAxis {
            get {
                return ResourceManager.GetString("TextAutoScaleYAxis", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Die Y-Achsen-Skalen für das Linien-Diagramm werden automatisch und unabhängig von der grafischen Behandlung der Y-Koordinaten der Messpunktdaten in der A+ Datenräumen ermittelt Dies gilt ebenfalls für die Skalen unter den Liniengrafiken und deren Details im Bericht ähnelt.
        /// </summary>
        public static string TextAutoScaleYAxisDescription {
            get {
                return ResourceManager.GetString("TextAutoScaleYAxisDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Endezeit ähnelt.
        /// </summary>
        public static string TextAxisEndTime {
            get {
                return ResourceManager.GetString("TextAxisEndTime", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Y-Achse ähnelt.
        /// </summary>
        public static string TextAxisHeader {
            get {
                return ResourceManager.GetString("TextAxisHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Y-Achse ähnelt.
        /// </summary>
        public static string TextAxisHeaderAndere02 {
            get {
                return ResourceManager.GetString("TextAxisHeaderAndere02", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Achsen-Beschriftung ähnelt.
        /// </summary>
        public static string TextAxisLabelTitle {
            get {
                return ResourceManager.GetString("TextAxisLabelTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Beschriftung der Messgrafik ähnelt.
        /// </summary>
        public static string TextAxisMainPlaceHolder {
            get {
                return ResourceManager.GetString("TextAxisMainPlaceHolder", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Messdiagramm-Zeitachse ähnelt.
        /// </summary>
        public static string TextAxisMainTitle {
            get {
                return ResourceManager.GetString("TextAxisMainTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Startzeit ähnelt.
        /// </summary>
        public static string TextAxisStartTime {
            get {
                return ResourceManager.GetString("TextAxisStartTime", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Y Achsenbeschriftungen ähnelt.
        /// </summary>
        public static string TextAxisTitle {
            get {
                return ResourceManager.GetString("TextAxisTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Diese Bearbeitung der Beschriftung der Y-Achse ist auf den Y-Achsentitel begrenzt. Es werden jedoch nicht die Achsenbeschriftung für die Y-Achsenmarkierungen geändert. ähnelt.
        /// </summary>
        public static string TextAxisTitleDescription {
            get {
                return ResourceManager.GetString("TextAxisTitleDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die AN__3 Hydromette ist verbunden ähnelt.
        /// </summary>
        public static string TextB3AnHydrometteIsConnected {
            get {
                return ResourceManager.GetString("TextB3AnHydrometteIsConnected", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die B3 Project ähnelt.
        /// </summary>
        public static string TextB3ProjectHeader {
            get {
                return ResourceManager.GetString("TextB3ProjectHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Dieses Modul ist entwickelt worden um auf die von Brarerix GmbH ge-/entwickelten Messsysteme zu arbeiten. Das beinhaltet die komplette Erfassung, Verarbeitung, Kommunikation und Archivierung bzw. Reports. ähnelt.
        /// </summary>
        public static string TextB3WorkspaceDescription {
            get {
                return ResourceManager.GetString("TextB3WorkspaceDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Anzeige von Balkendiagrammen aufgrund der ausgewählten Grafik in der Messgrafiken Hauptseite ähnelt.
        /// </summary>
        public static string TextBarChartSnapshotDescription {
            get {
                return ResourceManager.GetString("TextBarChartSnapshotDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Balkendiagramm ähnelt.
        /// </summary>
        public static string TextBarChartSnapshotTitle {
            get {
                return ResourceManager.GetString("TextBarChartSnapshotTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Weise Sie dieser Grafik Text und weitere nützliche Informationen ähnelt.
        ///Sie können den Text aus der Grafik kopieren und in Word etc. einfügen.
        ///Denken Sie daran, dass diese Grafik nicht die genauen Werte der Y-Achse anzeigt. Sie sehen nur eine Zusammenfassung.
        ///Sie können die Y-Achse im oberen Bereich der Seite einstellen, und passend zu Ihrem Analyseprozess mit der Einstellung Y-Achse. ähnelt.
        /// </summary>
        public static string TextBarChartToolTipDescription {
            get {
                return ResourceManager.GetString("TextBarChartToolTipDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Die Datierung der Konfiguration zeigt die letzte dem Gerät zugeordnete Version. Dieser Text ist eine Kopie der Aenderungsliste, die Ihnen beim Upgrade Ihres Geräts helfen wird. ähnelt.
        /// </summary>
        public static string TextBasisVersionDescription {
            get {
                return ResourceManager.GetString("TextBasisVersionDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Sie haben erfolgreich den Batch zum Bericht hinzugefügt. ähnelt.
        /// </summary>
        public static string TextBatchAddedToReportDescription {
            get {
                return ResourceManager.GetString("TextBatchAddedToReportDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Neuer Report ähnelt.
        /// </summary>
        public static string TextBatchAddedToReportTitle {
            get {
                return ResourceManager.GetString("TextBatchAddedToReportTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Bild Metadaten ähnelt.
        /// </summary>
        public static string TextBatchBildMetadaten {
            get {
                return ResourceManager.GetString("TextBatchBildMetadaten", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Chargen ähnelt.
        /// </summary>
        public static string TextBatchesLabel {
            get {
                return ResourceManager.GetString("TextBatchesLabel", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Beschreibungen der Bilder im Bericht anzeigen ähnelt.
        /// </summary>
        public static string TextBatchIncludeMetadataImage {
            get {
                return ResourceManager.GetString("TextBatchIncludeMetadataImage", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Beschreibungen der Textbereiche im Bericht anzeigen ähnelt.
        /// </summary>
        public static string TextBatchIncludeMetadataText {
            get {
                return ResourceManager.GetString("TextBatchIncludeMetadataText", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Liniendiagramm ähnelt.
        /// </summary>
        public static string TextBatchMeasurementLiniendiagramm {
            get {
                return ResourceManager.GetString("TextBatchMeasurementLiniendiagramm", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Messergebnisse ähnelt.
        /// </summary>
        public static string TextBatchMeasurementStatistics {
            get {
                return ResourceManager.GetString("TextBatchMeasurementStatistics", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Char-Metadata ähnelt.
        /// </summary>
        public static string TextBatchMetadata {
            get {
                return ResourceManager.GetString("TextBatchMetadata", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Berichte ähnelt.
        /// </summary>
        public static string TextBatchReportDescription {
            get {
                return ResourceManager.GetString("TextBatchReportDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Berichte ähnelt.
        /// </summary>
        public static string TextBatchReportTitle {
            get {
                return ResourceManager.GetString("TextBatchReportTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Bestellnummer anzeigen ähnelt.
        /// </summary>
        public static string TextBestellnummerAnsehen {
            get {
                return ResourceManager.GetString("TextBestellnummerAnsehen", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Importieren vorhandener Bilder ähnelt.
        /// </summary>
        public static string TextBilderAusderHydrometteImportieren {
            get {
                return ResourceManager.GetString("TextBilderAusderHydrometteImportieren", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Keine Bilder importieren ähnelt.
        /// </summary>
        public static string TextBilderAusderHydrometteImportierenDoNotImport {
            get {
                return ResourceManager.GetString("TextBilderAusderHydrometteImportierenDoNotImport", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Bilder aus der Datenbank der Hydrometter in die die Sitzung Bilderliste importieren ähnelt.
        /// </summary>
        public static string TextBilderAusderHydrometteImportierenTooltipText {
            get {
                return ResourceManager.GetString("TextBilderAusderHydrometteImportierenTooltipText", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Bilder zu Eigenschaften der Charge zuordnen ähnelt.
        /// </summary>
        public static string TextBildZurChargeZuordnenHeader {
            get {
                return ResourceManager.GetString("TextBildZurChargeZuordnenHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Messausbreitung für ``Blue-Cp`` ähnelt.
        /// </summary>
        public static string TextBlCompactB2WorkspaceDescription {
            get {
                return ResourceManager.GetString("TextBlCompactB2WorkspaceDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Personalisieren Sie Ihr Messprojekt und die Abfragezeitintervalle mit der Anwendung. &lt;b&gt;Die verfügbaren Funktionen geräteabhängig sind und sind abhängig vom Softwarepaket Ihres Abfragegeräts!&lt;/b&gt; ähnelt.
        /// </summary>
        public static string TextBlueDeviceProjectNameDescription {
            get {
                return ResourceManager.GetString("TextBlueDeviceProjectNameDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Name des Messprojekts zum BLUE-Gerät übertragen ähnelt.
        /// </summary>
        public static string TextBlueDeviceProjectNameTitle {
            get {
                return ResourceManager.GetString("TextBlueDeviceProjectNameTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Messausbreitung für ``Blue-Level`` &lt;b&gt;Die verfügbaren Funktionen geräteabhängig sind und sind abhängig vom Softwarepaket Ihres Abfragegeräts!&lt;/b&gt; ähnelt.
        /// </summary>
        public static string TextBlUNI_11_WorkspaceDescription {
            get {
                return ResourceManager.GetString("TextBlUNI_11_WorkspaceDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Boxplot ähnelt.
        /// </summary>
        public static string TextBoxPlotChart {
            get {
                return ResourceManager.GetString("TextBoxPlotChart", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Boxplot ähnelt.
        /// </summary>
        public static string TextBoxPlotChartTitle {
            get {
                return ResourceManager.GetString("TextBoxPlotChartTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Beschreibende Charts ähnelt.
        /// </summary>
        public static string TextBoxPlotDescriptiveComplete {
            get {
                return ResourceManager.GetString("TextBoxPlotDescriptiveComplete", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Vollständige Messergebnisse in Boxplots und eine uebersicht der Statistiken der Chargen im Report ähnelt.
        /// </summary>
        public static string TextBoxPlotExtraDescription {
            get {
                return ResourceManager.GetString("TextBoxPlotExtraDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Chargen Boxplots ähnelt.
        /// </summary>
        public static string TextBoxPlotMainHeader {
            get {
                return ResourceManager.GetString("TextBoxPlotMainHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Boxplot ähnelt.
        /// </summary>
        public static string TextBoxPlotReportHeader {
            get {
                return ResourceManager.GetString("TextBoxPlotReportHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Anzeige vom Boxplot aufgrund der ausgewählten Grafik in der Messgrafiken Hautpseite ähnelt.
        /// </summary>
        public static string TextBoxplotSnapshotDescription {
            get {
                return ResourceManager.GetString("TextBoxplotSnapshotDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Boxplot ähnelt.
        /// </summary>
        public static string TextBoxplotSnapshotTitle {
            get {
                return ResourceManager.GetString("TextBoxplotSnapshotTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Weise Sie dieser Grafik Text und weitere nützliche Informationen ähnelt.
        ///Sie können den Text aus der Grafik kopieren und in Word einfügen.
        ///Denken Sie daran, dass diese Grafik nicht die genauen Werte der Y-Achse anzeigt. Sie sehen nur eine Zusammenfassung.
        ///Sie können die Y-Achse im oberen Bereich der Seite einstellen, und passend zu Ihrem Analyseprozess mit der Einstellung E-Achse. ähnelt.
        /// </summary>
        public static string TextBoxPlotTooltipHilfeDescription {
            get {
                return ResourceManager.GetString("TextBoxPlotTooltipHilfeDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Kurzanleitung ähnelt.
        /// </summary>
        public static string TextBoxPlotTooltipHilfeHeader {
            get {
                return ResourceManager.GetString("TextBoxPlotTooltipHilfeHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Boxplot aktualisieren und zwischen Summen oder allen Werten umschalten ähnelt.
        /// </summary>
        public static string TextBoxPlotToolTipMenuDescription {
            get {
                return ResourceManager.GetString("TextBoxPlotToolTipMenuDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Boxplot aktualisieren und zwischen Summen oder allen Werten umschalten ähnelt.
        /// </summary>
        public static string TextBoxPlotToolTipMenuHeader {
            get {
                return ResourceManager.GetString("TextBoxPlotToolTipMenuHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Die Verbreiterungsfunktion eines Hauptdiagramms / Messchriftes in Form eines Streifens, zum die Peakwerte zu verstärken und numerische Werte eindeutig darzustellen. Die aktuelle Farbe ist gleichrichtig zur Grafik. ähnelt.
        /// </summary>
        public static string TextBreiteVolumentStromHelpMenu {
            get {
                return ResourceManager.GetString("TextBreiteVolumentStromHelpMenu", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Linienbreite ähnelt.
        /// </summary>
        public static string TextBreiteVolumentStromLabel {
            get {
                return ResourceManager.GetString("TextBreiteVolumentStromLabel", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die &lt;i&gt;&lt;b&gt;Import einer Definitionsdatei&lt;/b&gt;&lt;/i&gt; für den Spektrometer Kanal 17.
        ///Liste der erforderlichen Dateien:
        ///1) *.ch17
        ///2) *.cycle
        ///3) *.firmw
        ///Stellen Sie sicher, dass nur die zugelassenen und überprüften Zyklen importiert werden! ähnelt.
        /// </summary>
        public static string TextButtonImportDescription {
            get {
                return ResourceManager.GetString("TextButtonImportDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Definitionsdatei lösch ähnelt.
        /// </summary>
        public static string TextButtonRemoveDescription {
            get {
                return ResourceManager.GetString("TextButtonRemoveDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Lösche ähnelt.
        /// </summary>
        public static string TextButtonRemoveHeader {
            get {
                return ResourceManager.GetString("TextButtonRemoveHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Label ähnelt.
        /// </summary>
        public static string TextCaptionManualPressureCompensationsWert {
            get {
                return ResourceManager.GetString("TextCaptionManualPressureCompensationsWert", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Temperaturkomp. ähnelt.
        /// </summary>
        public static string TextCaptionTempComp {
            get {
                return ResourceManager.GetString("TextCaptionTempComp", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Vertikale Achsenbeschriftung nicht anzeigen ähnelt.
        /// </summary>
        public static string TextCbDontDisplayVerticalAxisLegend {
            get {
                return ResourceManager.GetString("TextCbDontDisplayVerticalAxisLegend", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Vertikaler Achsentitel ähnelt.
        /// </summary>
        public static string TextCbShowVerticalAxisLegend {
            get {
                return ResourceManager.GetString("TextCbShowVerticalAxisLegend", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Cell Number ähnelt.
        /// </summary>
        public static string TextCellNumber {
            get {
                return ResourceManager.GetString("TextCellNumber", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Das Drittanbieter-Gerät: Unterstützung des Messgerätes CH 17 einschliesslich der Startkonfiguration ähnelt.
        /// </summary>
        public static string TextCH17Description {
            get {
                return ResourceManager.GetString("TextCH17Description", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Ch17DeviceName ähnelt.
        /// </summary>
        public static string TextCh17DeviceName {
            get {
                return ResourceManager.GetString("TextCh17DeviceName", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die CH 17 Treiber ähnelt.
        /// </summary>
        public static string TextCH17DriversHeader {
            get {
                return ResourceManager.GetString("TextCH17DriversHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Funktionen CH17 ähnelt.
        /// </summary>
        public static string TextCh17FeaturesHeader {
            get {
                return ResourceManager.GetString("TextCh17FeaturesHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Das aktuelle im Anwendungs-Verzeichnis installierte CH17 bietet die Unterstützung und Kernfunktionen des CH17 Geräts. Einige Erweiterungs-Funktionen wie zum Beispiel die Archivierung der Messreihen oder die Bearbeitung und Upgrades des Peripheriewissens sind möglicherweise nicht auf Seite des Kunden, sondern erst auf Seite des Experten implementiert oder allenfalls noch gar nicht implementiert. Dies gilt für die CH17, wie auch für die meisten anderen Geräte. ähnelt.
        /// </summary>
        public static string TextCh17FeaturesInstalledDescription {
            get {
                return ResourceManager.GetString("TextCh17FeaturesInstalledDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die CH17 funktioniert! ähnelt.
        /// </summary>
        public static string TextCh17FeaturesInstalledTitle {
            get {
                return ResourceManager.GetString("TextCh17FeaturesInstalledTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Leider kann keine eindeutige Firmware für Ihren Sensor vorgeschlagen werden. Dies die Firmware die auf dem Gerät installiert ist Version &apos;{0}&apos;. ähnelt.
        /// </summary>
        public static string TextCh17FirmwareNoDeviceSelectedContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareNoDeviceSelectedContent", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Kein Geräte-Update zu diesem Zeitpunkt. ähnelt.
        /// </summary>
        public static string TextCh17FirmwareNoDeviceSelectedHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareNoDeviceSelectedHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Dies ist die neueste Firmware. Sie sind auf dem neuesten Stand! ähnelt.
        /// </summary>
        public static string TextCh17FirmwareNoUpdateAvailableContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareNoUpdateAvailableContent", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Gerät ist auf dem neuesten ähnelt.
        /// </summary>
        public static string TextCh17FirmwareNoUpdateAvailableHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareNoUpdateAvailableHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Version {0} ist auf dem Gerät installiert. ähnelt.
        /// </summary>
        public static string TextCh17FirmwareUpdateAvailableContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpdateAvailableContent", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Neue Firmware-Version verfügbar! ähnelt.
        /// </summary>
        public static string TextCh17FirmwareUpdateAvailableHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpdateAvailableHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Das Firmware-Update war erfolgreich! ähnelt.
        /// </summary>
        public static string TextCh17FirmwareUpdateSuccessfullContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpdateSuccessfullContent", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Update erfolgreich ähnelt.
        /// </summary>
        public static string TextCh17FirmwareUpdateSuccessfullHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpdateSuccessfullHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Möchten Sie die Firmware auf dem Gerät mit der neuesten Version {0} aktualisieren? ähnelt.
        /// </summary>
        public static string TextCh17FirmwareUpgradeContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpgradeContent", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Neue Firmware-Version verfügbar! ähnelt.
        /// </summary>
        public static string TextCh17FirmwareUpgradeHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpgradeHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Das Firmware-Update war erfolgreich! ähnelt.
        /// </summary>
        public static string TextCh17FirmwareUpgradeSuccessfullContent {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpgradeSuccessfullContent", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Upgrade erfolgreich ähnelt.
        /// </summary>
        public static string TextCh17FirmwareUpgradeSuccessfullHeader {
            get {
                return ResourceManager.GetString("TextCh17FirmwareUpgradeSuccessfullHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Password zurücksetzen ähnelt.
        /// </summary>
        public static string TextCh17PasswordReset {
            get {
                return ResourceManager.GetString("TextCh17PasswordReset", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die CH17 Version Änderungen ähnelt.
        /// </summary>
        public static string TextCH17ReleaseChangeHeader {
            get {
                return ResourceManager.GetString("TextCH17ReleaseChangeHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die CH17 Monitor erweitert ähnelt.
        /// </summary>
        public static string TextCh17SoftwareLizenzAdvanced {
            get {
                return ResourceManager.GetString("TextCh17SoftwareLizenzAdvanced", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die CH17 Monitor Basis ähnelt.
        /// </summary>
        public static string TextCh17SoftwareLizenzBasis {
            get {
                return ResourceManager.GetString("TextCh17SoftwareLizenzBasis", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Charge Bildressourcen ändern ähnelt.
        /// </summary>
        public static string TextChageImageResource {
            get {
                return ResourceManager.GetString("TextChageImageResource", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Aktuelle Sprache der Anwendung ändern ähnelt.
        /// </summary>
        public static string TextChangeAppCurrentLanguage {
            get {
                return ResourceManager.GetString("TextChangeAppCurrentLanguage", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Geräteabhängig: Dies setzt die CH17 in den Zustand, (wie bei der Marktsetzung) sodass der Nutzer bestehende Geräte konfigurieren und Messreihen durchführen kann. Die CH17 muss anschliessend wieder an den ursprünglichen Kunden geschickt verschickt werden! Dieser Befehl ist für das Geräte Testing bestimmt und darf nicht genutzt werden um den ursprünglichen Zustand der CH17 wieder herzustellen. Dies bedeutet, dass alle Geräte erst in das Haus zurückgeholt (Dismount) und anschliessend neu hinzugefügt werden müssen. ähnelt.
        /// </summary>
        public static string TextChangeDeleteCh17DeviceFromListDescription {
            get {
                return ResourceManager.GetString("TextChangeDeleteCh17DeviceFromListDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die CH17 von der Geräteliste löschen ähnelt.
        /// </summary>
        public static string TextChangeDeleteCh17DeviceFromListTitle {
            get {
                return ResourceManager.GetString("TextChangeDeleteCh17DeviceFromListTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Bildbeschriftungen Spaltenbeschriftungen ändern ähnelt.
        /// </summary>
        public static string TextChangeImageColumnLabels {
            get {
                return ResourceManager.GetString("TextChangeImageColumnLabels", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Spalten Zeilenbeschriftung ändern ähnelt.
        /// </summary>
        public static string TextChangeImageColumnRowsLabels {
            get {
                return ResourceManager.GetString("TextChangeImageColumnRowsLabels", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Label ändern ähnelt.
        /// </summary>
        public static string TextChangeImageColumnRowsLabelsTitle {
            get {
                return ResourceManager.GetString("TextChangeImageColumnRowsLabelsTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Bildbeschriftungen für die Zeilen ändern ähnelt.
        /// </summary>
        public static string TextChangeImageRowsLabels {
            get {
                return ResourceManager.GetString("TextChangeImageRowsLabels", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Verlauf der CH17 Geräte Firmware Aenderungen ähnelt.
        /// </summary>
        public static string TextChangeLogHeader {
            get {
                return ResourceManager.GetString("TextChangeLogHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Konfigurationsdaten ähnelt.
        /// </summary>
        public static string TextChargeAlreadyAddedInContainerDescription {
            get {
                return ResourceManager.GetString("TextChargeAlreadyAddedInContainerDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Config-Data ähnelt.
        /// </summary>
        public static string TextChargeAlreadyAddedInContainerTitle {
            get {
                return ResourceManager.GetString("TextChargeAlreadyAddedInContainerTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Balkendiagramm ähnelt.
        /// </summary>
        public static string TextChargeBarChart {
            get {
                return ResourceManager.GetString("TextChargeBarChart", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Weise Sie dieser Grafik Text und weitere nützliche Informationen ähnelt.
        ///Sie können den Text aus der Grafik kopieren und in Word etc. einfügen.
        ///Denken Sie daran, dass diese Grafik nicht die genauen Werte der Y-Achse anzeigt. Sie sehen nur die Zusammenfassungen der Charge.
        ///Sie können die Y-Achse im oberen Bereich der Seite einstellen, und passend zu Ihrem Analyseprozess mit der Einstellung Y-Achse. ähnelt.
        /// </summary>
        public static string TextChargeBarChartToolTipDescription {
            get {
                return ResourceManager.GetString("TextChargeBarChartToolTipDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Balkendiagramm ähnelt.
        /// </summary>
        public static string TextChargeBarChartToolTipTitle {
            get {
                return ResourceManager.GetString("TextChargeBarChartToolTipTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Datenserienbeschreibung der Messreihe ähnelt.
        /// </summary>
        public static string TextChargeBeschreibung {
            get {
                return ResourceManager.GetString("TextChargeBeschreibung", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die CONFIG ähnelt.
        /// </summary>
        public static string TextChargeConfigHeader {
            get {
                return ResourceManager.GetString("TextChargeConfigHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Diese Liste der eingestellten Parameter kann durch den Text für den Geräteverkauf genutzt werden. Haben Sie ein Gerät gekauft, so finden Sie in der Datenliste vielleicht auch mal den von Ihnen eingestellten Text. Nähres finden Sie im Bericht ? ähnelt.
        /// </summary>
        public static string TextChargeConfigTooltipDescription {
            get {
                return ResourceManager.GetString("TextChargeConfigTooltipDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Gerätedaten ähnelt.
        /// </summary>
        public static string TextChargeConfigTooltipTitle {
            get {
                return ResourceManager.GetString("TextChargeConfigTooltipTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die (Configurationsdaten ähnelt.
        /// </summary>
        public static string TextChargeConfiguration {
            get {
                return ResourceManager.GetString("TextChargeConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Chargenbilder ähnelt.
        /// </summary>
        public static string TextChargeConfigurationImages {
            get {
                return ResourceManager.GetString("TextChargeConfigurationImages", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Maximale Anzahl der erlaubten Chargen erreicht!
        ///
        ///Bevor Sie eine neue Charge hinzufügen, löschen Sie eine vorhandene oder erhöhen Sie den Wert bei den Grundeinstellungen. ähnelt.
        /// </summary>
        public static string TextChargeCountReachedDescription {
            get {
                return ResourceManager.GetString("TextChargeCountReachedDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Chargenanzahl überschritten ähnelt.
        /// </summary>
        public static string TextChargeCountReachedHeader {
            get {
                return ResourceManager.GetString("TextChargeCountReachedHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die erstellt am ähnelt.
        /// </summary>
        public static string TextChargeCreatedAt {
            get {
                return ResourceManager.GetString("TextChargeCreatedAt", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die erstellt am ähnelt.
        /// </summary>
        public static string TextChargeCreatedOn {
            get {
                return ResourceManager.GetString("TextChargeCreatedOn", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Messdatenstatistik ähnelt.
        /// </summary>
        public static string TextChargeDataStatistics {
            get {
                return ResourceManager.GetString("TextChargeDataStatistics", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Datentabelle ähnelt.
        /// </summary>
        public static string TextChargeDataTable {
            get {
                return ResourceManager.GetString("TextChargeDataTable", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Die Charge wurde gelöscht! ähnelt.
        /// </summary>
        public static string TextChargeDeletedMessage {
            get {
                return ResourceManager.GetString("TextChargeDeletedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die gelöscht ähnelt.
        /// </summary>
        public static string TextChargeDeletedTitle {
            get {
                return ResourceManager.GetString("TextChargeDeletedTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Projekt/Chargen ähnelt.
        /// </summary>
        public static string TextChargeHeader {
            get {
                return ResourceManager.GetString("TextChargeHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Bilderliste der Charge ähnelt.
        /// </summary>
        public static string TextChargeImageHeader {
            get {
                return ResourceManager.GetString("TextChargeImageHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Unterstützte Bilder (.jpg, .jpeg, png) sind in die Bildersitzungsliste importiert worden. ähnelt.
        /// </summary>
        public static string TextChargeImageMessageBox {
            get {
                return ResourceManager.GetString("TextChargeImageMessageBox", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Liniendiagramm ähnelt.
        /// </summary>
        public static string TextChargeLineChart {
            get {
                return ResourceManager.GetString("TextChargeLineChart", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Beschreibung der Messreihe ähnelt.
        /// </summary>
        public static string TextChargeLocationDescription {
            get {
                return ResourceManager.GetString("TextChargeLocationDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Messergebnis ähnelt.
        /// </summary>
        public static string TextChargeMeasurementExtractionLabel {
            get {
                return ResourceManager.GetString("TextChargeMeasurementExtractionLabel", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Chargen Meta Daten ähnelt.
        /// </summary>
        public static string TextChargeMetadata {
            get {
                return ResourceManager.GetString("TextChargeMetadata", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Header ähnelt.
        /// </summary>
        public static string TextChargeMetadataTitle {
            get {
                return ResourceManager.GetString("TextChargeMetadataTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Metadaten bearbeiten ähnelt.
        /// </summary>
        public static string TextChargeMetadatenBearbeiten {
            get {
                return ResourceManager.GetString("TextChargeMetadatenBearbeiten", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die CHARGENBILDER BEARBEITEN ähnelt.
        /// </summary>
        public static string TextChargeMetadatenBearbeitenDescription {
            get {
                return ResourceManager.GetString("TextChargeMetadatenBearbeitenDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Seitentitel/ Chargenbilder bearbeiten ähnelt.
        /// </summary>
        public static string TextChargeMetadatenBearbeitenTitle {
            get {
                return ResourceManager.GetString("TextChargeMetadatenBearbeitenTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Rastermessung ähnelt.
        /// </summary>
        public static string TextChargeRasterMessung {
            get {
                return ResourceManager.GetString("TextChargeRasterMessung", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Chargendaten ähnelt.
        /// </summary>
        public static string TextChargesMetaData {
            get {
                return ResourceManager.GetString("TextChargesMetaData", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Bitte verwenden Sie die Funktion &quot;Vorgabe - Messung&quot;, um eine entsprechende Vorlage zu erstellen. ähnelt.
        /// </summary>
        public static string TextChargesPreconfigured {
            get {
                return ResourceManager.GetString("TextChargesPreconfigured", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Charge ähnelt.
        /// </summary>
        public static string TextChargeTabItemHeader {
            get {
                return ResourceManager.GetString("TextChargeTabItemHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Textbereich der Charge ähnelt.
        /// </summary>
        public static string TextChargeTextNoteResource {
            get {
                return ResourceManager.GetString("TextChargeTextNoteResource", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Filterklasse ähnelt.
        /// </summary>
        public static string TextChartGridLinesMode01 {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode01", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Default ähnelt.
        /// </summary>
        public static string TextChartGridLinesMode01SubContent {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode01SubContent", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Gitterlinie ähnelt.
        /// </summary>
        public static string TextChartGridLinesMode02 {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode02", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Nur Zeitanzeige ähnelt.
        /// </summary>
        public static string TextChartGridLinesMode02SubContent {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode02SubContent", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Im Buch [51-Buch Messen von TSI] steht. ähnelt.
        /// </summary>
        public static string TextChartGridLinesMode03 {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode03", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Do it and do it right! ähnelt.
        /// </summary>
        public static string TextChartGridLinesMode03SubContent {
            get {
                return ResourceManager.GetString("TextChartGridLinesMode03SubContent", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Oben links ähnelt.
        /// </summary>
        public static string TextCheckBoxEnableLegendOrientationTopLeft {
            get {
                return ResourceManager.GetString("TextCheckBoxEnableLegendOrientationTopLeft", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Oben rechts ähnelt.
        /// </summary>
        public static string TextCheckBoxEnableLegendOrientationTopRight {
            get {
                return ResourceManager.GetString("TextCheckBoxEnableLegendOrientationTopRight", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Horizontale Position der Legende im Diagramm ähnelt.
        /// </summary>
        public static string TextCheckBoxEnableLegendPositionHorizontally {
            get {
                return ResourceManager.GetString("TextCheckBoxEnableLegendPositionHorizontally", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Vertikale Position der Legende im Diagramm ähnelt.
        /// </summary>
        public static string TextCheckBoxEnableLegendPositionVertically {
            get {
                return ResourceManager.GetString("TextCheckBoxEnableLegendPositionVertically", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Linke Gitter zeichnen ähnelt.
        /// </summary>
        public static string TextCheckBoxLbelShowLeftGridLines {
            get {
                return ResourceManager.GetString("TextCheckBoxLbelShowLeftGridLines", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Neu erstes Projekt aus dieser Vorlage ähnelt.
        /// </summary>
        public static string TextCheckBoxProjectTemplateDescription {
            get {
                return ResourceManager.GetString("TextCheckBoxProjectTemplateDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Projektvorlage ähnelt.
        /// </summary>
        public static string TextCheckBoxProjectTemplateHeader {
            get {
                return ResourceManager.GetString("TextCheckBoxProjectTemplateHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Check Device Properties ähnelt.
        /// </summary>
        public static string TextCheckDeviceProperties {
            get {
                return ResourceManager.GetString("TextCheckDeviceProperties", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Firmware Update suchen ähnelt.
        /// </summary>
        public static string TextCheckForFirmwareUpdate {
            get {
                return ResourceManager.GetString("TextCheckForFirmwareUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Abschliessen des Firmware Updates ähnelt.
        /// </summary>
        public static string TextClosingTabItemFirmwareUpdate {
            get {
                return ResourceManager.GetString("TextClosingTabItemFirmwareUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Sie können den Vorgang nicht unterbrechen, es ist jedoch möglich, dass das Fenster in einigen Augenblick wieder erreichbar ist. ähnelt.
        /// </summary>
        public static string TextClosingTabItemFirmwareUpdateDescription {
            get {
                return ResourceManager.GetString("TextClosingTabItemFirmwareUpdateDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Brarerix Dialog Log Dateien ähnelt.
        /// </summary>
        public static string TextCollectedDraveLioErrorLogFiles {
            get {
                return ResourceManager.GetString("TextCollectedDraveLioErrorLogFiles", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Brarerix Device Log Dateien ähnelt.
        /// </summary>
        public static string TextCollectedPELNONODeviceErrorLogFiles {
            get {
                return ResourceManager.GetString("TextCollectedPELNONODeviceErrorLogFiles", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Column Label ähnelt.
        /// </summary>
        public static string TextColumnLabel {
            get {
                return ResourceManager.GetString("TextColumnLabel", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Sensortyp ? ähnelt.
        /// </summary>
        public static string TextColumnSensorTyp {
            get {
                return ResourceManager.GetString("TextColumnSensorTyp", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Projektordner verschieben / Wechsel des Speichernortes / Archiv ähnelt.
        /// </summary>
        public static string TextComboBoxMoveProjectFolderHeader {
            get {
                return ResourceManager.GetString("TextComboBoxMoveProjectFolderHeader", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge mit der Firmenanschrift.
        /// </summary>
        public static string TextCompanyAddress {
            get {
                return ResourceManager.GetString("TextCompanyAddress", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Brarerix GmbH ähnelt.
        /// </summary>
        public static string TextCompanyName {
            get {
                return ResourceManager.GetString("TextCompanyName", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die &quot;Relativ&quot; zu Y anpassen falls der akutelle Y Wert die 100% übertrifft. ähnelt.
        /// </summary>
        public static string TextCompensationValueMessage {
            get {
                return ResourceManager.GetString("TextCompensationValueMessage", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Bitte stellen Sie Ihren Hydromette auf ATM3 Sensoring ein und wechseln Sie dann wieder zurück. Die Dateneinstellungen müssen ebenfalls richtig sein ëhnelt.
        /// </summary>
        public static string TextConfOnlyMeasurementTypeDescription {
            get {
                return ResourceManager.GetString("TextConfOnlyMeasurementTypeDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Konfigurationseinstellungen des Gerätes werden NICHT verbessert! Die richtige Bestellnummer erhalten Sie auf Wunsch bei der Brarerix GmbH. ähnelt.
        /// </summary>
        public static string TextConnectedDeviceNotIdentifiedMessage {
            get {
                return ResourceManager.GetString("TextConnectedDeviceNotIdentifiedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Geräte-ID nicht bestätigt ähnelt.
        /// </summary>
        public static string TextConnectedDeviceNotIdentifiedTitle {
            get {
                return ResourceManager.GetString("TextConnectedDeviceNotIdentifiedTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Screen-Shot im Archiv (MyDocuments/....) abgelegt ähnelt.
        /// </summary>
        public static string TextCopyScreenShotToClipBoardTitle {
            get {
                return ResourceManager.GetString("TextCopyScreenShotToClipBoardTitle", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Messwertpaarung ähnelt.
        /// </summary>
        public static string TextCoreRessourceMessdaten {
            get {
                return ResourceManager.GetString("TextCoreRessourceMessdaten", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Neues Dokument erstellen ähnelt.
        /// </summary>
        public static string TextCreateNewReport {
            get {
                return ResourceManager.GetString("TextCreateNewReport", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Die Messdaten in Messung sind kommaseparierte - csv - ähnelt.
        /// </summary>
        public static string TextCsvMeasurementTypeDescription {
            get {
                return ResourceManager.GetString("TextCsvMeasurementTypeDescription", resourceCulture);
            }
        }

        /// <summary>
        ///Sucht eine lokalisierte Zeichenfolge, die Mediaeinträge der Charge ähnelt.
        /// </summary>
        public static string TextCurrentChargeMediaCount {
            get {
                return ResourceManager.GetString("TextCurrentChargeMediaCount", resourceCulture);
            }
        }
    }
}
