#pragma warning disable 1591

namespace DraveLio.Core.Resources {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you want to delete the metadata image from project? ähnelt.
        /// </summary>
        public static string strDeleteProjectMetadataImage {
            get {
                return ResourceManager.GetString("strDeleteProjectMetadataImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you want to delete the select application? ähnelt.
        /// </summary>
        public static string strDeleteSelectedApplication {
            get {
                return ResourceManager.GetString("strDeleteSelectedApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brarerix device unreachable ähnelt.
        /// </summary>
        public static string strDEVICE_UNREACHABLE {
            get {
                return ResourceManager.GetString("strDEVICE_UNREACHABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device and material ähnelt.
        /// </summary>
        public static string strDeviceAndMaterial {
            get {
                return ResourceManager.GetString("strDeviceAndMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Directory doesn%t exists. ähnelt.
        /// </summary>
        public static string strDIR_NOEXISTS {
            get {
                return ResourceManager.GetString("strDIR_NOEXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Directory can%t be open. ähnelt.
        /// </summary>
        public static string strDIRECTORY_CANT_BE_OPEN {
            get {
                return ResourceManager.GetString("strDIRECTORY_CANT_BE_OPEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Directory no found ähnelt.
        /// </summary>
        public static string strDIRECTORY_NOFOUND {
            get {
                return ResourceManager.GetString("strDIRECTORY_NOFOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit new measurement ähnelt.
        /// </summary>
        public static string strEditNewMeasurment {
            get {
                return ResourceManager.GetString("strEditNewMeasurment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Element not found! ähnelt.
        /// </summary>
        public static string strElementNotFound {
            get {
                return ResourceManager.GetString("strElementNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die empty name ähnelt.
        /// </summary>
        public static string strEmptyName {
            get {
                return ResourceManager.GetString("strEmptyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reset the connection to the data logger? ähnelt.
        /// </summary>
        public static string strEndWordRestartApp {
            get {
                return ResourceManager.GetString("strEndWordRestartApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enter project name ähnelt.
        /// </summary>
        public static string strEnterProjectName {
            get {
                return ResourceManager.GetString("strEnterProjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error ähnelt.
        /// </summary>
        public static string strError {
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EXCEPTION ERROR FROM HOST! ähnelt.
        /// </summary>
        public static string strEXCEPTION_ERROR_FROM_HOST {
            get {
                return ResourceManager.GetString("strEXCEPTION_ERROR_FROM_HOST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Is applikation allready work on this project?
        ///Now leavin... ähnelt.
        /// </summary>
        public static string strExitAppTest {
            get {
                return ResourceManager.GetString("strExitAppTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fatal error during ähnelt.
        /// </summary>
        public static string strFATAL_ERROR_DURING {
            get {
                return ResourceManager.GetString("strFATAL_ERROR_DURING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die File doesn%t exists. ähnelt.
        /// </summary>
        public static string strFIL_NOEXISTS {
            get {
                return ResourceManager.GetString("strFIL_NOEXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die File can%t be Open! ähnelt.
        /// </summary>
        public static string strFILE_CANT_BE_Open {
            get {
                return ResourceManager.GetString("strFILE_CANT_BE_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die File can%t be read from sdcard. ähnelt.
        /// </summary>
        public static string strFILE_CANT_BE_READ {
            get {
                return ResourceManager.GetString("strFILE_CANT_BE_READ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Found ähnelt.
        /// </summary>
        public static string strFound {
            get {
                return ResourceManager.GetString("strFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FRAME ID already written! ähnelt.
        /// </summary>
        public static string strFRAME_ID_ALREADY_WRITTEN {
            get {
                return ResourceManager.GetString("strFRAME_ID_ALREADY_WRITTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brarerix device still alive, start command not possible at the moment! ähnelt.
        /// </summary>
        public static string strBRARERIX_DEVICE_STILL_ALIVE {
            get {
                return ResourceManager.GetString("strBRARERIX_DEVICE_STILL_ALIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Processing canceled / Brarerix device unreachable, first turn on / start brarerix device. ähnelt.
        /// </summary>
        public static string strBRARERIX_DEVICE_UNREACHABLE_OR_NOT_ALIVE {
            get {
                return ResourceManager.GetString("strBRARERIX_DEVICE_UNREACHABLE_OR_NOT_ALIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit der Anschrift des Hauptsitzes.
        /// </summary>
        public static string strBrarerixHauptSitz {
            get {
                return ResourceManager.GetString("strBrarerixHauptSitz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Illegal character in Name (Only 0 up to 9, a up to z ,A up to Z and not beginn with numbers) ähnelt.
        /// </summary>
        public static string strIllegalCharacter {
            get {
                return ResourceManager.GetString("strIllegalCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import application from archive ähnelt.
        /// </summary>
        public static string strImportArchiveApplication {
            get {
                return ResourceManager.GetString("strImportArchiveApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die To import a project application from an archive, drag the archive from Archives list and drop to less right! ähnelt.
        /// </summary>
        public static string strImportArchiveApplicationDes {
            get {
                return ResourceManager.GetString("strImportArchiveApplicationDes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die It is not possible to import more than one, you can only import single archive, it imports only the first archive in list! ähnelt.
        /// </summary>
        public static string strImportArchiveText {
            get {
                return ResourceManager.GetString("strImportArchiveText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import data label from Brarerix device ähnelt.
        /// </summary>
        public static string strImportLabelFromBrarerixDevice {
            get {
                return ResourceManager.GetString("strImportLabelFromBrarerixDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Data label from Brarerix device imported! ähnelt.
        /// </summary>
        public static string strInvalid {
            get {
                return ResourceManager.GetString("strInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine System.Drawing.Bitmap vom Typ lokalisierten ähnlichen Ressourcen.
        /// </summary>
        public static System.Drawing.Bitmap strip_lines_32x32 {
            get {
                object obj = ResourceManager.GetObject("strip_lines_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die load charge image ähnelt.
        /// </summary>
        public static string strLoadChargeImage {
            get {
                return ResourceManager.GetString("strLoadChargeImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Loading assemblies... ähnelt.
        /// </summary>
        public static string strLoadingAssemblies {
            get {
                return ResourceManager.GetString("strLoadingAssemblies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material category ähnelt.
        /// </summary>
        public static string strMaterialCaption {
            get {
                return ResourceManager.GetString("strMaterialCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material category ähnelt.
        /// </summary>
        public static string strMaterialCategory {
            get {
                return ResourceManager.GetString("strMaterialCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material unit ähnelt.
        /// </summary>
        public static string strMaterialUnit {
            get {
                return ResourceManager.GetString("strMaterialUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement object ähnelt.
        /// </summary>
        public static string strMeasurementObject {
            get {
                return ResourceManager.GetString("strMeasurementObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement factor ähnelt.
        /// </summary>
        public static string strMessDuplicaFactor {
            get {
                return ResourceManager.GetString("strMessDuplicaFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement device header ähnelt.
        /// </summary>
        public static string strMessHeader {
            get {
                return ResourceManager.GetString("strMessHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement device properties ähnelt.
        /// </summary>
        public static string strMessProperties {
            get {
                return ResourceManager.GetString("strMessProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Invalid name in series measurement template name!
        ///Ex: foo%value% (%value% nuber) oder noname% (value auto increment), but you can set a startindex: noname%0 starts value at 0 and end at max 9999, the datatype is 4 byte unsigned integer! ähnelt.
        /// </summary>
        public static string strMessReiheNameErrorTemplateLength {
            get {
                return ResourceManager.GetString("strMessReiheNameErrorTemplateLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wrong name, not begin with a number or a special character in name (Use this pattern for series name %value% and fix name*.*_%value% %value% is replaced at measurement time with the current index, or at *.* with wild card, also fixed name can be set!) ähnelt.
        /// </summary>
        public static string strMessReiheNameErrorTemplateName {
            get {
                return ResourceManager.GetString("strMessReiheNameErrorTemplateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die selected material condition ähnelt.
        /// </summary>
        public static string strMessSelectedMaterial {
            get {
                return ResourceManager.GetString("strMessSelectedMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Set ID ähnelt.
        /// </summary>
        public static string strMessSetID {
            get {
                return ResourceManager.GetString("strMessSetID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement point ähnelt.
        /// </summary>
        public static string strMessStelle {
            get {
                return ResourceManager.GetString("strMessStelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NO SDCARD FOUND! ähnelt.
        /// </summary>
        public static string strNO_SDCARD_FOUND {
            get {
                return ResourceManager.GetString("strNO_SDCARD_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No sensor selected, selection is empty, all to group tree view! ähnelt.
        /// </summary>
        public static string strNoSensorSelected {
            get {
                return ResourceManager.GetString("strNoSensorSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unable to occurrences for an index in name ähnelt.
        /// </summary>
        public static string strNotFreeIndexFound {
            get {
                return ResourceManager.GetString("strNotFreeIndexFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Not success ähnelt.
        /// </summary>
        public static string strNotSuccess {
            get {
                return ResourceManager.GetString("strNotSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wrong name at series name template! ähnelt.
        /// </summary>
        public static string strNotTemplate {
            get {
                return ResourceManager.GetString("strNotTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Project archive ähnelt.
        /// </summary>
        public static string strProjectActionArchive {
            get {
                return ResourceManager.GetString("strProjectActionArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add data ähnelt.
        /// </summary>
        public static string strProjectAddData {
            get {
                return ResourceManager.GetString("strProjectAddData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Client name ähnelt.
        /// </summary>
        public static string strProjectClientName {
            get {
                return ResourceManager.GetString("strProjectClientName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Creation date ähnelt.
        /// </summary>
        public static string strProjectCreationDate {
            get {
                return ResourceManager.GetString("strProjectCreationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Project header ähnelt.
        /// </summary>
        public static string strProjectHeader {
            get {
                return ResourceManager.GetString("strProjectHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Instruction archiv ähnelt.
        /// </summary>
        public static string strProjectInstructionArchive {
            get {
                return ResourceManager.GetString("strProjectInstructionArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Project list ähnelt.
        /// </summary>
        public static string strProjectList {
            get {
                return ResourceManager.GetString("strProjectList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement object name ähnelt.
        /// </summary>
        public static string strProjectMessSiteName {
            get {
                return ResourceManager.GetString("strProjectMessSiteName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Project properties ähnelt.
        /// </summary>
        public static string strProjectProperties {
            get {
                return ResourceManager.GetString("strProjectProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Select target device ähnelt.
        /// </summary>
        public static string strProjectSelectDevice {
            get {
                return ResourceManager.GetString("strProjectSelectDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Settings ähnelt.
        /// </summary>
        public static string strProjectSettings {
            get {
                return ResourceManager.GetString("strProjectSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Template name of series name ähnelt.
        /// </summary>
        public static string strProjectTemplateName {
            get {
                return ResourceManager.GetString("strProjectTemplateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement temp and humidity in room air, convective! ähnelt.
        /// </summary>
        public static string strResistorWoodDescription {
            get {
                return ResourceManager.GetString("strResistorWoodDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Other metadata ähnelt.
        /// </summary>
        public static string strResOtherMetaData {
            get {
                return ResourceManager.GetString("strResOtherMetaData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save all projects from workspace ähnelt.
        /// </summary>
        public static string strSaveAllProjects {
            get {
                return ResourceManager.GetString("strSaveAllProjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save current settings to Brarerix data logger ähnelt.
        /// </summary>
        public static string strSaveCurrentSettings {
            get {
                return ResourceManager.GetString("strSaveCurrentSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type text ähnelt.
        /// </summary>
        public static string strSearchText {
            get {
                return ResourceManager.GetString("strSearchText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selected sensor ähnelt.
        /// </summary>
        public static string strSelectedSensor {
            get {
                return ResourceManager.GetString("strSelectedSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AirSpeed and temperatur sensor (-1 to 30 m/s)! ähnelt.
        /// </summary>
        public static string strSensorAirFlowDescription {
            get {
                return ResourceManager.GetString("strSensorAirFlowDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Airspeed ähnelt.
        /// </summary>
        public static string strSensorAirFlowWood {
            get {
                return ResourceManager.GetString("strSensorAirFlowWood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Names ähnelt.
        /// </summary>
        public static string strSensorCaptionName {
            get {
                return ResourceManager.GetString("strSensorCaptionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement temperature of pipewalls (-10 to + 450°C)! ähnelt.
        /// </summary>
        public static string strSensorIR40Description {
            get {
                return ResourceManager.GetString("strSensorIR40Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IR40GE  ähnelt.
        /// </summary>
        public static string strSensorIR40Name {
            get {
                return ResourceManager.GetString("strSensorIR40Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Thermocouple ähnelt.
        /// </summary>
        public static string strSensorKType {
            get {
                return ResourceManager.GetString("strSensorKType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infrared measurement ähnelt.
        /// </summary>
        public static string strSensorMelexisIR {
            get {
                return ResourceManager.GetString("strSensorMelexisIR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Differential pressure sensor (up to 20 bar)! ähnelt.
        /// </summary>
        public static string strSensorPressureDescription {
            get {
                return ResourceManager.GetString("strSensorPressureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PressureSensor ähnelt.
        /// </summary>
        public static string strSensorPressureWood {
            get {
                return ResourceManager.GetString("strSensorPressureWood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PT100 ähnelt.
        /// </summary>
        public static string strSensorPt100 {
            get {
                return ResourceManager.GetString("strSensorPt100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement position varies according to four-way temperature sensor, moisture and infrared sensor ähnelt.
        /// </summary>
        public static string strSensorRFT28BL {
            get {
                return ResourceManager.GetString("strSensorRFT28BL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RFT-F-TH (TF-STICK and humidity sensor) ähnelt.
        /// </summary>
        public static string strSensorRFTRHTTF {
            get {
                return ResourceManager.GetString("strSensorRFTRHTTF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RH (Humidity and temperature) ähnelt.
        /// </summary>
        public static string strSensorRHT {
            get {
                return ResourceManager.GetString("strSensorRHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Capacitive moisture measurement ähnelt.
        /// </summary>
        public static string strSensorRHTDescription {
            get {
                return ResourceManager.GetString("strSensorRHTDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RHT-F-STICK-S0/70  ähnelt.
        /// </summary>
        public static string strSensorRHTTFSTICK {
            get {
                return ResourceManager.GetString("strSensorRHTTFSTICK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SHT Sensor ähnelt.
        /// </summary>
        public static string strSensorSHT {
            get {
                return ResourceManager.GetString("strSensorSHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absolute humidity and temperature sensor! ähnelt.
        /// </summary>
        public static string strSensorsName {
            get {
                return ResourceManager.GetString("strSensorsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Resistive strukture ähnelt.
        /// </summary>
        public static string strSensorStructResistive {
            get {
                return ResourceManager.GetString("strSensorStructResistive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Site{0} ähnelt.
        /// </summary>
        public static string strSiteNameTemplate {
            get {
                return ResourceManager.GetString("strSiteNameTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Creation date ähnelt.
        /// </summary>
        public static string strSolutionCreationDate {
            get {
                return ResourceManager.GetString("strSolutionCreationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die solution name ähnelt.
        /// </summary>
        public static string strSolutionName {
            get {
                return ResourceManager.GetString("strSolutionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonde type ähnelt.
        /// </summary>
        public static string strSondeType {
            get {
                return ResourceManager.GetString("strSondeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Directory doesn%t deleted. ähnelt.
        /// </summary>
        public static string strstrDIR_NODEL {
            get {
                return ResourceManager.GetString("strstrDIR_NODEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Success ähnelt.
        /// </summary>
        public static string strSucces {
            get {
                return ResourceManager.GetString("strSucces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement temperature of structural and room air ähnelt.
        /// </summary>
        public static string strTempDescription {
            get {
                return ResourceManager.GetString("strTempDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selected schema ähnelt.
        /// </summary>
        public static string strTemplateDataFormProject {
            get {
                return ResourceManager.GetString("strTemplateDataFormProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement temp and humidity in room air and ground, dew point! ähnelt.
        /// </summary>
        public static string strTempSensorDescription {
            get {
                return ResourceManager.GetString("strTempSensorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drop application ähnelt.
        /// </summary>
        public static string strTestrTextDropApplicationToolTip {
            get {
                return ResourceManager.GetString("strTestrTextDropApplicationToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add comment ähnelt.
        /// </summary>
        public static string strTextAddComment {
            get {
                return ResourceManager.GetString("strTextAddComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Show client address in report ähnelt.
        /// </summary>
        public static string strTextAddHdrClientAdress {
            get {
                return ResourceManager.GetString("strTextAddHdrClientAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Image add ähnelt.
        /// </summary>
        public static string strTextAddImage {
            get {
                return ResourceManager.GetString("strTextAddImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Address ähnelt.
        /// </summary>
        public static string strTextAdress {
            get {
                return ResourceManager.GetString("strTextAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Archive application ähnelt.
        /// </summary>
        public static string strTextArchiveApp {
            get {
                return ResourceManager.GetString("strTextArchiveApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Temperature from sensors ähnelt.
        /// </summary>
        public static string strTextAutoTempSettings {
            get {
                return ResourceManager.GetString("strTextAutoTempSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Back ähnelt.
        /// </summary>
        public static string strTextBack {
            get {
                return ResourceManager.GetString("strTextBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Building materials ähnelt.
        /// </summary>
        public static string strTextBauMaterials {
            get {
                return ResourceManager.GetString("strTextBauMaterials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die You can export current logger settings instead of current project settings with active report template. ähnelt.
        /// </summary>
        public static string strTextCanBeSet {
            get {
                return ResourceManager.GetString("strTextCanBeSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Check for software update ähnelt.
        /// </summary>
        public static string strTextCheckForSoftwareUpdate {
            get {
                return ResourceManager.GetString("strTextCheckForSoftwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die City ähnelt.
        /// </summary>
        public static string strTextCity {
            get {
                return ResourceManager.GetString("strTextCity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close solution ähnelt.
        /// </summary>
        public static string strTextClearSolutionFromWorkspace {
            get {
                return ResourceManager.GetString("strTextClearSolutionFromWorkspace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Metadata backup or comment ähnelt.
        /// </summary>
        public static string strTextComment {
            get {
                return ResourceManager.GetString("strTextComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connection state ähnelt.
        /// </summary>
        public static string strTextConStatus {
            get {
                return ResourceManager.GetString("strTextConStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Count measurement ähnelt.
        /// </summary>
        public static string strTextCountMeas {
            get {
                return ResourceManager.GetString("strTextCountMeas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Country ähnelt.
        /// </summary>
        public static string strTextCountry {
            get {
                return ResourceManager.GetString("strTextCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selected project ähnelt.
        /// </summary>
        public static string strTextCurrentProject {
            get {
                return ResourceManager.GetString("strTextCurrentProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Date and time ähnelt.
        /// </summary>
        public static string strTextDateTimeConnection {
            get {
                return ResourceManager.GetString("strTextDateTimeConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete ähnelt.
        /// </summary>
        public static string strTextDelete2 {
            get {
                return ResourceManager.GetString("strTextDelete2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete measurement list ähnelt.
        /// </summary>
        public static string strTextDeleteMeasurement {
            get {
                return ResourceManager.GetString("strTextDeleteMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Data logger is connected ähnelt.
        /// </summary>
        public static string strTextDeviceConnected {
            get {
                return ResourceManager.GetString("strTextDeviceConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connection state of data logger: ähnelt.
        /// </summary>
        public static string strTextDeviceConnectStatus {
            get {
                return ResourceManager.GetString("strTextDeviceConnectStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device description ähnelt.
        /// </summary>
        public static string strTextDeviceDescription {
            get {
                return ResourceManager.GetString("strTextDeviceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device details and settings about data logger ähnelt.
        /// </summary>
        public static string strTextDeviceDescriptionDetails {
            get {
                return ResourceManager.GetString("strTextDeviceDescriptionDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Data logger is disconnected. Connect to data logger first. ähnelt.
        /// </summary>
        public static string strTextDeviceNoConnected {
            get {
                return ResourceManager.GetString("strTextDeviceNoConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Properties ähnelt.
        /// </summary>
        public static string strTextDeviceProperties {
            get {
                return ResourceManager.GetString("strTextDeviceProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software class ähnelt.
        /// </summary>
        public static string strTextDeviceSoftwareClass {
            get {
                return ResourceManager.GetString("strTextDeviceSoftwareClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software version ähnelt.
        /// </summary>
        public static string strTextDeviceSoftwareVersion {
            get {
                return ResourceManager.GetString("strTextDeviceSoftwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drop application to öeft side and start measurement ähnelt.
        /// </summary>
        public static string strTextDropApplication {
            get {
                return ResourceManager.GetString("strTextDropApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail ähnelt.
        /// </summary>
        public static string strTextEmail {
            get {
                return ResourceManager.GetString("strTextEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die English ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Français ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Use manual settings ähnelt.
        /// </summary>
        public static string strTextHeaderManualSettings {
            get {
                return ResourceManager.GetString("strTextHeaderManualSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wood materials ähnelt.
        /// </summary>
        public static string strTextHolzMaterials {
            get {
                return ResourceManager.GetString("strTextHolzMaterials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Homepage ähnelt.
        /// </summary>
        public static string strTextHomePage {
            get {
                return ResourceManager.GetString("strTextHomePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Saved image ähnelt.
        /// </summary>
        public static string strTextImageGespeichert {
            get {
                return ResourceManager.GetString("strTextImageGespeichert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Images ähnelt.
        /// </summary>
        public static string strTextImages {
            get {
                return ResourceManager.GetString("strTextImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die To import a application from armchair device, drag the application from data logger list in your solution and drop him to less side! ähnelt.
        /// </summary>
        public static string strTextimportAppToolTip {
            get {
                return ResourceManager.GetString("strTextimportAppToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import project solution from SD card file ähnelt.
        /// </summary>
        public static string strTextImportASolutionFromSDCard {
            get {
                return ResourceManager.GetString("strTextImportASolutionFromSDCard", resourceCulture);
            }
        }
        
        public static string strTextImportSolutionMessage {
            get {
                return ResourceManager.GetString("strTextImportSolutionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you want to import on project solution and override actual selected project? ähnelt.
        /// </summary>
        public static string strTextImportSolutionMessage2 {
            get {
                return ResourceManager.GetString("strTextImportSolutionMessage2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please install manually the usb driver from data logger in your system (admin privileges necessary)! ähnelt.
        /// </summary>
        public static string strTextInstallDriverManually {
            get {
                return ResourceManager.GetString("strTextInstallDriverManually", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Air humidity and Temp ähnelt.
        /// </summary>
        public static string strTextLuftFeuchteTemp {
            get {
                return ResourceManager.GetString("strTextLuftFeuchteTemp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Id ähnelt.
        /// </summary>
        public static string strTextMatID {
            get {
                return ResourceManager.GetString("strTextMatID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Data logger was restart with new firmware version ähnelt.
        /// </summary>
        public static string strTextNewDeviceSwVersion {
            get {
                return ResourceManager.GetString("strTextNewDeviceSwVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Old material number is ähnelt.
        /// </summary>
        public static string strTextOldMaterialID {
            get {
                return ResourceManager.GetString("strTextOldMaterialID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open existing solution ähnelt.
        /// </summary>
        public static string strTextOpenExistingSolution {
            get {
                return ResourceManager.GetString("strTextOpenExistingSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Post code ähnelt.
        /// </summary>
        public static string strTextPostCode {
            get {
                return ResourceManager.GetString("strTextPostCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Project list ähnelt.
        /// </summary>
        public static string strTextProjectList {
            get {
                return ResourceManager.GetString("strTextProjectList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Recently projects ähnelt.
        /// </summary>
        public static string strTextRecentlyPJ {
            get {
                return ResourceManager.GetString("strTextRecentlyPJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restart application ähnelt.
        /// </summary>
        public static string strTextRestartApps {
            get {
                return ResourceManager.GetString("strTextRestartApps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement list search ähnelt.
        /// </summary>
        public static string StrTextSearchByName {
            get {
                return ResourceManager.GetString("StrTextSearchByName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selected material ähnelt.
        /// </summary>
        public static string strTextSelectedMat {
            get {
                return ResourceManager.GetString("strTextSelectedMat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Select language ähnelt.
        /// </summary>
        public static string strTextSelectLanguage {
            get {
                return ResourceManager.GetString("strTextSelectLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement series ähnelt.
        /// </summary>
        public static string strTextSeriesMeasurement {
            get {
                return ResourceManager.GetString("strTextSeriesMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Settings ähnelt.
        /// </summary>
        public static string strTextSettings {
            get {
                return ResourceManager.GetString("strTextSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Telephone ähnelt.
        /// </summary>
        public static string strTextTelephone {
            get {
                return ResourceManager.GetString("strTextTelephone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die sensor ähnelt.
        /// </summary>
        public static string strTextValidationComboBoxSensor {
            get {
                return ResourceManager.GetString("strTextValidationComboBoxSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die USB communication error. Please plug out and plug in again the usb connection to Brarerix data logger. ähnelt.
        /// </summary>
        public static string strUSB_COMMUNICATION_EXIT {
            get {
                return ResourceManager.GetString("strUSB_COMMUNICATION_EXIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Usb device is plugged ähnelt.
        /// </summary>
        public static string strUsbDevicePlugged {
            get {
                return ResourceManager.GetString("strUsbDevicePlugged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Usb device is unplugged ähnelt.
        /// </summary>
        public static string strUsbDeviceUnPlugged {
            get {
                return ResourceManager.GetString("strUsbDeviceUnPlugged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die USB connection cancel by user. Logger APP are running in background and autoconnect, disconnect data logger. ähnelt.
        /// </summary>
        public static string strUsbVisible {
            get {
                return ResourceManager.GetString("strUsbVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement report ähnelt.
        /// </summary>
        public static string strWebBrowserTabPanel {
            get {
                return ResourceManager.GetString("strWebBrowserTabPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Table mode ähnelt.
        /// </summary>
        public static string TabItemHeaderGridMessungMessMode {
            get {
                return ResourceManager.GetString("TabItemHeaderGridMessungMessMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Series mode ähnelt.
        /// </summary>
        public static string TabItemHeaderListenMessungMessMode {
            get {
                return ResourceManager.GetString("TabItemHeaderListenMessungMessMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selected measurement object: ähnelt.
        /// </summary>
        public static string TexrtLabelSelectedItem {
            get {
                return ResourceManager.GetString("TexrtLabelSelectedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die abbreviation, nombre de caractères:20 character ähnelt.
        /// </summary>
        public static string TextAbbreviation {
            get {
                return ResourceManager.GetString("TextAbbreviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [HDR]
        ///REG_FIRMWARE_VERSION_0=
        ///REG_FIRMWARE_VERSION_1=
        ///REG_FIRMWARE_VERSION_2=
        ///REG_FIRMWARE_VERSION_3=
        ///
        ///[Konfigurationsdaten]
        ///REG_USER_CALIBRATE_VALUE=18
        ///REG_SENSOR_1=0
        ///REG_SENSOR_2=17
        ///REG_DECIMAL_POINT=0
        ///REG_ADDITIONAL_1=255
        ///REG_ADDITIONAL_2=0
        ///REG_ADDITIONAL_3=255
        ///REG_ADDITIONAL_4=0
        ///REG_ADDITIONAL_5=103
        ///
        ///[Messdaten]
        ///MEAS_INDEX=
        ///MEAS_DATETIME=[Time]
        ///MEAS_SENS01ASC=
        ///MEAS_SENS02ASC= ähnelt.
        /// </summary>
        public static string TextAbbreviationCONF {
            get {
                return ResourceManager.GetString("TextAbbreviationCONF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [Sensoren]
        ///Sensor1=%S01%
        ///Sensor2=%S02%
        ///
        ///[Parametereinstellungen]
        ///Betriebsart=Einzelmessung
        ///Einheit=°C
        ///Kommastellen=%KOMMAST%
        ///
        ///Messdaten=Aktuell
        ///Datenbestand=%BESTAND%
        ///
        ///[Listendaten]
        ///Datenbestand=[Listendaten][Datein1.csv],[Listendaten][Datein2.csv], ähnelt.
        /// </summary>
        public static string TextAbbreviationCSV {
            get {
                return ResourceManager.GetString("TextAbbreviationCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die description, nombre de caractères:70 character ähnelt.
        /// </summary>
        public static string TextAbbreviationDescription {
            get {
                return ResourceManager.GetString("TextAbbreviationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [HDR]
        ///REG_FIRMWARE_VERSION_0=
        ///REG_FIRMWARE_VERSION_1=
        ///REG_FIRMWARE_VERSION_2=
        ///REG_FIRMWARE_VERSION_3=
        ///
        ///[Messdaten]
        ///.MEAS_INDEX=MEAS_DATETIME.MEAS_SENS01ASC.MEAS_SENS02ASC.MEAS_SENS03ASC.MEAS_SENS04ASC.MEAS_SENS05ASC.MEAS_SENS06ASC.MEAS_SENS07ASC.MEAS_SENS08ASC.MEAS_SENS09ASC.MEAS_SENS10ASC.MEAS_SENS11ASC.MEAS_SENS12ASC.MEAS_SENS13ASC.MEAS_SENS14ASC.MEAS_SENS15ASC.MEAS_SENS16ASC. ähnelt.
        /// </summary>
        public static string TextAbbreviationGRID {
            get {
                return ResourceManager.GetString("TextAbbreviationGRID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [HDR]
        ///REG_FIRMWARE_VERSION_0=
        ///REG_FIRMWARE_VERSION_1=
        ///REG_FIRMWARE_VERSION_2=
        ///REG_FIRMWARE_VERSION_3=
        ///
        ///[Messdaten]ähnelt.
        /// </summary>
        public static string TextAbbreviationHeader {
            get {
                return ResourceManager.GetString("TextAbbreviationHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  Id, modul, nombre de caractères: 3 character ähnelt.
        /// </summary>
        public static string TextAbbreviationId {
            get {
                return ResourceManager.GetString("TextAbbreviationId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten, data logger templates are datas without MEAS_DATETIME and MEAS_&lt;Sensor1&gt;MEAS_&lt;Sensor2&gt;MEAS_&lt;Sensor3&gt;MEAS_&lt;Sensor4&gt;MEAS_&lt;Sensor5&gt;MEAS_&lt;Sensor6&gt;MEAS_&lt;Sensor7&gt;MEAS_&lt;Sensor8&gt;MEAS_&lt;Sensor9&gt;MEAS_&lt;Sensor10&gt;MEAS_&lt;Sensor11&gt;MEAS_&lt;Sensor12&gt;MEAS_&lt;Sensor13&gt;MEAS_&lt;Sensor14&gt;MEAS_&lt;Sensor15&gt;MEAS_&lt;Sensor16&gt; mit ungewöhnlichem Index ähnelt.
        /// </summary>
        public static string TextAbbreviationLog {
            get {
                return ResourceManager.GetString("TextAbbreviationLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LSymbol, nombre de caractères: 1 character ähnelt.
        /// </summary>
        public static string TextAbbreviationLSymbol {
            get {
                return ResourceManager.GetString("TextAbbreviationLSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MId, modul, nombre de caractères: 3 character ähnelt.
        /// </summary>
        public static string TextAbbreviationMaterialId {
            get {
                return ResourceManager.GetString("TextAbbreviationMaterialId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RSymbol, nombre de caractères: 1 character ähnelt.
        /// </summary>
        public static string TextAbbreviationRSymbol {
            get {
                return ResourceManager.GetString("TextAbbreviationRSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SIDL, sensorId, modul, nombre de caractères: 3 character ähnelt.
        /// </summary>
        public static string TextAbbreviationSensorIDL {
            get {
                return ResourceManager.GetString("TextAbbreviationSensorIDL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SIDR, sensorId, modul, nombre de caractères: 3 character ähnelt.
        /// </summary>
        public static string TextAbbreviationSensorIDR {
            get {
                return ResourceManager.GetString("TextAbbreviationSensorIDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UsedIn, nombre de caractères: 5 character ähnelt.
        /// </summary>
        public static string TextAbbreviationUsedInApp {
            get {
                return ResourceManager.GetString("TextAbbreviationUsedInApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YL1, modul, nombre de caractères: 3 character ähnelt.
        /// </summary>
        public static string TextAbbreviationYL1 {
            get {
                return ResourceManager.GetString("TextAbbreviationYL1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YL2, modul, nombre de caractères: 3 character ähnelt.
        /// </summary>
        public static string TextAbbreviationYL2 {
            get {
                return ResourceManager.GetString("TextAbbreviationYL2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YL3, modul, nombre de caractères: 3 character ähnelt.
        /// </summary>
        public static string TextAbbreviationYL3 {
            get {
                return ResourceManager.GetString("TextAbbreviationYL3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YR1, modul, nombre de caractères: 3 character ähnelt.
        /// </summary>
        public static string TextAbbreviationYR1 {
            get {
                return ResourceManager.GetString("TextAbbreviationYR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YR2, modul, nombre de caractères: 3 character ähnelt.
        /// </summary>
        public static string TextAbbreviationYR2 {
            get {
                return ResourceManager.GetString("TextAbbreviationYR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absolute air humidity ähnelt.
        /// </summary>
        public static string TextAbsoluteLuftfeuchte {
            get {
                return ResourceManager.GetString("TextAbsoluteLuftfeuchte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Calculation with temperature and dewpoint sensor ähnelt.
        /// </summary>
        public static string TextAbsoluteLuftfeuchteDescription {
            get {
                return ResourceManager.GetString("TextAbsoluteLuftfeuchteDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add calculated sensor values ähnelt.
        /// </summary>
        public static string TextAddCalculatedSensorValues {
            get {
                return ResourceManager.GetString("TextAddCalculatedSensorValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ChargeName ähnelt.
        /// </summary>
        public static string TextAddChargeDisplayName {
            get {
                return ResourceManager.GetString("TextAddChargeDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ChargeMetaData ähnelt.
        /// </summary>
        public static string TextAddChargeMetaData {
            get {
                return ResourceManager.GetString("TextAddChargeMetaData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add to report ähnelt.
        /// </summary>
        public static string TextAddChargeToList {
            get {
                return ResourceManager.GetString("TextAddChargeToList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add columns and rows ähnelt.
        /// </summary>
        public static string TextAddColumnRowsTooltipDescription {
            get {
                return ResourceManager.GetString("TextAddColumnRowsTooltipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add columns and rows to report template ähnelt.
        /// </summary>
        public static string TextAddColumnRowsTooltipTitle {
            get {
                return ResourceManager.GetString("TextAddColumnRowsTooltipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device custom name ähnelt.
        /// </summary>
        public static string TextAddDeviceCustomName {
            get {
                return ResourceManager.GetString("TextAddDeviceCustomName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add solution used Device details ähnelt.
        /// </summary>
        public static string TextAddBrarerixSolutionUsedDeviceDetails {
            get {
                return ResourceManager.GetString("TextAddBrarerixSolutionUsedDeviceDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add used devices in solution ähnelt.
        /// </summary>
        public static string TextAddBrarerixSolutionUsedDeviceText {
            get {
                return ResourceManager.GetString("TextAddBrarerixSolutionUsedDeviceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add image ähnelt.
        /// </summary>
        public static string TextAddImage {
            get {
                return ResourceManager.GetString("TextAddImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add image from device or copy with context menu to metadata view ähnelt.
        /// </summary>
        public static string TextAddImageToolTipDescription {
            get {
                return ResourceManager.GetString("TextAddImageToolTipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Backup additional files like Report, images, notes ähnelt.
        /// </summary>
        public static string TextAdditionalContentBackup {
            get {
                return ResourceManager.GetString("TextAdditionalContentBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delete additional files from project directory ähnelt.
        /// </summary>
        public static string TextAdditionalDeleteProject {
            get {
                return ResourceManager.GetString("TextAdditionalDeleteProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Characteristic ähnelt.
        /// </summary>
        public static string TextAdditionalSensorsKennlinie {
            get {
                return ResourceManager.GetString("TextAdditionalSensorsKennlinie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logger datas ähnelt.
        /// </summary>
        public static string TextAdditonalSensorsValues {
            get {
                return ResourceManager.GetString("TextAdditonalSensorsValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [Project name] ähnelt.
        /// </summary>
        public static string TextAddNewReportProjectHeader {
            get {
                return ResourceManager.GetString("TextAddNewReportProjectHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die With addadditional project text ähnelt.
        /// </summary>
        public static string TextAddNewReportProjectTitle {
            get {
                return ResourceManager.GetString("TextAddNewReportProjectTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add metadata ähnelt.
        /// </summary>
        public static string TextAddProjectMetadata {
            get {
                return ResourceManager.GetString("TextAddProjectMetadata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add project name ähnelt.
        /// </summary>
        public static string TextAddProjectNameDescription {
            get {
                return ResourceManager.GetString("TextAddProjectNameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Project name: ähnelt.
        /// </summary>
        public static string TextAddProjectNameTitle {
            get {
                return ResourceManager.GetString("TextAddProjectNameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die sensor air humidity and temperatur to left side, air humidity sensor to 1 and temperature to 2! ähnelt.
        /// </summary>
        public static string TextAddSensorLeftSideMessage {
            get {
                return ResourceManager.GetString("TextAddSensorLeftSideMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die sensor humidity sensor to right sensor to 2! ähnelt.
        /// </summary>
        public static string TextAddSensorRightSideMessage {
            get {
                return ResourceManager.GetString("TextAddSensorRightSideMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Additionally metadata to report template ähnelt.
        /// </summary>
        public static string TextAddSnapToReportTemplate {
            get {
                return ResourceManager.GetString("TextAddSnapToReportTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add this measurement object to selected report template and save selected project. ähnelt.
        /// </summary>
        public static string TextAddThisChargeToSelectedReport {
            get {
                return ResourceManager.GetString("TextAddThisChargeToSelectedReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Additional measurement of sensors, also temperature delta between sensors and active sensors! ähnelt.
        /// </summary>
        public static string TextAdvancedVersionDescription {
            get {
                return ResourceManager.GetString("TextAdvancedVersionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An error occured during measurement list initializing. ähnelt.
        /// </summary>
        public static string TextAlreadyRunningBackgroundTask {
            get {
                return ResourceManager.GetString("TextAlreadyRunningBackgroundTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement list exception. ähnelt.
        /// </summary>
        public static string TextAlreadyRunningBackgroundTaskDetails {
            get {
                return ResourceManager.GetString("TextAlreadyRunningBackgroundTaskDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Measurement object name ähnelt.
        /// </summary>
        public static string TextAlteMaterialIdentifier {
            get {
                return ResourceManager.GetString("TextAlteMaterialIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Additional measurement sensor ähnelt.
        /// </summary>
        public static string TextAndereSensorGroessen {
            get {
                return ResourceManager.GetString("TextAndereSensorGroessen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Additional measurement of ground moistue! ähnelt.
        /// </summary>
        public static string TextAndereSensorGroessenDescription {
            get {
                return ResourceManager.GetString("TextAndereSensorGroessenDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An error occurred during the request, please try again later. ähnelt.
        /// </summary>
        public static string TextAnErrorOccurredDuringRequest {
            get {
                return ResourceManager.GetString("TextAnErrorOccurredDuringRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jetzt wird ein Request gemacht um zu überprüfen ob ein Sprachpaket für ihre gewählte Sprache auf dem Logger installiert ist, unter Umände wird ein Sprachpackage auf den geräte geladen. Das Feen des Programms ist für wenige Sekunden normal! ähnelt.
        /// </summary>
        public static string TextAnfrageWollenSprachenInstallieren {
            get {
                return ResourceManager.GetString("TextAnfrageWollenSprachenInstallieren", resourceCulture);
            }
        }
    }
}
