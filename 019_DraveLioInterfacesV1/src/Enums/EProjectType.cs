/*
 * Numbers project kinds starting at 1, so 0, the default, has no name. The first four values match
 * EChargeConfigType: SDCARD 1, EEPROM 2, LOG 3, GRAPH 4.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Enum auf project type
    /// SdCard,EEPROM,LogDtat,Graph
    /// </summary>
    public enum EProjectType
    {
        SDCARD_PROJECT = 1,
        EEPROM_PROJECT,
        LOG_PROJECT,
        GRAPH_PROJECT,
        /// <summary>
        /// Device projects follow by implicit numbering from 5 to 19; BL_H42 is 5 here but BL_H_42
        /// is 8 in EDialogWorkspace, so numbers do not carry across.
        /// </summary>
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
        BL_A_PLUS_V2,
        PROJECTSD = SDCARD_PROJECT,
        SDCardProject = SDCARD_PROJECT,
        EEPROM = EEPROM_PROJECT,
        Project_CH17_EEPROM = EEPROM_PROJECT,
        PROJECTLOG = LOG_PROJECT,
        BrarerixLogProject = LOG_PROJECT,
        Graph = GRAPH_PROJECT,
        Project_CH17_GRAPH = GRAPH_PROJECT,
        H42 = BL_H42,
        TypeH42 = BL_H42,
        BrarerixH42Project = BL_H42,
        BrarerixB3Project = BL_Compact_B3,
        BlAplus = BL_A_Plus,
        BrarerixBLCompactB2Project = BL_Compact_B2,
        eBL_UNI_11 = BL_UNI_11,
        V2 = BLE_V2,
        Project_BL_H_42_2 = BL_H42_V2,
        BL_BLUE_APLUS_V2 = BL_A_PLUS_V2,
    }
}
