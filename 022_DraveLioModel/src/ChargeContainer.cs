using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// The documents that belong to one charge. Listed as known type of the saved applications;
    /// nothing else in the program uses it.
    /// </summary>
    [DataContract(Name = nameof(ChargeContainer), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class ChargeContainer
    {
        [DataMember(Name = "ChargeGuid", Order = 1)]
        public string ChargeGuid { get; set; }

        [DataMember(Name = "Documents", Order = 1)]
        public List<BrarerixDocument> Documents { get; set; } = new List<BrarerixDocument>();
    }
}
