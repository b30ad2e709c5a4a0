namespace DraveLio.Interfaces.V1.SerialPorts
{
    /// <summary>
    /// Connected device types. Members after CH_17 number upward from zero by their order, so new
    /// members belong at the end.
    /// </summary>
    public enum EBrarerixDeviceType
    {
        /// <summary>
        /// Negative so it never collides with an automatically numbered type.
        /// </summary>
        NO_DEVICE = -111,

        CH_17 = 0,

        BL_Compact_B_2,

        BL_Compact_TF_3,

        BL_Compact_TF_IR_2,

        BL_Compact_RHT,

        BL_A_PLUS,

        BL_LG_17,

        BL_UNI_11,


        BL_H_42,


        BL_H_40,


        BL_HT_70,

        BL_E,

        BL_Compact_B3,

        B_LE_V2,
        BL_Compact_H42_V2,

        BL_A_PLUS_V2,

        BL_Novasina,

        BL_HT_70_V2,

        BL_TF_4,

        BL_H40_V2,

        BL_RHT_V2,

        BL_TF_IR_3,

        BL_UNI_12,
    }
}
