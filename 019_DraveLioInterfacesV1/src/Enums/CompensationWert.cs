using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// The values are explicit, and changing them changes what gets stored.
    /// </summary>
    [DataContract]
    public enum CompensationWert
    {
        [EnumMember(Value="EmissionsWert")]EmissionsWert = 108, //'l' for stored and by r displayed window values
        [EnumMember(Value="TempCompensation")]TempCompensation = 109, //'m' for stored and by r displayed window values
        [EnumMember(Value="MANUAL_TEMPERATURE_COMPENSATION")]MANUAL_TEMPERATURE_COMPENSATION = 0,
        [EnumMember(Value="AUTOMATIC_TEMPERATURE_COMPENSATION")]AUTOMATIC_TEMPERATURE_COMPENSATION = 1,
        IRG_Comp = EmissionsWert,
        IRK_Comp = TempCompensation,
        Manual = MANUAL_TEMPERATURE_COMPENSATION,
        Sensor = AUTOMATIC_TEMPERATURE_COMPENSATION,
    };
}
