/*
 * Maps sensor kinds to the ESondeTyp enum in two ways: from a material's measured-object and probe
 * strings, and from the runtime type of an ASensor instance. For a material, a combination
 * specific to wood or building material is tried first, and the general keyword table only after
 * that. Missing or blank strings give Unknown.
 */
namespace DraveLio.Model.Utilities
{
    using System;
    using System.Collections.Generic;

    using DraveLio.Interfaces.V1;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Model.Sensors;

    public class SondeTypConverter
    {
        public static ESondeTyp GetSondeTypeasEnum(ABrarerixMaterial material)
        {
            // A null material or a null measured object gives Unknown.
            if (material?.MessObject == null)
            {
                return ESondeTyp.Unknown;
            }

            string messObject = material.MessObject.ToUpper();
            // Trim and upper-case normalise the probe name; a whitespace-only probe becomes empty
            // and is rejected below.
            string sonde = material.Sonde?.Trim().ToUpper();

            if (string.IsNullOrEmpty(sonde))
            {
                return ESondeTyp.Unknown;
            }

            // A HOLZ or BAU object with a resistive or capacitive probe takes precedence over the
            // keyword table; every other pair falls through to it.
            ESondeTyp result = GetMaterialSpecificSensorType(messObject, sonde);
            if (result != ESondeTyp.Unknown)
            {
                return result;
            }

            return GetGeneralSensorType(sonde);
        }

        public static ESondeTyp GetSondeTypEnumFromASensor(ASensor sensor)
        {
            ESondeTyp val = ESondeTyp.Unknown;
            if (sensor == null)
            {
                return val;
            }

            // The type tests run in this fixed order and the first match wins; an unlisted
            // subclass of ASensor maps to Unknown.
            if (sensor is SensorMoistureWood)
            {
                val = ESondeTyp.Holzfeuchte;
            }
            else if (sensor is SensorMoistureBuilding)
            {
                val = ESondeTyp.Bauschutt;
            }
            else if (sensor is SensorTFIRBLLuftTemp)
            {
                val = ESondeTyp.TFIRBLLuftTemp;
            }
            else if (sensor is SensorMelexisIR)
            {
                val = ESondeTyp.MELEXISIR;
            }
            else if (sensor is SensorPT100)
            {
                val = ESondeTyp.PT100;
            }
            else if (sensor is SensorKTyp)
            {
                val = ESondeTyp.K_TYP;
            }
            else if (sensor is SensorAirFlow)
            {
                val = ESondeTyp.AIRFLOW;
            }
            else if (sensor is SensorPressure)
            {
                val = ESondeTyp.PRESSURE;
            }
            else if (sensor is SensorTFStick)
            {
                val = ESondeTyp.TFStick;
            }
            else if (sensor is SensorRFT28BL)
            {
                val = ESondeTyp.RFT28BL;
            }
            else if (sensor is SensorSHT)
            {
                val = ESondeTyp.SHT;
            }
            else if (sensor is SensorB55)
            {
                val = ESondeTyp.B55;
            }
            else if (sensor is SensorIR40)
            {
                val = ESondeTyp.IR40;
            }
            else if (sensor is SensorRHT37BL)
            {
                val = ESondeTyp.RHT37BL;
            }
            else
            {
                val = ESondeTyp.Unknown;
            }

            return val;
        }

        private static ESondeTyp GetGeneralSensorType(string sonde)
        {
            // The table is rebuilt on every call and matches keys case-insensitively. Some
            // keywords share a result: RHT_IR_SENSOR also yields TFIRBLLuftTemp, and
            // IR_40_BL_TF_IR_BL also yields IR40. The collection initializer would throw if two
            // keyword constants had equal text.
            var sensorMap = new Dictionary<string, ESondeTyp>(StringComparer.OrdinalIgnoreCase)
            {
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.SHT_SENSOR, ESondeTyp.SHT },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.TF_SICK_SENSOR, ESondeTyp.TFStick },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.TF_IR_BL_SENSOR, ESondeTyp.TFIRBLLuftTemp },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.B55_SENSOR, ESondeTyp.B55 },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.MELEXISIR_SENSOR, ESondeTyp.MELEXISIR },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.PT100_SENSOR, ESondeTyp.PT100 },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.K_TYPE_SENSOR, ESondeTyp.K_TYP },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.AIRFLOW_SENSOR, ESondeTyp.AIRFLOW },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.PRESSURE_SENSOR, ESondeTyp.PRESSURE },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.RHT_37_BL_SENSOR, ESondeTyp.RHT37BL },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.RHT_IR_SENSOR, ESondeTyp.TFIRBLLuftTemp },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.RFT_28_BL_SENSOR, ESondeTyp.RFT28BL },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.IR_40, ESondeTyp.IR40 },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.IR_40_BL_TF_IR_BL, ESondeTyp.IR40 },
                { DraveLio.Interfaces.V1.Sensors.SensorKeyWord.TEMPCOMPENSATION, ESondeTyp.Tempcompensation },
            };

            if (!sensorMap.TryGetValue(sonde, out var result))
            {
                return ESondeTyp.Unknown;
            }

            return result;
        }

        /// <summary>
        /// Both arguments arrive upper-cased and trimmed from GetSondeTypeasEnum, so the
        /// comparisons are exact. For example, "holz" with " kapazitiv " yields Holzfeuchte, and
        /// "BAU" with "WIDERSTAND" yields Bauschutt.
        /// </summary>
        private static ESondeTyp GetMaterialSpecificSensorType(string messobjectName, string sonde)
        {
            if (messobjectName == "HOLZ")
            {
                if (sonde == "WIDERSTAND" || sonde.ToUpper() == "KAPAZITIV")
                {
                    return ESondeTyp.Holzfeuchte;
                }
            }
            else if (messobjectName == "BAU")
            {
                if (sonde == "WIDERSTAND" || sonde.ToUpper() == "KAPAZITIV")
                {
                    return ESondeTyp.Bauschutt;
                }
            }

            return ESondeTyp.Unknown;
        }
    }
}
