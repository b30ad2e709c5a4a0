using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// An image of the measured object, attached to a charge.
    /// </summary>
    [DataContract(Name = nameof(MessObjectImage), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class MessObjectImage : AMessObjectImage
    {
    }
}
