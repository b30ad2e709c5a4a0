using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.JSON;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Reprsents a single Sensor Material
    /// </summary>
    public interface IBrarerixSensor
    {
        /// <summary>
        /// Raised when a sensor property changes, so bound views can refresh.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// AdditionalSettings goes together with the HasAdditonalSetting flag.
        /// </summary>
        string AdditionalSettings
        {
            get; set;
        }

        /// <summary>
        /// Caption of the sensor.
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Custom material identifier and its tooltip.
        /// </summary>
        string CustomMaterialId { get; }

        string CustomMaterialIdToolTip { get; }

        /// <summary>
        /// Description of material as it is in table [MessObjekte]
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Longer form of the description.
        /// </summary>
        string DescriptionLarge { get; }

        /// <summary>
        /// Holds data members not known to this contract for round-trip serialization.
        /// </summary>
        ExtensionDataObject ExtensionData { get; set; }

        bool HasAdditonalSetting
        {
            get; set;
        }

        /// <summary>
        /// Image path of the sensor.
        /// </summary>
        string ImagePath { get; set; }

        /// <summary>
        /// This is to specific measurement sensors that share a
        /// unique measurement results. These two specific kind of
        /// sensors are: DifferenDruck, Geschwindigkeit, when Material
        /// Pitot Rohr was selected for measuring
        /// </summary>
        bool IsBoundToVelocitySensor
        {
            get; set;
        }

        /// <summary>
        /// Whether the sensor is selected.
        /// </summary>
        bool IsSelected
        {
            get; set;
        }

        /// <summary>
        /// Whether the sensor type is valid.
        /// </summary>
        bool IsValidSensorTyp { get; }

        /// <summary>
        /// Manufacturer of the sensor.
        /// </summary>
        string Manufacturer
        {
            get; set;
        }

        /// <summary>
        /// Kepts the Sorte/Material selected for the current Material
        /// </summary>
        string MaterialSorteName
        {
            get;
        }

        /// <summary>
        /// Name of the sensor and its details.
        /// </summary>
        string Name { get; }

        string NameDetails { get; }

        /// <summary>
        /// Read-only; changed through SetSensorLocation.
        /// </summary>
        ESensorSide SensorLocation { get; }

        /// <summary>
        /// Orientation of the sensor.
        /// </summary>
        string SensorOrientation
        {
            get;
        }

        /// <summary>
        /// Probe type identifier of the sensor.
        /// </summary>
        ESondeTyp SensorTypId
        {
            get;
        }

        /// <summary>
        /// Url to Oscar 030 or 028 or 043 probe page
        /// </summary>
        string SensorUrl
        {
            get;
        }

        /// <summary>
        /// Based on SensorDataPacket and its sensor
        /// AsamDeviceMaterialDescription this property
        /// will be set extacly after the ionitialisation
        /// of the device. Normallay for each MaterialId
        /// there is specific material (Kugelkopf Sonde ID == 62)
        /// that who can be made with efferent Type and come then
        /// with vaious material name as Sorte. For this reason beside
        /// the namme of the material we should also keep the custom
        /// Material selected. Not that this property in only specific
        /// if the MaterialKugelKopfSonde in current Probe should be
        /// cahsed since query a devic eeprom is the  name of the material ID
        /// and only this propety can be used for selection from list
        /// </summary>
        string SorteCustomName { get; }

        /// <summary>
        /// Value number of the sensor.
        /// </summary>
        int ValueNumber { get; }

        /// <summary>
        /// Location where the Sensor will be drawn,
        /// sensor could be draawn on y Axis or second y
        /// Axis
        /// </summary>
        EYAxisLocation YAxisLocation
        {
            get;
        }

        /// <summary>
        /// Returns an object, so callers must cast the copy.
        /// </summary>
        object Clone();

        /// <summary>
        /// Equals and GetHashCode are declared together; any override must keep them consistent.
        /// </summary>
        bool Equals(object obj);

        /// <summary>
        /// Typed access to the API of a concrete sensor.
        /// </summary>
        T GetAPI<T>() where T : class;

        /// <summary>
        /// Series name depends on the unit system passed in.
        /// </summary>
        string GetFriendlySeriesNameByGivenSensor(ESystemMeasurement unitSystem);

        int GetHashCode();

        /// <summary>
        /// Number of decimal places for the given axis settings.
        /// </summary>
        int GetNachkommaStellen(BrarerixAppAxisSettings axisSetting);

        /// <summary>
        /// Answers from YAxisLocation and SensorLocation.
        /// </summary>
        bool IsLeftAxis();

        /// <summary>
        /// True for pressure sensors.
        /// </summary>
        bool IsPressureSensor();

        bool IsRightAxis();

        /// <summary>
        /// The only setter for SensorLocation.
        /// </summary>
        void SetSensorLocation(ESensorSide eSensorSide);

        /// <summary>
        /// The only setter for YAxisLocation.
        /// </summary>
        void SetSensorYAxisLocation(EYAxisLocation eAxisLocation);
    }
}
