/*
 * Collects device type names as string constants, with NO_DEVICE ("?") for no device. Being const,
 * each value is compiled into the code that uses it, so changing one needs those callers rebuilt.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    // Constants
    public class DeviceConstants
    {
        // Types
        public const string NO_DEVICE = "?";

        /// <summary>
        /// Values do not always follow the identifier: for example, BL_Aplus is "BL A plus" and
        /// BLE_V2 is "BL E 2", so compare against the value.
        /// </summary>
        public const string BL_Aplus_V2 = "BL Aplus V2";
        public const string BL_Aplus = "BL A plus";
        public const string BL_Compact_B_2 = "BL Compact B 2";
        public const string BL_Compact_B_3 = "BL Compact B 3";
        public const string BL_Compact_RHT = "BL Compact RH-T";
        public const string BL_Compact_TF_3 = "BL Compact TF 3";
        public const string BL_Compact_TF_IR_2 = "BL Compact TF-IR 2";
        public const string BL_E = "BL E";
        public const string BL_H_40 = "BL H 40";
        public const string BL_H_42 = "BL H 42";
        public const string BL_HT_70 = "BL HT 70";
        public const string BL_LG_17 = "BL LG 17";
        public const string BL_UNI_11 = "BL UNI 11";
        public const string BLE_V2 = "BL E 2";
        public const string CH_17 = "CH 17";
        public const string BL_H42_V2 = "BL H 42 2";
        /// <summary>
        /// From here on, each value repeats its identifier, with underscores instead of spaces.
        /// </summary>
        public const string BL_Novasina = "BL_Novasina";
        public const string BL_HT_70_V2 = "BL_HT_70_V2";
        public const string BL_TF_4 = "BL_TF_4";
        public const string BL_H40_V2 = "BL_H40_V2";
        public const string BL_RHT_V2 = "BL_RHT_V2";
        public const string BL_TF_IR_3 = "BL_TF_IR_3";
        public const string BL_UNI_12 = "BL_UNI_12";
    }
}
