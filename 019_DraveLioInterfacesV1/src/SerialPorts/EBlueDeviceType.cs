#region using directives


#endregion

namespace DraveLio.Interfaces.V1.SerialPorts
{
    /// <summary>
    ///   Specifies the valid Blue unit devices.
    /// </summary>
    public enum EBlueDeviceType
    {
        /// <summary>
        ///   No device connected.
        /// </summary>
        NO_DEVICE,

        /// <summary>
        ///   CH-17 datalogger.
        /// </summary>
        CH_17 = -111,

        /// <summary>
        ///   Bluetooth compact B datalogger unit.
        /// </summary>
        BL_Compact_B_2 = 1,

        /// <summary>
        ///   Bluetooth compact TF datalogger unit.
        /// </summary>
        BL_Compact_TF_3,

        /// <summary>
        ///   Bluetooth compact TF-IR datalogger unit.
        /// </summary>
        BL_Compact_TF_IR_2,

        /// <summary>
        ///   Bluetooth compact RHT datalogger unit.
        /// </summary>
        BL_Compact_RHT,

        /// <summary>
        ///   Bluetooth A+ datalogger unit.
        /// </summary>
        BL_A_PLUS,

        /// <summary>
        ///   Bluetooth LG-17 datalogger unit.
        /// </summary>
        BL_LG_17,

        /// <summary>
        ///   Bluetooth UNI-11 datalogger unit.
        /// </summary>
        BL_UNI_11,

        /// <summary>
        ///   Bluetooth H-42 datalogger unit.
        /// </summary>
        BL_H_42,

        /// <summary>
        ///   Bluetooth H-40 datalogger unit.
        /// </summary>
        BL_H_40,

        /// <summary>
        ///   Bluetooth HT-70 datalogger unit.
        /// </summary>
        BL_HT_70,

        /// <summary>
        ///   Bluetooth E datalogger unit.
        /// </summary>
        BL_E,

        /// <summary>
        ///   Bluetooth B-3 datalogger unit.
        /// </summary>
        B_3,

        /// <summary>
        ///   Bluetooth B LE V2 datalogger unit.
        /// </summary>
        B_LE_V2,

        /// <summary>
        ///   Bluetooth H42 V2 datalogger unit.
        /// </summary>
        BL_H42_V2,

        /// <summary>
        ///   Bluetooth A+ V2 datalogger unit.
        /// </summary>
        BL_Aplus_V2,
        Hydromette = 100,
    }
}
