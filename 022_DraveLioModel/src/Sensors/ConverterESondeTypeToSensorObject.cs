/*
 * Maps between ESondeTyp values and concrete ASensor subclasses, in both directions.
 * ConvertSensorEnumToObject reads the probe type from a material, using KeinTyp when the material
 * is null. It builds the sensor through ConverterSensor and then attaches the material.
 * ConverterSensor creates a fresh instance on each call and sets its location from the given side
 * before returning it. ConvertSensorTypeToEnum goes back from an instance to the enum by exact
 * runtime type, so a class derived from a listed sensor falls through to KeinTyp.
 */
using DraveLio.Interfaces.V1.Enums;
using System;

namespace DraveLio.Model.Sensors
{
    /// <summary>
    /// Convert the esonetype to a sensor object
    /// </summary>
    public class ConverterESondeTypeToSensorObject
    {
        /// <summary>
        /// Convert enum to sensor object
        /// </summary>
        /// <param name="material">BrarerixMaterial object</param>
        /// <param name="sensorSide">ESensorSide</param>
        public ASensor ConvertSensorEnumToObject(ABrarerixMaterial material, ESensorSide sensorSide)
        {
            // KeinTyp is the fallback, so a null material still produces a sensor through the
            // default branch of ConverterSensor.
            ESondeTyp sondenTyp = ESondeTyp.KeinTyp;
            if (null != material)
            {
                sondenTyp = material.ESondeTyp;
            }

            ASensor sensor = ConverterSensor(sondenTyp, sensorSide);
            // The material is assigned even when it is null, so Material always mirrors the
            // argument. ConverterSensor assigns a new object in every branch, so sensor is never
            // null here.
            sensor.Material = material;

            return sensor;
        }

        /// <summary>
        /// Convert the esonetype to a sensor object 
        /// </summary>
        /// <param name="esondevalue">ESonde type</param>
        /// <param name="sensorSide">ESensorSide</param>
        public ASensor ConverterSensor(ESondeTyp esondevalue, ESensorSide sensorSide)
        {
            ASensor sensor;
            // Any value not listed here, KeinTyp included, falls to SensorNoType, so the caller
            // always gets a usable object.
            switch (esondevalue)
            {
                case ESondeTyp.IRSonde:
                    sensor = new SensorB55();
                    break;

                case ESondeTyp.Pressure:
                    sensor = new SensorPressure();
                    break;

                case ESondeTyp.KTyp:
                    sensor = new SensorKTyp();
                    break;

                case ESondeTyp.MelexisIR:
                    sensor = new SensorMelexisIR();
                    break;

                case ESondeTyp.RHT37BL:
                    sensor = new SensorRHT37BL();
                    break;

                case ESondeTyp.RFT28BL:
                    sensor = new SensorRFT28BL();
                    break;

                case ESondeTyp.PT100:
                    sensor = new SensorPT100();
                    break;

                case ESondeTyp.TFIRBLLuftTemp:
                    sensor = new SensorTFIRBLLuftTemp();
                    break;

                case ESondeTyp.IR40:
                    sensor = new SensorIR40();
                    break;

                case ESondeTyp.TFStick:
                    sensor = new SensorTFStick();
                    break;

                case ESondeTyp.AirFlow:
                    sensor = new SensorAirFlow();
                    break;

                case ESondeTyp.SHT:
                    sensor = new SensorSHT();
                    break;

                case ESondeTyp.HolzHFMois:
                    sensor = new SensorMoistureWood();
                    break;

                case ESondeTyp.BauHFMoist:
                    sensor = new SensorMoistureBuilding();
                    break;

                // HOBO_IR is built as the same SensorIR40 class as IR40.
                case ESondeTyp.HOBO_IR:
                    sensor = new SensorIR40();
                    break;


                default:
                    sensor = new SensorNoType();
                    break;
            }

            // The location is set after the switch, so every branch, including the default,
            // carries the requested side.
            sensor.SetSensorLocation(sensorSide);
            return sensor;
        }
        /// <summary>
        /// Convert the sensor object to a esondetype
        /// </summary>
        /// <param name="sensor">Sensor</param>
        public ESondeTyp ConvertSensorTypeToEnum(ASensor sensor)
        {
            // A null sensor returns KeinTyp rather than throwing.
            ESondeTyp esondeTyp = ESondeTyp.KeinTyp;
            if (null == sensor)
            {
                return esondeTyp;
            }

            // The checks run in order and the first match wins. For example, a SensorPT100 fails
            // the first four comparisons and then yields PT100.
            if (sensor.GetType() == typeof(SensorB55))
            {
                esondeTyp = ESondeTyp.IRSonde;
            }
            else if (sensor.GetType() == typeof(SensorPressure))
            {
                esondeTyp = ESondeTyp.Pressure;
            }
            else if (sensor.GetType() == typeof(SensorKTyp))
            {
                esondeTyp = ESondeTyp.KTyp;
            }
            else if (sensor.GetType() == typeof(SensorMelexisIR))
            {
                esondeTyp = ESondeTyp.MelexisIR;
            }
            else if (sensor.GetType() == typeof(SensorPT100))
            {
                esondeTyp = ESondeTyp.PT100;
            }
            else if (sensor.GetType() == typeof(SensorTFIRBLLuftTemp))
            {
                esondeTyp = ESondeTyp.TFIRBLLuftTemp;
            }
            else if (sensor.GetType() == typeof(SensorRHT37BL))
            {
                esondeTyp = ESondeTyp.RHT37BL;
            }
            else if (sensor.GetType() == typeof(SensorIR40))
            {
                esondeTyp = ESondeTyp.IR40;
            }
            else if (sensor.GetType() == typeof(SensorTFStick))
            {
                esondeTyp = ESondeTyp.TFStick;
            }
            else if (sensor.GetType() == typeof(SensorAirFlow))
            {
                esondeTyp = ESondeTyp.AirFlow;
            }
            else if (sensor.GetType() == typeof(SensorSHT))
            {
                esondeTyp = ESondeTyp.SHT;
            }
            else if (sensor.GetType() == typeof(SensorMoistureWood))
            {
                esondeTyp = ESondeTyp.HolzHFMois;
            }
            else if (sensor.GetType() == typeof(SensorMoistureBuilding))
            {
                esondeTyp = ESondeTyp.BauHFMoist;
            }
            else if (sensor.GetType() == typeof(SensorRFT28BL))
            {
                esondeTyp = ESondeTyp.RFT28BL;
            }
            else if (sensor.GetType() == typeof(SensorIR40))
            {
                esondeTyp = ESondeTyp.HOBO_IR;
            }
            else
            {
                // This covers SensorNoType and any unlisted type. For example, KeinTyp becomes
                // SensorNoType in ConverterSensor and maps back to KeinTyp here.
                esondeTyp = ESondeTyp.KeinTyp;
            }
            return esondeTyp;
        }
    }
}
