/*
 * Numbers the dialog workspaces the application can open, one per device family plus further
 * views. CH17 is 0 and therefore the default, while NO_WORKSPACE and its alias UNKNOWN are -111;
 * the second block of names are aliases sharing the device members' numbers.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public enum EDialogWorkspace
    {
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
        BL_UNI_12 = 22,

        BL_Novasina = BL_Dravivik,
        UNKNOWN = NO_WORKSPACE,
        /// <summary>
        /// APlus is 0, the CH17 workspace, not BL_A_PLUS (5) like MA_PLUS, BL_A_Plus and BlAplus.
        /// </summary>
        APlus = CH17,
        DevCH17 = CH17,
        H42 = BL_H_42,
        B2 = BL_Compact_B_2,
        MA_PLUS = BL_A_PLUS,
        TF_3 = BL_Compact_TF_3,
        RH_T_2 = BL_Compact_RHT,
        TFIR2 = BL_Compact_TF_IR_2,
        H4 = BL_H_40,
        HT_70 = BL_HT_70,
        E = BL_E,
        UNI_11 = BL_UNI_11,
        LG_17 = BL_LG_17,
        Bl_3 = BL_Compact_B3,
        BLE_APLUS2 = BL_A_PLUS_V2,
        BLE2 = B_LE_V2,
        H42_V2 = BL_Compact_H42_V2,
        BL_A_Plus = BL_A_PLUS,
        BL_Compact_B_3 = BL_Compact_B3,
        Bl_Compact_TF_IR2 = BL_Compact_TF_IR_2,
        Bl_Compact_TF = BL_Compact_TF_3,
        BL_Compact_RH_T = BL_Compact_RHT,
        /// <summary>
        /// The _TF aliases point at second-generation members: BL_H_42_TF is 14, BL_E_TF 13,
        /// BL_Aplus_TF 15.
        /// </summary>
        BL_H_42_TF = BL_Compact_H42_V2,
        BL_E_TF = B_LE_V2,
        BL_Aplus_TF = BL_A_PLUS_V2,
        BlAplus = BL_A_PLUS,
        BlAplusV2 = BL_A_PLUS_V2,
        BlESeries = BL_E,
        BlESeriesV2 = B_LE_V2,
        BlueSeriesH42 = BL_H_42,
        BlueSeriesH42V2 = BL_Compact_H42_V2,
        /// <summary>
        /// New values continue after BL_UNI_12 (22) from 23 to 41; the next free number is 42.
        /// </summary>
        CurrentWorkspace = 23,
        MainWorkspaceView = 24,
        Dialog05 = 25,
        OrionPlus = 26,
        UniexPlus = 27,
        BaePlus = 28,
        MplusPlus = 29,
        WagePlus = 30,
        RdgdPlus = 31,
        CmdPlus = 32,
        IrPlus = 33,
        NmePlus = 34,
        MSStat = 35,
        KpPlus = 36,
        MDiag = 37,
        WirelessDisplayPlus = 38,
        DisplayWagePlus = 39,
        OrionATPlus = 40,
        CrqsViewerView = 41,
    }
}
