using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// Address the measurement work is billed to.
    /// </summary>
    [DataContract(Name = "BillingAdress", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BillingAdress : ACommonAdress
    {
        public override EDataEntryType DataCategory => EDataEntryType.BillingAddress;
    }
}
