using System;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Model.Projects;
using DraveLio.Model.Projects.BlueDevices;
using DraveLio.Model.Sensors;
using DraveLio.Model.Utilities;

namespace DraveLio.Model.JSONTODEVICE
{
    /// <summary>
    /// Maps a charge to the JSON configuration that is written into its .MES/.CON file and sent to
    /// the device: the configuration class follows the project type, the values the charge.
    /// </summary>
    public static class BrarerixProjectToJSONHelper
    {
        /// <summary>
        /// Starts from the configuration the charge was read with (so fields the charge does not
        /// hold, such as the further material ids, stay as they were) and sets what the charge
        /// holds: identity, mode, grid, selection, name, sensors and their compensation.
        /// </summary>
        public static AJsonChargeConfig GetChargeJsonConfigurationData(ABrarerixProject project, ABrarerixCharge charge)
        {
            if (charge == null)
            {
                return null;
            }

            var configType = project is BrarerixEEPromProject ? typeof(JsonEEPROMChargeConfig)
                : project is BrarerixLogProject ? typeof(JsonLogChargeConfig)
                : project is BrarerixGraphProject ? typeof(JsonGraphChargeConfig)
                : project is ABlueSeriesProject ? typeof(JsonBlueSeriesChargeConfig)
                : typeof(JsonSDCardChargeConfig);

            // The configuration is copied field by field through its JSON form, so the stored one
            // stays unchanged and another configuration class can take its values.
            var stored = charge.ChargeFileConfigData?.JsonConfig ?? charge.ChargeFileCsvData?.JsonConfig;
            var config = stored == null
                ? (AJsonChargeConfig)Activator.CreateInstance(configType)
                : (AJsonChargeConfig)Newtonsoft.Json.JsonConvert.DeserializeObject(Newtonsoft.Json.JsonConvert.SerializeObject(stored), configType);

            config.GUID = charge.GUID;
            config.uuid = charge.UUID;
            config.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(charge.CreationDateTime);
            config.mode = (int)charge.MessModus;
            config.columns = charge.ColumnGrid.Columns;
            config.rows = charge.ColumnGrid.Rows;
            config.isLastSelected = charge.IsChargeSelected ? 1 : 0;
            config.isCreatedByDraveLio = charge.IsCreatedByDraveLio ? 1 : 0;
            config.GUIDChargenVorlage = charge.GUIDChargenVorlage;
            config.ChargeDescription = charge.ChargeDescription;
            config.InverseVoltageEnabled = charge.InverseVoltageEnabled;

            switch (config)
            {
                case JsonEEPROMChargeConfig eeprom:
                    eeprom.displayName = charge.Name;
                    eeprom.pGUID = project?.GUID;
                    break;
                case JsonLogChargeConfig log:
                    log.name = charge.Name;
                    break;
                case JsonGraphChargeConfig graph:
                    graph.displayName = charge.Name;
                    break;
                case JsonBlueSeriesChargeConfig blue:
                    blue.displayName = charge.Name;
                    break;
                case JsonSDCardChargeConfig sdCard:
                    sdCard.displayName = charge.Name;
                    break;
            }

            if (charge.SensorFirstMessKanal != null)
            {
                config.sensorIDL = (int)charge.SensorFirstMessKanal.SensorTypId;
                config.matIDL0 = charge.SensorFirstMessKanal.Material?.Id ?? config.matIDL0;
                SetTemperatureCompensation(charge.SensorFirstMessKanal, config, true);
            }

            if (charge.SensorSecondMessKanal != null)
            {
                config.sensorIDR = (int)charge.SensorSecondMessKanal.SensorTypId;
                config.matIDR0 = charge.SensorSecondMessKanal.Material?.Id ?? config.matIDR0;
                SetTemperatureCompensation(charge.SensorSecondMessKanal, config, false);
            }

            return config;
        }

        /// <summary>
        /// The inverse of ModelUtilities.GetTempCompensation: the manual value is sent in tenths
        /// of a degree, an automatic compensation as its kind.
        /// </summary>
        private static void SetTemperatureCompensation(ASensor sensor, AJsonChargeConfig config, bool isLeftChannel)
        {
            switch ((sensor as ASensorWithTempCompensation)?.TemperatureCompensation)
            {
                case ManualTempCompensation manual when isLeftChannel:
                    config.kindOfCompTempL = ATemperaturComp.MANUAL_TEMPERATURE_COMPENSATION;
                    config.manCompTempL = (int)(manual.Compensation * 10);
                    break;
                case ManualTempCompensation manual:
                    config.kindOfCompTempR = ATemperaturComp.MANUAL_TEMPERATURE_COMPENSATION;
                    config.manCompTempR = (int)(manual.Compensation * 10);
                    break;
                case AutomaticTempCompensation automatic when isLeftChannel:
                    config.kindOfCompTempL = automatic.KindOfAutomaticTemperatureCompensation;
                    break;
                case AutomaticTempCompensation automatic:
                    config.kindOfCompTempR = automatic.KindOfAutomaticTemperatureCompensation;
                    break;
            }
        }
    }
}
