/*
 * Stores the charge configuration that is sent as JSON, together with the sensors of both
 * measuring channels and the storage date. The full constructor also copies settings of the
 * second-channel sensor into the JSON config: its material id and, when matIDR1 is not
 * Int16.MinValue, either the temperature compensation of a wood moisture sensor or the pressure
 * compensation of an air flow sensor. Any exception during this copy is logged and swallowed, so
 * the object is still built.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Model.Sensors;
using System;
using System.Runtime.Serialization;

namespace DraveLio.Model.MessDaten
{
    /// <summary>
    /// JsonKonfigObjekt ist als JSon formatiert und wird an die Firmwarekomponente übermittelt.
    /// CreationDate ist das Ablagedatum des KonfigObject in der Charge.
    /// </summary>
    [DataContract(Name = "BrarerixChargeCONFDataType", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.MessDaten")]
    public class ChargeConfData : AbstractChargeData
    {
        public ChargeConfData()
        {
        }

        public ChargeConfData(AJsonChargeConfig aJsonChargeConfig, ASensor leftscreen, ASensor rightscreen, DateTime creationdate)
        {
            JsonConfig = aJsonChargeConfig;
            SensorFirstMessKanal = leftscreen;
            SensorSecondMessKanal = rightscreen;
            m_CreationDate = creationdate;
            try
            {
                // With no right sensor, material or material id, nothing is copied and the JSON
                // config keeps its previous right-channel values.
                if (rightscreen?.Material?.Id == null) { return; }

                JsonConfig.matIDR0 = rightscreen.Material.Id;

                if (JsonConfig.matIDR1 != Int16.MinValue)
                {
                    // es könnte eine Holzfeuchte am 2.Kanal sein
                    if (rightscreen != null && rightscreen.GetType() == typeof(SensorMoistureWood))
                    {
                        if ((rightscreen as SensorMoistureWood)?.TemperatureCompensation?.GetType() == typeof(ManualTempCompensation))
                        {
                            ManualTempCompensation mtc = (rightscreen as SensorMoistureWood)?.TemperatureCompensation as ManualTempCompensation;
                            if (mtc != null)
                            {
                                // Temperature is sent in tenths: a compensation of 20.5 is sent as
                                // 205.
                                JsonConfig.manCompTempR = (short)(mtc.Compensation * 10);
                            }
                        }
                        else if ((rightscreen as SensorMoistureWood)?.TemperatureCompensation?.GetType() == typeof(AutomaticTempCompensation))
                        {
                            AutomaticTempCompensation mtc = (rightscreen as SensorMoistureWood)?.TemperatureCompensation as AutomaticTempCompensation;
                            JsonConfig.kindOfCompTempR = mtc.KindOfAutomaticTemperatureCompensation;
                        }
                    }
                    else if (rightscreen is SensorAirFlow) // es könnte auch der L_Strömungssesor am 2.Kanal sein
                    {
                        SensorAirFlow lKanal = rightscreen as SensorAirFlow;
                        if (lKanal != null && lKanal.PressureCompensation is ManualCompensationPressure)
                        {
                            // Manual pressure compensation is flagged 0 and sent with its value;
                            // automatic compensation is flagged 1 and the manual value is cleared
                            // to 0.
                            JsonConfig.kindOfCompPressure = 0;
                            JsonConfig.manCompPressure = (lKanal.PressureCompensation as ManualCompensationPressure).Value;
                        }
                        else if (lKanal != null && lKanal.PressureCompensation is AutoCompensationPressure)
                        {
                            JsonConfig.kindOfCompPressure = 1;
                            JsonConfig.manCompPressure = 0;
                        }
                    }
                }
            }
            catch (Exception ex) { BrarerixLogger.LogBook.LogEntry("BrarerixChargeCONFDataType(203x)", ex, ""); }
        }

        public override object Clone()
        {
            return DeepClone(this);
        }
    }
}
