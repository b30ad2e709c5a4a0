using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enum
{
    /// <summary>
    /// The values are explicit, and changing them changes what gets stored.
    /// </summary>
    [DataContract]
    public enum CompensationWert
    {
        [EnumMember(Value="EmissionsWert")]EmissionsWert = 108, //'l' for stored and by r displayed window values
        [EnumMember(Value="TempCompensation")]TempCompensation = 109, //'m' for stored and by r displayed window values
    };
}
