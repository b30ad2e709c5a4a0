using System;

using Newtonsoft.Json;

namespace DraveLio.Interfaces.V1.JSON
{
    /// <summary>
    /// The JSON header that starts each charge measurement file: the measurement mode, the
    /// materials and sensors of both channels and the temperature compensation. The names follow
    /// the keys written by the devices.
    /// </summary>
    public abstract class AJsonChargeConfig : ICloneable
    {
        [JsonProperty(Order = 0)]
        public virtual string GUID { get; set; }

        public string uuid { get; set; }

        public string creationDate { get; set; }

        public string devSerNum { get; set; }

        /// <summary>
        /// Measurement mode, the value of EMeasMode.
        /// </summary>
        public int mode { get; set; }

        public int columns { get; set; }

        public int rows { get; set; }

        public int matIDL0 { get; set; }
        public int matIDL1 { get; set; }
        public int matIDL2 { get; set; }
        public int matIDL3 { get; set; }
        public int matIDL4 { get; set; }

        public int matIDR0 { get; set; }
        public int matIDR1 { get; set; }
        public int matIDR2 { get; set; }
        public int matIDR3 { get; set; }
        public int matIDR4 { get; set; }

        public int sensorIDL { get; set; }

        public int sensorIDR { get; set; }

        public int valNumL { get; set; }

        public int valNumR { get; set; }

        /// <summary>
        /// 0 = manual temperature compensation, 1 = by sensor.
        /// </summary>
        public int kindOfCompTempL { get; set; }

        public int kindOfCompTempR { get; set; }

        /// <summary>
        /// Manual compensation temperature in tenths of a degree.
        /// </summary>
        public int manCompTempL { get; set; }

        public int manCompTempR { get; set; }

        public int kindOfCompPressure { get; set; }

        public int manCompPressure { get; set; }

        /// <summary>
        /// Shape and size of the measured piece, used for volume flow.
        /// </summary>
        public int kindOfShape { get; set; }

        public double radius { get; set; }

        public double width { get; set; }

        public double height { get; set; }

        public int isLastSelected { get; set; }

        public int isCreatedByDraveLio { get; set; }

        public string GUIDChargenVorlage { get; set; }

        public string ChargeDescription { get; set; }

        public bool InverseVoltageEnabled { get; set; }

        /// <summary>
        /// Computed from the class itself, so it is left out of the JSON.
        /// </summary>
        [JsonIgnore]
        public abstract EChargeConfigType ConfigType { get; }

        public abstract string GetDisplayName();

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
