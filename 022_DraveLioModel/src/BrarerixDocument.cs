using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// An image imported from a CH17 device. Its metadata names the project, the charge and the
    /// memory (EEPROM or SDCARD) it belongs to.
    /// </summary>
    [DataContract(Name = nameof(BrarerixDocument), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixDocument : ABrarerixDatei
    {
        [DataMember(Name = "ProjectGuid", Order = 1)]
        public string ProjectGuid { get; set; }

        [DataMember(Name = "Memory", Order = 1)]
        public string Memory { get; set; }
    }
}
