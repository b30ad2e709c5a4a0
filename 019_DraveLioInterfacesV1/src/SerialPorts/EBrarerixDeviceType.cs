/*
 * Numbers the device kinds the serial layer can report. Several alias names share one value, and
 * separate numbered blocks start at 100 and at 110.
 */
namespace DraveLio.Interfaces.V1.SerialPorts
{
    public enum EBrarerixDeviceType
    {
        NO_DEVICE = -111,

        /// <summary>
        /// From CH_17 = 0, each member up to BL_UNI_12 takes the next value implicitly, for example
        /// BL_Compact_B_2 = 1 and BL_UNI_12 = 22. Inserting or reordering one of them shifts every
        /// later number.
        /// </summary>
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
        /// <summary>
        /// Aliases reuse existing values, so BL_H_42_2 equals BL_Compact_H42_V2 (14). ToString on
        /// such a value may return either name.
        /// </summary>
        BL_H_42_2 = BL_Compact_H42_V2,
        BL_SENSOR_B3 = BL_Compact_B3,
        BRARERIX_BLUE_SERIE_APLUS_V2 = BL_A_PLUS_V2,
        BlAplus = BL_A_PLUS,
        Blh42 = BL_H_42,
        BlueV2Type = B_LE_V2,
        NoH42Serial = NO_DEVICE,
        UnknownSerial = NO_DEVICE,
        NOT_IDENTIFIED = -1,
        HydrometteUsb = 100,
        GHMLCDecoder = 101,
        eBluetoothSensor = 102,
        OrionPlus = 110,
        UniexPlus = 111,
        BaePlus = 112,
        MPlus = 113,
        WagePlus = 114,
        RdgdPlus = 115,
        CmdPlus = 116,
        IrPlus = 117,
        NmePlus = 118,
        MSp = 119,
        KpPlus = 120,
        LfMPlus = 121,
        WplusDisplayPlus = 122,
        DisplayWagePlus = 123,
        OrionATPlus = 124,
    }
}
