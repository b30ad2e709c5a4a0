namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Enum auf project type
    /// SdCard,EEPROM,LogDtat,Graph
    /// </summary>
    public enum EProjectType
    {
        /// <summary>
        /// Starts at 1, so 0 is not a member; numbers 1 to 4 line up with EChargeConfigType.
        /// </summary>
        SDCARD_PROJECT = 1,
        EEPROM_PROJECT,
        LOG_PROJECT,
        GRAPH_PROJECT,
        BL_H42,
        BL_Compact_B3,
        BL_A_Plus,
        BL_Compact_B2,
        BL_Compact_TF_3,
        BL_Compact_RHT,
        BL_Compact_TF_IR_2,
        BL_H_40,
        BL_HT_70,
        BL_E,
        BL_UNI_11,
        BL_LG_17,
        BLE_V2,
        BL_H42_V2,
        BL_A_PLUS_V2
    }
}
