using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// Address of the client the measurements are made for.
    /// </summary>
    [DataContract(Name = "ClientAdress", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class ClientAdress : ACommonAdress
    {
        public override EDataEntryType DataCategory => EDataEntryType.ClientAdress;
    }
}
