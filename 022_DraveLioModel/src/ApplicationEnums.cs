using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// The enum member values are the serialized text, including their spelling. Changing a value
    /// breaks existing saved data.
    /// </summary>
    [DataContract]
    public enum EDataEntryType
    {
        [EnumMember(Value = "Unknkown")]
        Unknkown,

        [EnumMember(Value = "ClientAdress")]
        ClientAdress,

        [EnumMember(Value = "BillingAddress")]
        BillingAddress,

        [EnumMember(Value = "MeasurmentSite")]
        MeasurmentSite,

        [EnumMember(Value = "OtherMeasurementData")]
        OtherMeasurementData,

        [EnumMember(Value = "MessReihe")]
        MessReihe,

        [EnumMember(Value = "MessReiheContainer")]
        MessReiheContainer,

        [EnumMember(Value = "ProjectUserSettings")]
        ProjectUserSettings,

        // items of the project tree without a saved form of their own
        Material,
        Add,

        // other names of the members above, as the tree converters use them (same icons)
        Client = ClientAdress,
        Bill = BillingAddress,
        Site = MeasurmentSite,
        Other = OtherMeasurementData,
        Measure = MessReihe,
        Log = MeasurmentSite,
        Graph = BillingAddress,
        Property = OtherMeasurementData,
        Measurement = MessReihe,
        SessionConfiguration = MessReiheContainer,
        GeneralAdvertorial = ProjectUserSettings,
    }

    /// <summary>
    /// Manual compensation is 0, which is also the default value of the enum.
    /// </summary>
    public enum EPressureCompType
    {
        MANUAL_PRESSURE_COMPENSATION = 0,
        AUTOMATIC_PRESSURE_COMPENSATION
    };
}
