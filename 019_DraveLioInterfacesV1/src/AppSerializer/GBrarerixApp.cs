using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.AppSerializer
{
    /// <summary>
    /// The contract name differs from the class name, so serialized data uses
    /// "BrarerixApplication".
    /// </summary>
    [DataContract(Name = "BrarerixApplication")]
  public class GBrarerixApp
  {

  }
}
