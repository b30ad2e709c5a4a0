using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// Address of the place where the measurements are made.
    /// </summary>
    [DataContract(Name = "MeasurementSite", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class MeasurementSite : ACommonAdress
    {
        public override EDataEntryType DataCategory => EDataEntryType.MeasurmentSite;
    }
}
