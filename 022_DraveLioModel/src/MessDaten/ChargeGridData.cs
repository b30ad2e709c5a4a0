/*
 * Grid-based charge data that stores its config, two sensors and creation date, and clones itself
 * through DeepClone.
 */
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Model;
using System;
using System.Runtime.Serialization;

namespace DraveLio.Model.MessDaten
{
    [DataContractAttribute(Name = "BrarerixChargeGRIDDataType", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.MessDaten")]
    public class ChargeGridData : AbstractChargeData, System.ComponentModel.INotifyPropertyChanged, System.ICloneable
    {
        public ChargeGridData(AJsonChargeConfig aJsonChargeConfig, ASensor leftscreen, ASensor rightscreen, DateTime creationdate)
        {
            // Unlike ChargeCsvData, the sensors are assigned through properties rather than
            // fields.
            this.JsonConfig = aJsonChargeConfig;
            this.SensorFirstMessKanal = leftscreen;
            this.SensorSecondMessKanal = rightscreen;
            this.m_CreationDate = creationdate;
        }

        public override object Clone()
        {
            // Uses DeepClone instead of the shallow MemberwiseClone used by ChargeCsvData.
            return this.DeepClone(this);
        }
    }
}
