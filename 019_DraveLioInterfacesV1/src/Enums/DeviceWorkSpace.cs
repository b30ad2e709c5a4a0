/*
 * Holds a fixed table that pairs each dialog workspace value with a device type, a display short
 * name and a key string, and three lookup methods search it to translate between them. Every
 * lookup rebuilds the table from GetDeviceWorkspaces and takes the first matching row, so row
 * order decides which entry wins. A value that is not found falls back to "?" or an empty string,
 * depending on the method. A second class carries descriptive data about a blob file and keeps its
 * state in a backing field.
 */
using DraveLio.Interfaces.V1.SerialPorts;
using System.Collections.Generic;
using System.Linq;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// One row of the mapping table; its properties are settable so rows can be written with object
    /// initializers.
    /// </summary>
    public class DeviceWorkspace
    {
        public EBrarerixDeviceType DeviceId { get; set; }
        public string DeviceShortName { get; set; }
        public string Key { get; set; }
        public EDialogWorkspace WorkSpace { get; set; }

        /// <summary>
        /// Returns the Key string of the first row whose WorkSpace matches, for example BL_H_42
        /// gives "H_42"; NO_WORKSPACE matches the first row and yields that row's empty Key.
        /// </summary>
        public static string GetDeviceIdBy(EDialogWorkspace currentWorkspaceView)
        {
            var result = GetDeviceWorkspaces().Where(item => item.WorkSpace == currentWorkspaceView).FirstOrDefault();
            if (result != null)
                return result.Key;
            // Reached only for workspace values that have no row in the table.
            return "?";
        }

        /// <summary>
        /// Searches by device type rather than workspace, for example BL_Compact_RHT gives "BL
        /// Compact RH-T".
        /// </summary>
        public static string GetDeviceShortNameBy(EBrarerixDeviceType eHydrometteDeviceType)
        {
            var result = GetDeviceWorkspaces().Where(item => item.DeviceId == eHydrometteDeviceType).FirstOrDefault();
            if (result != null)
                return result.DeviceShortName;
            // A miss here gives an empty string, unlike the "?" from the workspace overload, while
            // NO_DEVICE is listed and gives "?".
            return "";
        }
        /// <summary>
        /// Same search keyed on workspace; the "?" returned on a miss equals the short name stored
        /// for the NO_WORKSPACE row, so callers cannot tell the two apart.
        /// </summary>
        public static string GetDeviceShortNameBy(EDialogWorkspace eDialogWorkspace)
        {
            var result = GetDeviceWorkspaces().Where(item => item.WorkSpace == eDialogWorkspace).FirstOrDefault();
            if (result != null)
                return result.DeviceShortName;
            return "?";
        }
        /// <summary>
        /// Builds a new list on every call, so each lookup allocates and scans up to all 24 rows,
        /// and callers may change the returned list without affecting later lookups.
        /// </summary>
        public static List<DeviceWorkspace> GetDeviceWorkspaces()
        {
            // The first row stands for no workspace and no device. A new device needs a row here,
            // or every lookup for it falls back to the defaults. Short names and keys are written
            // by hand and do not follow one pattern: later rows use underscore forms.
            return new List<DeviceWorkspace>()
            {
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.NO_WORKSPACE,          DeviceId = EBrarerixDeviceType.NO_DEVICE,            DeviceShortName="?",              Key =""                   },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.CH17,                  DeviceId = EBrarerixDeviceType.CH_17,                DeviceShortName = "CH 17",           Key ="CH17"               },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_H_42,               DeviceId = EBrarerixDeviceType.BL_H_42,              DeviceShortName = "BL H 42",         Key ="H_42"               },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_HT_70,              DeviceId = EBrarerixDeviceType.BL_HT_70,             DeviceShortName = "BL HT 70",        Key ="HT_70"              },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_A_PLUS,             DeviceId = EBrarerixDeviceType.BL_A_PLUS,            DeviceShortName = "BL A plus",       Key ="A_PLUS"             },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_Compact_B_2,        DeviceId = EBrarerixDeviceType.BL_Compact_B_2,       DeviceShortName = "BL Compact B 2",  Key ="B_2"                },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_Compact_TF_3,       DeviceId = EBrarerixDeviceType.BL_Compact_TF_3,      DeviceShortName = "BL Compact TF 3", Key ="TF_3"               },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_Compact_RHT,        DeviceId = EBrarerixDeviceType.BL_Compact_RHT,       DeviceShortName = "BL Compact RH-T", Key ="RH_T"               },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_Compact_TF_IR_2,    DeviceId = EBrarerixDeviceType.BL_Compact_TF_IR_2,   DeviceShortName = "BL Compact TF-IR 2",Key ="TF_IR_2"            },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_H_40,               DeviceId = EBrarerixDeviceType.BL_H_40,              DeviceShortName = "BL H 40",         Key ="H_40"               },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_E,                  DeviceId = EBrarerixDeviceType.BL_E,                 DeviceShortName = "BL E",            Key ="BLE"                },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_UNI_11,             DeviceId = EBrarerixDeviceType.BL_UNI_11,            DeviceShortName = "BL UNI 11",       Key ="UNI_11"             },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_LG_17,              DeviceId = EBrarerixDeviceType.BL_LG_17,             DeviceShortName = "BL LG 17",        Key ="LG_17"              },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_Compact_B3,         DeviceId = EBrarerixDeviceType.BL_Compact_B3,        DeviceShortName = "BL Compact B 3",  Key ="B_3"                },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.B_LE_V2,               DeviceId = EBrarerixDeviceType.B_LE_V2,              DeviceShortName = "BL E 2",          Key ="B_LE_V2"            },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_Compact_H42_V2,     DeviceId = EBrarerixDeviceType.BL_Compact_H42_V2,    DeviceShortName = "BL H 42 2",       Key ="BL_H42_V2"          },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_A_PLUS_V2,          DeviceId = EBrarerixDeviceType.BL_A_PLUS_V2,         DeviceShortName = "BL Aplus V2",     Key ="BL_Aplus_V2"        },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_Novasina,           DeviceId = EBrarerixDeviceType.BL_Novasina,          DeviceShortName = "BL_Novasina",     Key ="BL_Novasina"        },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_HT_70_V2,           DeviceId = EBrarerixDeviceType.BL_HT_70_V2,          DeviceShortName = "BL_HT_70_V2",     Key ="BL_HT_70_V2"        },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_TF_4,               DeviceId = EBrarerixDeviceType.BL_TF_4,              DeviceShortName = "BL_TF_4",         Key ="BL_TF_4"            },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_H40_V2,             DeviceId = EBrarerixDeviceType.BL_H40_V2,            DeviceShortName = "BL_H40_V2",       Key ="BL_H40_V2"          },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_RHT_V2,             DeviceId = EBrarerixDeviceType.BL_RHT_V2,            DeviceShortName = "BL_RHT_V2",       Key ="BL_RHT_V2"          },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_TF_IR_3,            DeviceId = EBrarerixDeviceType.BL_TF_IR_3,           DeviceShortName = "BL_TF_IR_3",      Key ="BL_TF_IR_3"         },
            new DeviceWorkspace(){   WorkSpace = EDialogWorkspace.BL_UNI_12,             DeviceId = EBrarerixDeviceType.BL_UNI_12,            DeviceShortName = "BL_UNI_12",       Key ="BL_UNI_12"          },
            };
        }
    }

    /// <summary>
    /// Describes a blob file by name, device serial number, state, firmware group and full file
    /// name; nothing here checks or links these values.
    /// </summary>
    public class CustomBlobFile
    {
        /// <summary>
        /// Backing field for FileState, which the property reads and writes with no further logic.
        /// </summary>
        private EBlobFileState m_fileState;

        public string BlobFileName { get; set; }
        public string DeviceSerialNo { get; set; }

        public EBlobFileState FileState
        {
            get
            {
                return m_fileState;
            }

            set
            {
                m_fileState = value;
            }
        }

        public string FirmwareGroupABC { get; set; }
        public string FullFileName { get; set; }
    }
}
