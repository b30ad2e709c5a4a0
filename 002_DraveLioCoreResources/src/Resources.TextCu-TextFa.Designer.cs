namespace DraveLio.Core.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Messungen am aktuellen Ladungsträger.
        /// </summary>
        public static string TextCurrentChargeMediaCountPlural {
            get {
                return ResourceManager.GetString("TextCurrentChargeMediaCountPlural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einstellungen des verbundenen Gerätes.
        /// </summary>
        public static string TextCurrentConnectedDeviceSettings {
            get {
                return ResourceManager.GetString("TextCurrentConnectedDeviceSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einstellungen des verbundenen Gerätes.
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to Die aktuelle Sprache wurde geladen..
        /// </summary>
        public static string TextCurrentLanguageMessage {
            get {
                return ResourceManager.GetString("TextCurrentLanguageMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktuell verwendetes Gerät.
        /// </summary>
        public static string TextCurrentlyUsedDevice {
            get {
                return ResourceManager.GetString("TextCurrentlyUsedDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktuell verwendetes Gerät.
        /// </summary>
        public static string TextCurrentlyUsedDeviceDetails {
            get {
                return ResourceManager.GetString("TextCurrentlyUsedDeviceDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktuelle Seite.
        /// </summary>
        public static string TextCurrentPage {
            get {
                return ResourceManager.GetString("TextCurrentPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktuelles Projekt.
        /// </summary>
        public static string TextCurrentProject {
            get {
                return ResourceManager.GetString("TextCurrentProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die aktuelle Datenablage wird gerade aktualisiert, bitte warten...
        /// </summary>
        public static string TextCurrentSolutionClearMessage {
            get {
                return ResourceManager.GetString("TextCurrentSolutionClearMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die aktuelle Aufgabe wird beendet.
        /// </summary>
        public static string TextCurrentTaskHasFinished {
            get {
                return ResourceManager.GetString("TextCurrentTaskHasFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die aktuelle Aufgabe wird abgebrochen..
        /// </summary>
        public static string TextCurrentTaskWillBeAborted {
            get {
                return ResourceManager.GetString("TextCurrentTaskWillBeAborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktueller Arbeitsbereich.
        /// </summary>
        public static string TextCurrentWorkspace {
            get {
                return ResourceManager.GetString("TextCurrentWorkspace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Benutzerdefinierter Gerätename.
        /// </summary>
        public static string TextCustomDeviceName {
            get {
                return ResourceManager.GetString("TextCustomDeviceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kundenanschrift.
        /// </summary>
        public static string TextCustomerAddress {
            get {
                return ResourceManager.GetString("TextCustomerAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kundenname.
        /// </summary>
        public static string TextCustomerName {
            get {
                return ResourceManager.GetString("TextCustomerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Export ist in allen Formaten verfügbar, kein Export gewählt.
        /// </summary>
        public static string TextCustomExportMessage {
            get {
                return ResourceManager.GetString("TextCustomExportMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es wird empfohlen, einen aussagekräftigen benutzerdefinierten Namen für das Messgerät zusätzlich anzugeben..
        /// </summary>
        public static string TextCustomNameWatermark {
            get {
                return ResourceManager.GetString("TextCustomNameWatermark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Darstellung Messwerte Raster Messung.
        /// </summary>
        public static string TextDarstellungMesswerteRasterMessung {
            get {
                return ResourceManager.GetString("TextDarstellungMesswerteRasterMessung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daten wurden exportiert. Ablageort: {0}.
        /// </summary>
        public static string TextDataExported {
            get {
                return ResourceManager.GetString("TextDataExported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Messseite.
        /// </summary>
        public static string TextDataGridColumnChannelSide {
            get {
                return ResourceManager.GetString("TextDataGridColumnChannelSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code.
        /// </summary>
        public static string TextDataGridColumnHeaderCode {
            get {
                return ResourceManager.GetString("TextDataGridColumnHeaderCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datum Zeit.
        /// </summary>
        public static string TextDataGridColumnHeaderDateTime {
            get {
                return ResourceManager.GetString("TextDataGridColumnHeaderDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symbol.
        /// </summary>
        public static string TextDataGridColumnHeaderIcon {
            get {
                return ResourceManager.GetString("TextDataGridColumnHeaderIcon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehlermeldung.
        /// </summary>
        public static string TextDataGridColumnHeaderLogMessage {
            get {
                return ResourceManager.GetString("TextDataGridColumnHeaderLogMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schwerwiegend.
        /// </summary>
        public static string TextDataGridColumnHeaderSeverity {
            get {
                return ResourceManager.GetString("TextDataGridColumnHeaderSeverity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MaterialId Sensor.
        /// </summary>
        public static string TextDataGridColumnMaterialIdName {
            get {
                return ResourceManager.GetString("TextDataGridColumnMaterialIdName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neue MaterialId.
        /// </summary>
        public static string TextDataGridColumnMaterialIdNew {
            get {
                return ResourceManager.GetString("TextDataGridColumnMaterialIdNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einheit.
        /// </summary>
        public static string TextDataGridColumnMaterialIdUnit {
            get {
                return ResourceManager.GetString("TextDataGridColumnMaterialIdUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensorname.
        /// </summary>
        public static string TextDataGridColumnMaterialSenor {
            get {
                return ResourceManager.GetString("TextDataGridColumnMaterialSenor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pfad zum Sensorbild.
        /// </summary>
        public static string TextDataGridColumnMaterialSenorImagePath {
            get {
                return ResourceManager.GetString("TextDataGridColumnMaterialSenorImagePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auswahl.
        /// </summary>
        public static string TextDataGridColumnSelection {
            get {
                return ResourceManager.GetString("TextDataGridColumnSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Histogramm.
        /// </summary>
        public static string TextDataHistogram {
            get {
                return ResourceManager.GetString("TextDataHistogram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistische Daten.
        /// </summary>
        public static string TextDataStatistics {
            get {
                return ResourceManager.GetString("TextDataStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hier können Sie die Messwerte in der Tabelle anzeigen lassen..
        /// </summary>
        public static string TextDataTableDescription {
            get {
                return ResourceManager.GetString("TextDataTableDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tabellen-Anzeige.
        /// </summary>
        public static string TextDataTableDisplay {
            get {
                return ResourceManager.GetString("TextDataTableDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hier können Sie die Messwertedaten in das Dateiformat (*.csv) exportieren..
        /// </summary>
        public static string TextDataTableExportDescription {
            get {
                return ResourceManager.GetString("TextDataTableExportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Messwertetabelle Exportieren.
        /// </summary>
        public static string TextDataTableExportTitle {
            get {
                return ResourceManager.GetString("TextDataTableExportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An Excel exportieren.
        /// </summary>
        public static string TextDatatableExportToExcel {
            get {
                return ResourceManager.GetString("TextDatatableExportToExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einstellungen.
        /// </summary>
        public static string TextDataTableSettings {
            get {
                return ResourceManager.GetString("TextDataTableSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hinweis: Die Tabellenanzeige erfolgt in einem separaten Fenster. Dieses Fenster steht Ihnen für andere Aktionen zur Verfügung..
        /// </summary>
        public static string TextDataTableToolTipDescription {
            get {
                return ResourceManager.GetString("TextDataTableToolTipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hier können Sie die Messwertedaten in das Dateiformat (*.csv) exportieren..
        /// </summary>
        public static string TextDataTimeSyncrhonizationDescription {
            get {
                return ResourceManager.GetString("TextDataTimeSyncrhonizationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zeit/-stempelsynchronisation.
        /// </summary>
        public static string TextDataTimeSyncrhonizationTitle {
            get {
                return ResourceManager.GetString("TextDataTimeSyncrhonizationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datum, Zeit.
        /// </summary>
        public static string TextDateAndTime {
            get {
                return ResourceManager.GetString("TextDateAndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datum, Zeit im Archiv.
        /// </summary>
        public static string TextDateAndTimeArchiving {
            get {
                return ResourceManager.GetString("TextDateAndTimeArchiving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datum Letzte Servicekontrolle.
        /// </summary>
        public static string TextDateLastServiceCheck {
            get {
                return ResourceManager.GetString("TextDateLastServiceCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datum, Uhrzeit Erstellung der Messung.
        /// </summary>
        public static string TextDateTimeCreation {
            get {
                return ResourceManager.GetString("TextDateTimeCreation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Letzte Verbindung des Gerätes zu BRARERIX-Dialog.
        /// </summary>
        public static string TextDateTimeLastConnectionDevice {
            get {
                return ResourceManager.GetString("TextDateTimeLastConnectionDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Letzte Firmweareprüfung.
        /// </summary>
        public static string TextDateTimeLastFirmwareCheck {
            get {
                return ResourceManager.GetString("TextDateTimeLastFirmwareCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Editor dient dazu, die Anzahl der anzuzeigenden Nachkommastellen in Messwerte (Aktuell, Statistik) festzulegen..
        /// </summary>
        public static string TextDecimalPlacesHeaderDescription {
            get {
                return ResourceManager.GetString("TextDecimalPlacesHeaderDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Löscht die Anmerkungen der Ladungsträger..
        /// </summary>
        public static string TextDeleingTheCurrentChargeDescription {
            get {
                return ResourceManager.GetString("TextDeleingTheCurrentChargeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anmerkung löschen.
        /// </summary>
        public static string TextDeleingTheCurrentChargeTitle {
            get {
                return ResourceManager.GetString("TextDeleingTheCurrentChargeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Aktion löscht die Anmerkungen des Berichts. Die Anmerkungen zu den Ladungsträgern bleiben erhalten..
        /// </summary>
        public static string TextDeleingTheCurrentReportDescription {
            get {
                return ResourceManager.GetString("TextDeleingTheCurrentReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anmerkungen löschen.
        /// </summary>
        public static string TextDeleingTheCurrentReportTitle {
            get {
                return ResourceManager.GetString("TextDeleingTheCurrentReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entfernen Sie alle importierten Bilder, die dem Bericht hinzugefügt wurden..
        /// </summary>
        public static string TextDeleteAllImportedImageDescription {
            get {
                return ResourceManager.GetString("TextDeleteAllImportedImageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Möchten Sie alle importierten Bilder aus dem Bericht  {0} entfernen?.
        /// </summary>
        public static string TextDeleteAllImportedImageDescriptionQuestion {
            get {
                return ResourceManager.GetString("TextDeleteAllImportedImageDescriptionQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle importierten Bilder löschen.
        /// </summary>
        public static string TextDeleteAllImportedImageHeader {
            get {
                return ResourceManager.GetString("TextDeleteAllImportedImageHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Löschen des Ladungsträgers.
        /// </summary>
        public static string TextDeleteCharge {
            get {
                return ResourceManager.GetString("TextDeleteCharge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Aktion löscht den aktuell aktiven Ladungsträger..
        /// </summary>
        public static string TextDeleteChargeDescription {
            get {
                return ResourceManager.GetString("TextDeleteChargeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ladungsträger löschen.
        /// </summary>
        public static string TextDeleteChargeTitle {
            get {
                return ResourceManager.GetString("TextDeleteChargeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktuelles Bild löschen.
        /// </summary>
        public static string TextDeleteCurrentImage {
            get {
                return ResourceManager.GetString("TextDeleteCurrentImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Löscht das aktuelle Element..
        /// </summary>
        public static string TextDeleteCurrentItemDescription {
            get {
                return ResourceManager.GetString("TextDeleteCurrentItemDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktuelles Element löschen.
        /// </summary>
        public static string TextDeleteCurrentItemTitle {
            get {
                return ResourceManager.GetString("TextDeleteCurrentItemTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Aktion löscht die verbundenen Geräte. Um ein Gerät zu löschen, halten Sie einfach das Gerät an Ihren Computer und wählen Sie es  und drücken auf&quot;Lade Gerät(e)&quot;  und prüfe der Verbindung. Sie können auch alle Geräte gleichzeitig markieren und löschen..
        /// </summary>
        public static string textDeleteDeviceDescription {
            get {
                return ResourceManager.GetString("textDeleteDeviceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle Geräte löschen.
        /// </summary>
        public static string textDeleteDeviceTitle {
            get {
                return ResourceManager.GetString("textDeleteDeviceTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle Dateien vom Verzeichnis$Hydromette ch17 löschen.
        /// </summary>
        public static string TextDeleteFilesFromHydrometteCH17 {
            get {
                return ResourceManager.GetString("TextDeleteFilesFromHydrometteCH17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projekteinstellungen löschen.
        /// </summary>
        public static string TextDeleteProjectTemplateDialog {
            get {
                return ResourceManager.GetString("TextDeleteProjectTemplateDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Löschen Sie alle importierten Projekteinstellungen.
        /// </summary>
        public static string TextDeleteProjectText {
            get {
                return ResourceManager.GetString("TextDeleteProjectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Option löscht alle Ladungsträger, Bilder und  Datenablage. Die Datenablage wird neu initiert..
        /// </summary>
        public static string TextDeleteSolutionDescrription {
            get {
                return ResourceManager.GetString("TextDeleteSolutionDescrription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenablage löschen.
        /// </summary>
        public static string TextDeleteSolutionTitle {
            get {
                return ResourceManager.GetString("TextDeleteSolutionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DeploymentException beim Herunterladen der aktualisierten Version bei Clickonce-Bereitstellung..
        /// </summary>
        public static string TextDeploymentDownloadExceptionClickOnce {
            get {
                return ResourceManager.GetString("TextDeploymentDownloadExceptionClickOnce", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beim Herunterladen der aktualisierten Version bei der ClickOnce-Bereitstellung beim letzten Mal ist InvalidDeploymentException aufgetreten..
        /// </summary>
        public static string TextDeploymentDownloadExceptionLastedClickOnce {
            get {
                return ResourceManager.GetString("TextDeploymentDownloadExceptionLastedClickOnce", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Überprüfen Sie, ob eine aktualisierte Version bei der ClickOnce-Bereitstellung verfügbar ist..
        /// </summary>
        public static string TextDeploymentUpToDateClickOnce {
            get {
                return ResourceManager.GetString("TextDeploymentUpToDateClickOnce", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Aktion lädt das benutzerdefinierte Sprachpaket. Bei Fragen zur Übersetzung senden Sie bitte eine E-Mail an .
        /// </summary>
        public static string TextDescriptionAppCurrentLanguage {
            get {
                return ResourceManager.GetString("TextDescriptionAppCurrentLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einige Bildlaufdateien konnten nicht geladen werden. Folgende Dateien fehlen möglicherweise oder sind nicht zugänglich: {0}.
        /// </summary>
        public static string TextDescriptionFailedUnableToLoadMotFiles {
            get {
                return ResourceManager.GetString("TextDescriptionFailedUnableToLoadMotFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusätzlichen Sensor für die Anzeige auswählen.
        /// </summary>
        public static string TextDescriptionlSelectedAdditionalSensor {
            get {
                return ResourceManager.GetString("TextDescriptionlSelectedAdditionalSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hier können Sie die Messdaten in den Anzeigebereich ziehen. Die Messdaten werden auf der Basis eines Sensortyps gebündelt..
        /// </summary>
        public static string TextDescriptionMeasurementData {
            get {
                return ResourceManager.GetString("TextDescriptionMeasurementData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gerät ist im Bootloader-Modus.
        /// </summary>
        public static string TextDeviceBootloaderModeDescription {
            get {
                return ResourceManager.GetString("TextDeviceBootloaderModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware aktualisieren (im Bootloader-Modus).
        /// </summary>
        public static string TextDeviceBootloaderModeFailedDescriptionUpdate {
            get {
                return ResourceManager.GetString("TextDeviceBootloaderModeFailedDescriptionUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Gerät ist im Bootloader-Modus und meldet keine Seriennummer. Update nicht möglich..
        /// </summary>
        public static string TextDeviceBootloaderModeFailedMessage {
            get {
                return ResourceManager.GetString("TextDeviceBootloaderModeFailedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler: Bootloader-Modus erkannt.
        /// </summary>
        public static string TextDeviceBootloaderModeFailedTitle {
            get {
                return ResourceManager.GetString("TextDeviceBootloaderModeFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bootloader-Modus.
        /// </summary>
        public static string TextDeviceBootloaderModeTitle {
            get {
                return ResourceManager.GetString("TextDeviceBootloaderModeTitle", resourceCulture);
            }
        }

        public static string TextDeviceCustomName {
            get {
                return ResourceManager.GetString("TextDeviceCustomName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Detaillierte Geräteinformation.
        /// </summary>
        public static string TextDeviceDetailsInformation {
            get {
                return ResourceManager.GetString("TextDeviceDetailsInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Brarerix-Geräteliste exportieren.
        /// </summary>
        public static string TextDeviceExportBrarerixDevice {
            get {
                return ResourceManager.GetString("TextDeviceExportBrarerixDevice", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Die Features des Gerätes können nicht gelesen werden..
        /// </summary>
        public static string TextDeviceFeaturesCanNotBeReadDescription {
            get {
                return ResourceManager.GetString("TextDeviceFeaturesCanNotBeReadDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Geräte erkannt, aber ihre Features können nicht gelesen werden !.
        /// </summary>
        public static string TextDeviceFeaturesCanNotBeReadTitle {
            get {
                return ResourceManager.GetString("TextDeviceFeaturesCanNotBeReadTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Aktion lädt die neueste Software auf Ihr Gerät hoch..
        /// </summary>
        public static string TextDeviceFirmwareDescription {
            get {
                return ResourceManager.GetString("TextDeviceFirmwareDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware des Gerätes aktualisieren.
        /// </summary>
        public static string TextDeviceFirmwareModeDetails {
            get {
                return ResourceManager.GetString("TextDeviceFirmwareModeDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware aktualisieren.
        /// </summary>
        public static string TextDeviceFirmwareModeTitle {
            get {
                return ResourceManager.GetString("TextDeviceFirmwareModeTitle", resourceCulture);
            }
        }

        public static string TextDeviceFirmwareOKTitle {
            get {
                return ResourceManager.GetString("TextDeviceFirmwareOKTitle", resourceCulture);
            }
        }

        public static string TextDeviceFirmwareStatusNotActual {
            get {
                return ResourceManager.GetString("TextDeviceFirmwareStatusNotActual", resourceCulture);
            }
        }

        public static string TextDeviceHeaderRecentlyConnected {
            get {
                return ResourceManager.GetString("TextDeviceHeaderRecentlyConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Es ist derzeit kein Gerät mit deisem Computer verbunden. Bitte verbinden Sie ein Gerät für die Aktualisierung..
        /// </summary>
        public static string TextDeviceIsNotConnectedMessage {
            get {
                return ResourceManager.GetString("TextDeviceIsNotConnectedMessage", resourceCulture);
            }
        }

        
        /// <summary>
        ///   Looks up a localized string similar to {0}, ist verbunden, mit {1} in Verbindung treten, bitte warten.....
        /// </summary>
        public static string TextDeviceIsoConnectedMessage {
            get {
                return ResourceManager.GetString("TextDeviceIsoConnectedMessage", resourceCulture);
            }
        }

        
        /// <summary>
        ///   Looks up a localized string similar to  {0}, ist verbunden. Dieses Gerät kann aktualisiert werden.
        /// </summary>
        public static string TextDeviceIsoConnectedMessageForUpdate {
            get {
                return ResourceManager.GetString("TextDeviceIsoConnectedMessageForUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liste verbundener Geräten.
        /// </summary>
        public static string TextDeviceList {
            get {
                return ResourceManager.GetString("TextDeviceList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Um die Messung neu zu starten, müssen Sie den nächsten Ladungsträger wechseln..
        /// </summary>
        public static string TextDeviceLockedContent {
            get {
                return ResourceManager.GetString("TextDeviceLockedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Gerät ist für die Messung gesperrt, da die maximale Anzahl von Messungen, die für diesen Ladungsträger zulässig sind, bereits erreicht ist.
        /// </summary>
        public static string TextDeviceLockedHeader {
            get {
                return ResourceManager.GetString("TextDeviceLockedHeader", resourceCulture);
            }
        }

        public static string TextDeviceProperties {
            get {
                return ResourceManager.GetString("TextDeviceProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gerät nicht gefunden.
        /// </summary>
        public static string TextDevicePropertiesNotFound {
            get {
                return ResourceManager.GetString("TextDevicePropertiesNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///Das Gerät wird von BRARERIX Dialog gesperrt.  Bitte warten, bis die Eigenschaften des Geräts geladen sind..
        /// </summary>
        public static string TextDevicePropertiesNotFoundMessage {
            get {
                return ResourceManager.GetString("TextDevicePropertiesNotFoundMessage", resourceCulture);
            }
        }

        
        public static string TextDeviceSerialNumber {
            get {
                return ResourceManager.GetString("TextDeviceSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Die Firmware- und Softwaregruppe (HTG) kann nicht gelesen werden.
        ///  Der folgende Fehler wird zurückgegeben '{0}'.
        /// </summary>
        public static string TextDeviceSerialNumberError {
            get {
                return ResourceManager.GetString("TextDeviceSerialNumberError", resourceCulture);
            }
        }

        
        /// <summary>
        ///   Looks up a localized string similar to  Die SN ist noch nicht konfigurierbar.
        /// </summary>
        public static string TextDeviceSerialNumberICNotExists {
            get {
                return ResourceManager.GetString("TextDeviceSerialNumberICNotExists", resourceCulture);
            }
        }

        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///Die Seriennummer wird nicht vom Hersteller des Gerätes übermittelt. Die Lizenz kann nicht geprüft werden..
        /// </summary>
        public static string TextDeviceSerialNumberNotFrom {
            get {
                return ResourceManager.GetString("TextDeviceSerialNumberNotFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hard- und Software-Version der Gruppe &apos;ABC&apos;.
        /// </summary>
        public static string TextDeviceSwGroupABC {
            get {
                return ResourceManager.GetString("TextDeviceSwGroupABC", resourceCulture);
            }
        }

        public static string TextDeviceSwVersion {
            get {
                return ResourceManager.GetString("TextDeviceSwVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Gerätetyp.
        /// </summary>
        public static string TextDeviceTyp {
            get {
                return ResourceManager.GetString("TextDeviceTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///Diese Aktion prüft automatisch, ob ein Update verfügbar ist, indem sie sich mit Ihrem Gerät verbindet..
        /// </summary>
        public static string TextDeviceUpdateDescription {
            get {
                return ResourceManager.GetString("TextDeviceUpdateDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ein Update ist verfügbar..
        /// </summary>
        public static string TextDeviceUpdateText {
            get {
                return ResourceManager.GetString("TextDeviceUpdateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gerät aktualisieren.
        /// </summary>
        public static string TextDeviceUpdateTitle {
            get {
                return ResourceManager.GetString("TextDeviceUpdateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///Diese Aktion prüft automatisch, ob ein Upgrade verfügbar ist, indem sie sich mit Ihrem Gerät verbindet..
        /// </summary>
        public static string TextDeviceUpgradeDescription {
            get {
                return ResourceManager.GetString("TextDeviceUpgradeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein Upgrade ist verfügbar..
        /// </summary>
        public static string TextDeviceUpgradeText {
            get {
                return ResourceManager.GetString("TextDeviceUpgradeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gerät-Upgrade.
        /// </summary>
        public static string TextDeviceUpgradeTitle {
            get {
                return ResourceManager.GetString("TextDeviceUpgradeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagramm Zwischenablagen.
        /// </summary>
        public static string TextDiagrammZwischenablagen {
            get {
                return ResourceManager.GetString("TextDiagrammZwischenablagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standardbilder entfernen.
        /// </summary>
        public static string TextDialogBoxRemoveDefaultImagesDescription {
            get {
                return ResourceManager.GetString("TextDialogBoxRemoveDefaultImagesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standardbilder entfernen.
        /// </summary>
        public static string TextDialogBoxRemoveDefaultImagesTitle {
            get {
                return ResourceManager.GetString("TextDialogBoxRemoveDefaultImagesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Typ: VSN Offline.
        /// </summary>
        public static string TextDialogVersionTypOffline {
            get {
                return ResourceManager.GetString("TextDialogVersionTypOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Typ: VSN Online.
        /// </summary>
        public static string TextDialogVersionTypOnline {
            get {
                return ResourceManager.GetString("TextDialogVersionTypOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Digitaler Wert des Sensors.
        /// </summary>
        public static string TextDigitWerteSensorGroessen {
            get {
                return ResourceManager.GetString("TextDigitWerteSensorGroessen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Einstellung bezieht sich auf die digitalen Messwerte des Sensor (z. B. EFDP.nnn.l)..
        /// </summary>
        public static string TextDigitWerteSensorGroessenDescription {
            get {
                return ResourceManager.GetString("TextDigitWerteSensorGroessenDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anwendungsverzeichnis konnte nicht gefunden werden : {0}.
        /// </summary>
        public static string TextDirectoryAppNotFound {
            get {
                return ResourceManager.GetString("TextDirectoryAppNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extrahieren von Dateien aus Archiv : {0}.
        /// </summary>
        public static string TextDirectoryExtractingFiles {
            get {
                return ResourceManager.GetString("TextDirectoryExtractingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inaktivieren Sie dieses Kontrollkästchen, um die Gitternetzlinien auszublenden, nachdem Sie diese angezeigt haben..
        /// </summary>
        public static string TextDisableChartGridLines {
            get {
                return ResourceManager.GetString("TextDisableChartGridLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deaktivieren das Anzeigen Gitterlinien standardmäßig im Diagramm , bei jedem Öffnen der Datenablage Ansicht..
        /// </summary>
        public static string TextDisableChartGridLinesSubContent {
            get {
                return ResourceManager.GetString("TextDisableChartGridLinesSubContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Farbobjekt ist standardmäßig inaktiviert.
        /// </summary>
        public static string TextDisableColorContent {
            get {
                return ResourceManager.GetString("TextDisableColorContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagramm Boxplots.
        /// </summary>
        public static string TextDisplayBoxPlotOfCurrentProject {
            get {
                return ResourceManager.GetString("TextDisplayBoxPlotOfCurrentProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Möchten Sie alle importierten Bilder aus dem Bericht löschen?.
        /// </summary>
        public static string TextDisplayDeleteHydrometteImages {
            get {
                return ResourceManager.GetString("TextDisplayDeleteHydrometteImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Einstellung bestimmt, wie in den Ansichten &quot; Messdaten &quot; und &quot; Tabelle &quot; die Messzeit der Messung angezeigt wird. Je nachdem, ob Sie diese Einstellung aktiviert oder inaktiviert haben, wird die aktuelle Uhrzeit (Ihrer PC bzw.  die Datenecorder) mit einem vermerkt oder die Messzeit des Messgerätes verwendet..
        /// </summary>
        public static string TextDisplayedMainPanelFullModeDescription {
            get {
                return ResourceManager.GetString("TextDisplayedMainPanelFullModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mit Uhrzeit synchronisieren.
        /// </summary>
        public static string TextDisplayedMainPanelFullModeTitle {
            get {
                return ResourceManager.GetString("TextDisplayedMainPanelFullModeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Darstellung.
        /// </summary>
        public static string TextDisplayHeader {
            get {
                return ResourceManager.GetString("TextDisplayHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anzeige Ladungsträger verbergen.
        /// </summary>
        public static string TextDisplayHideCharge {
            get {
                return ResourceManager.GetString("TextDisplayHideCharge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Option öffnet den Projektmetadaten&apos;s Editor. Es sammelt alle metadatenabhängigen Daten zusammen. Die Veränderung der Daten wird mit den geöffneten Schlüsseln gekoppelt..
        /// </summary>
        public static string TextDisplayProjectMetadataDescription {
            get {
                return ResourceManager.GetString("TextDisplayProjectMetadataDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Öffnet die Projektansichtsseite. Klicken Sie auf dieses Symbol, um den hell / dunkel Text zu ändern..
        /// </summary>
        public static string TextDisplayProjectTabPanelOff {
            get {
                return ResourceManager.GetString("TextDisplayProjectTabPanelOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Öffnet die Projektansichtsseite. Klicken Sie auf dieses Symbol, um den hell / dunkel Text zu ändern..
        /// </summary>
        public static string TextDisplayProjectTabPanelOn {
            get {
                return ResourceManager.GetString("TextDisplayProjectTabPanelOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projektdaten anzeigen.
        /// </summary>
        public static string TextDisplaySdCardContentHeader {
            get {
                return ResourceManager.GetString("TextDisplaySdCardContentHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Editor für die Diagrammformatierung kann über Statisches Diagramm angezeigt werden. Standardmäßig wird die dynamische Ansicht geöffnet. Mit der statischen Anzeige kann ein Historisches Diagramm angezeigt und bearbeitet werden. Formatänderungen werden im Projekt automatisch gespeichert. Ladungsträger können ebenfalls kombiniert, gruppiert und für statistische und grafische Zwecke geschlossen werden..
        /// </summary>
        public static string TextDisplayStatistcsDescription {
            get {
                return ResourceManager.GetString("TextDisplayStatistcsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistiken.
        /// </summary>
        public static string TextDisplayStatistcsTitle {
            get {
                return ResourceManager.GetString("TextDisplayStatistcsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline-Dokumentation.
        /// </summary>
        public static string TextDocumentation {
            get {
                return ResourceManager.GetString("TextDocumentation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Option bestimmt die Aktion, wenn der Benutzer doppelt auf einen Messwert oder einen Sensor klickt. Wenn diese Kasten aktiviert ist, blendet ein Doppelklick den entsprechenden Messwert aus. Um den Wert wiederherzustellen, gehen Sie einfach zum Anzeigebereich, um alle Messwerte herauszusuchen. Wenn diese Box deaktiviert ist, blendet ein Doppelklick den gesamten Sensorgruppenwert aus. Um den Wert wiederherzustellen, gehen Sie einfach zum Anzeigebereich, um alle Messwerte herauszusuchen..
        /// </summary>
        public static string TextDoubleClickHideMeasurementDescription {
            get {
                return ResourceManager.GetString("TextDoubleClickHideMeasurementDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mit Zeitstempel ausblenden.
        /// </summary>
        public static string TextDoubleClickHideMeasurementTitle {
            get {
                return ResourceManager.GetString("TextDoubleClickHideMeasurementTitle", resourceCulture);
            }
        }
        
        public static string TextDownloadDraveLioProHereLink {
            get {
                return ResourceManager.GetString("TextDownloadDraveLioProHereLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Herunterladen,bitte warten.....
        /// </summary>
        public static string TextDownloadingPleaseWait {
            get {
                return ResourceManager.GetString("TextDownloadingPleaseWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Treibereinstellungen.
        /// </summary>
        public static string TextDriverInstallation {
            get {
                return ResourceManager.GetString("TextDriverInstallation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Treibereinstellungen.
        /// </summary>
        public static string TextDriverInstallationDetails {
            get {
                return ResourceManager.GetString("TextDriverInstallationDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anmerkung für Ladungsträger ändern.
        /// </summary>
        public static string TextEditCharge {
            get {
                return ResourceManager.GetString("TextEditCharge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ermöglicht das Bearbeiten des Texts des aktuellen Ladungsträgers..
        /// </summary>
        public static string TextEditChargeDescription {
            get {
                return ResourceManager.GetString("TextEditChargeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ermöglicht das Bearbeiten des Textes des aktuellen Elements..
        /// </summary>
        public static string TextEditCurrentItemDescription {
            get {
                return ResourceManager.GetString("TextEditCurrentItemDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element bearbeiten.
        /// </summary>
        public static string TextEditCurrentItemTitle {
            get {
                return ResourceManager.GetString("TextEditCurrentItemTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wenn diese Option die Inhalte ausgefüllt sind, werden die in diesem Editor gesammelten Informationen in die folgenden Berichte gesammelt und aufgunommen. Diese Editor-Informationen werden gespeichert..
        /// </summary>
        public static string TextEditProjectMetadataContent {
            get {
                return ResourceManager.GetString("TextEditProjectMetadataContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projektdaten des Berichts bearbeiten.
        /// </summary>
        public static string TextEditProjectMetadataHeader {
            get {
                return ResourceManager.GetString("TextEditProjectMetadataHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Metadaten-Editor bearbeiten.
        /// </summary>
        public static string TextEditReportProjectMetadata {
            get {
                return ResourceManager.GetString("TextEditReportProjectMetadata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ladungsträger bearbeiten.
        /// </summary>
        public static string TextEditSelectedCharge {
            get {
                return ResourceManager.GetString("TextEditSelectedCharge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Benutzerdefinierte Anmerkung im Anzeigebereich der Ladungsträger hinzufügen..
        /// </summary>
        public static string TextEditTextBoxDescription {
            get {
                return ResourceManager.GetString("TextEditTextBoxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Benutzerdefinierte Anmerkung hinzufügen.
        /// </summary>
        public static string TextEditTextBoxTitle {
            get {
                return ResourceManager.GetString("TextEditTextBoxTitle", resourceCulture);
            }
        }
        
        public static string TextEmailverifiedDescription {
            get {
                return ResourceManager.GetString("TextEmailverifiedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-Mail bestätigt.
        /// </summary>
        public static string TextEmailVerifiedTitle {
            get {
                return ResourceManager.GetString("TextEmailVerifiedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Emissionsfaktor.
        /// </summary>
        public static string TextEmissionsfaktor {
            get {
                return ResourceManager.GetString("TextEmissionsfaktor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Einstellung bezieht sich auf die digitalen Messwerte des Sensor (z. B. EFDP.nnn.l)..
        /// </summary>
        public static string TextEmissionsfaktorDescription {
            get {
                return ResourceManager.GetString("TextEmissionsfaktorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei ist leer, sie kann nicht verarbeitet werden.
        /// </summary>
        public static string TextEmptyFileMessage {
            get {
                return ResourceManager.GetString("TextEmptyFileMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entfernen Sie alle aktuell verbundenen Geräte. Ein Gerät verbinden, wählen Sie es aus, und drücken Sie den Geräte laden Button. Mehrere Geräte können auch entfernt werden..
        /// </summary>
        public static string TextEmptySolutionDescription {
            get {
                return ResourceManager.GetString("TextEmptySolutionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle Geräte entfernen.
        /// </summary>
        public static string TextEmptySolutionTitle {
            get {
                return ResourceManager.GetString("TextEmptySolutionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Farbobjekt ist standardmäßig aktiviert.
        /// </summary>
        public static string TextEnableColorContent {
            get {
                return ResourceManager.GetString("TextEnableColorContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dtum und Uhrzeit des Endes der Messung.
        /// </summary>
        public static string TextEndMeasurementDateAndTime {
            get {
                return ResourceManager.GetString("TextEndMeasurementDateAndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datum und Uhrzeit des Messendes.
        /// </summary>
        public static string TextEndMeasurementDateTime {
            get {
                return ResourceManager.GetString("TextEndMeasurementDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uhrzeit des Messendes.
        /// </summary>
        public static string TextEndMeasurementTime {
            get {
                return ResourceManager.GetString("TextEndMeasurementTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beschriftung der linken Skalierungsachse eingeben.
        /// </summary>
        public static string TextEnterLeftYAxisLabel {
            get {
                return ResourceManager.GetString("TextEnterLeftYAxisLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enthalpie.
        /// </summary>
        public static string TextEnthalpie {
            get {
                return ResourceManager.GetString("TextEnthalpie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Einstellung bezieht sich auf die digitalen Messwerte des Sensor (z. B. EFDP.nnn.l)..
        /// </summary>
        public static string TextEnthalpieDescription {
            get {
                return ResourceManager.GetString("TextEnthalpieDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehlermeldungen.
        /// </summary>
        public static string TextErrorLogReporting {
            get {
                return ResourceManager.GetString("TextErrorLogReporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sonde(Luftseite).
        /// </summary>
        public static string TextExcelAbbColSensorLeftIdentifier {
            get {
                return ResourceManager.GetString("TextExcelAbbColSensorLeftIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sonde(Materialseite).
        /// </summary>
        public static string TextExcelAbbColSensorRightIdentifier {
            get {
                return ResourceManager.GetString("TextExcelAbbColSensorRightIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum.
        /// </summary>
        public static string TextExcelColumnMaximumValue {
            get {
                return ResourceManager.GetString("TextExcelColumnMaximumValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mittelwert.
        /// </summary>
        public static string TextExcelColumnMeanValue {
            get {
                return ResourceManager.GetString("TextExcelColumnMeanValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum.
        /// </summary>
        public static string TextExcelColumnMinimum {
            get {
                return ResourceManager.GetString("TextExcelColumnMinimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standardabweichung.
        /// </summary>
        public static string TextExcelColumnStandardDeviation {
            get {
                return ResourceManager.GetString("TextExcelColumnStandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistische Werte.
        /// </summary>
        public static string TextExcelColumnStatisticalValues {
            get {
                return ResourceManager.GetString("TextExcelColumnStatisticalValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abkürzung.
        /// </summary>
        public static string TextExcelTabPanelAbbreviation {
            get {
                return ResourceManager.GetString("TextExcelTabPanelAbbreviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Messwerte im Excel-Format exportieren.
        /// </summary>
        public static string TextExcelTabPanelDescription {
            get {
                return ResourceManager.GetString("TextExcelTabPanelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ausnahme während des Firmware-Updates.
        /// </summary>
        public static string TextExceptionDuringFirmwareUpdateDescription {
            get {
                return ResourceManager.GetString("TextExceptionDuringFirmwareUpdateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exportieren Sie alle Datensätze in das Dateiformat. (*.csv, *.abb, *.htg)..
        /// </summary>
        public static string TextExportAllProjectMessdatenDescription {
            get {
                return ResourceManager.GetString("TextExportAllProjectMessdatenDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle Projektdaten exportieren.
        /// </summary>
        public static string TextExportAllProjectMessdatenTitle {
            get {
                return ResourceManager.GetString("TextExportAllProjectMessdatenTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Als Bilddatei exportieren.
        /// </summary>
        public static string TextExportAsBildDatei {
            get {
                return ResourceManager.GetString("TextExportAsBildDatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dies exportiert das ausgewählte Grafik-Diagramm in die Bilddatei. Das Bild wird nur im aktuellen Ansichtsbereich gespeichert. Die Anzeige erhöht sich um 50%, so dass die Scroll-Bildlaufleisten fehlen..
        /// </summary>
        public static string TextExportDiagramAsImageDescription {
            get {
                return ResourceManager.GetString("TextExportDiagramAsImageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exportieren Sie das Diagramm in das Dateiformat (*.jpg, Boxploten *.jpg).
        /// </summary>
        public static string TextExportDiagramAsImageTitle {
            get {
                return ResourceManager.GetString("TextExportDiagramAsImageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exportieren von Diagrammen.
        /// </summary>
        public static string TextExportDiagramm {
            get {
                return ResourceManager.GetString("TextExportDiagramm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Aktion exportiert die aktuelle  Datenablage können Sie in einem USB-Laufwerk (USB-Stick) speichern und auf einem Arbeitsplatz ohne Brarerix-Gerät.
        ///Die Gerätedaten können in eine andere Datenablage importiert werden. Gerätedaten können nach Bedarf ex- und importiert werden..
        /// </summary>
        public static string TextExportBrarerixSolutionDescription {
            get {
                return ResourceManager.GetString("TextExportBrarerixSolutionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktuelle Datenablage exportieren.
        /// </summary>
        public static string TextExportBrarerixSolutionTitle {
            get {
                return ResourceManager.GetString("TextExportBrarerixSolutionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bild von verzeichnis exportieren.
        /// </summary>
        public static string TextExportImageToLocalDirectory {
            get {
                return ResourceManager.GetString("TextExportImageToLocalDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exportieren der Messdatentabelle, bitte Warten....
        /// </summary>
        public static string TextExportingMeasurementDataTable {
            get {
                return ResourceManager.GetString("TextExportingMeasurementDataTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dies exportiert eine Datei mit den aktuellen Einstellungen in Brarerix-Anwendung in Ihr Messgerät unter dem Verzeichnis .templates. Die erzeugte Datei hat die Erweiterung (*.valoev3).
        /// </summary>
        public static string TextExportProjectSettingsToDeviceDescription {
            get {
                return ResourceManager.GetString("TextExportProjectSettingsToDeviceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folgendes muss beachtet werden: Alle über die Valoev3-Vorlagen importierten Projektvorlagen müssen durch Entfernen der Datei von  .templates gelöscht werden. Festplatte verbinden, starten Sie dann die Anwendung und lassen die Ansichten und Item-Vorlagen wieder befüllen. Set Projektvorlagen aktiviert : wird an dieser Stelle aktiviert .
        /// </summary>
        public static string TextExportProjectSettingsToDeviceDescriptionDetails {
            get {
                return ResourceManager.GetString("TextExportProjectSettingsToDeviceDescriptionDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projekteinstellungen auf Gerät exportieren.
        /// </summary>
        public static string TextExportProjectSettingsToDeviceTitle {
            get {
                return ResourceManager.GetString("TextExportProjectSettingsToDeviceTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mit diesem Tool „Projektdaten anzeigen“ können Sie Bildschirmfotos erstellen, die an einen Bericht angehängt werden sollen. Die Bildschirmfotos enthalten: Einzelmessungen, Chart, Bar Chart, Box Plot Diagramm und Statistiken..
        /// </summary>
        public static string TextEXportScreenShotsDescription {
            get {
                return ResourceManager.GetString("TextEXportScreenShotsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Den aktuellen Ansichtsbereich als Bildschirmaufkleber exportieren  (*.jpg).
        /// </summary>
        public static string TextEXportScreenShotsHeader {
            get {
                return ResourceManager.GetString("TextEXportScreenShotsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fast Line.
        /// </summary>
        public static string TextFastLineSeries {
            get {
                return ResourceManager.GetString("TextFastLineSeries", resourceCulture);
            }
        }
    }
}
