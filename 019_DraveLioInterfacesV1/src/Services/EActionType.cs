/*
 * Enumerates application actions with explicit values 0 to 21. Alias names such as AppStarted (3)
 * and UpdatedDevice (10) reuse those values.
 */
namespace DraveLio.Interfaces.V1.Services
{
    public enum EActionType
    {
        CH17_Import = 0,

        CH17_Export = 1,

        H42_Import = 2,

        Dialog_Started = 3,

        Dialog_Closed = 4,

        Archives_Opened = 5,

        ProjectsFolder_Archived = 6,

        BackUpFolders_Opened = 7,

        CH17_Firmware_Updated = 8,

        CH17_Firmware_Upgraded = 9,

        H42_Firmware_Updated = 10,

        B3_WORKSPACE = 11,

        Aplus_WORKSPACE = 12,

        /// <summary>
        /// These device names match EBrarerixDeviceType names but carry different numbers:
        /// BL_Compact_B_2 is 13 here and 1 there. A cast between the two enums by value therefore
        /// lands on a different name.
        /// </summary>
        BL_Compact_B_2 = 13,

        BL_Compact_TF_3 = 14,

        BL_Compact_RHT = 15,

        BL_Compact_TF_IR_2 = 16,

        BL_H_40 = 17,

        BL_HT_70 = 18,

        BL_E = 19,

        BL_UNI_11 = 20,

        BL_LG_17 = 21,
        AppStarted = Dialog_Started,
        DraveLioClosed = Dialog_Closed,
        Archive = ProjectsFolder_Archived,
        OpenArchive = Archives_Opened,
        UpdatedDevice = H42_Firmware_Updated,
    }
}
