namespace DraveLio.Interfaces.V1.Enums
{
    public enum EDialogWorkspace
    {
        /// <summary>
        /// NO_WORKSPACE is negative so it stays clear of the indexes; CH17 is 0, so
        /// default(EDialogWorkspace) is CH17, not NO_WORKSPACE.
        /// </summary>
        NO_WORKSPACE = -111,
        CH17 = 0,

        BL_Compact_B_2 = 1,

        BL_Compact_TF_3 = 2,

        BL_Compact_TF_IR_2 = 3,

        BL_Compact_RHT = 4,

        BL_A_PLUS = 5,

        BL_LG_17 = 6,

        BL_UNI_11 = 7,

        BL_H_42 = 8,

        BL_H_40 = 9,

        BL_HT_70 = 10,

        BL_E = 11,

        BL_Compact_B3 = 12,

        B_LE_V2 = 13,

        BL_Compact_H42_V2 = 14,

        BL_A_PLUS_V2 = 15,

        BL_Dravivik = 16,

        BL_HT_70_V2 = 17,

        BL_TF_4 = 18,

        BL_H40_V2 = 19,

        BL_RHT_V2 = 20,

        BL_TF_IR_3 = 21,
        BL_UNI_12 = 22

    }
}
