using System.Runtime.Serialization;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Model
{
    /// <summary>
    /// Base of the settings a measurement series keeps; the contract takes unknown elements as
    /// extension data, so settings saved by later versions survive a load and save.
    /// </summary>
    [DataContract(Name = "AMessSettings")]
    public abstract class AMessSettings : BindableBase, IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
