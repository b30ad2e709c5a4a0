namespace DraveLio.Model.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraveLio.Model.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   The material catalogue (XML).
        /// </summary>
        public static string BrarerixMaterialListeBeta {
            get {
                return ResourceManager.GetString("BrarerixMaterialListeBeta", resourceCulture);
            }
        }

        /// <summary>
        ///   German material names, one "id=name" per line.
        /// </summary>
        public static string BrarerixMaterials_DE {
            get {
                return ResourceManager.GetString("BrarerixMaterials_DE", resourceCulture);
            }
        }

        /// <summary>
        ///   English material names, one "id=name" per line.
        /// </summary>
        public static string BrarerixMaterials_EN {
            get {
                return ResourceManager.GetString("BrarerixMaterials_EN", resourceCulture);
            }
        }

        /// <summary>
        ///   French material names, one "id=name" per line.
        /// </summary>
        public static string BrarerixMaterials_FR {
            get {
                return ResourceManager.GetString("BrarerixMaterials_FR", resourceCulture);
            }
        }

        /// <summary>
        ///   Italian material names, one "id=name" per line.
        /// </summary>
        public static string BrarerixMaterials_IT {
            get {
                return ResourceManager.GetString("BrarerixMaterials_IT", resourceCulture);
            }
        }

        /// <summary>
        ///   Names of the derived climate values per language (XML).
        /// </summary>
        public static string MaterialSHTExtraParameters {
            get {
                return ResourceManager.GetString("MaterialSHTExtraParameters", resourceCulture);
            }
        }

        /// <summary>
        ///   The sorption isotherm script run by IronPython.
        /// </summary>
        public static string RHTSorptionsCalculations {
            get {
                return ResourceManager.GetString("RHTSorptionsCalculations", resourceCulture);
            }
        }

        /// <summary>
        ///   The global application configuration (XML).
        /// </summary>
        public static string gannconfigfile {
            get {
                return ResourceManager.GetString("gannconfigfile", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap AKTIV_ELEKTRODE_B55_BL {
            get {
                object obj = ResourceManager.GetObject("AKTIV_ELEKTRODE_B55_BL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap anemometer_2 {
            get {
                object obj = ResourceManager.GetObject("anemometer_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap app_24x24 {
            get {
                object obj = ResourceManager.GetObject("app_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap app_32x32 {
            get {
                object obj = ResourceManager.GetObject("app_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap auto_16x16 {
            get {
                object obj = ResourceManager.GetObject("auto_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap B55_sens {
            get {
                object obj = ResourceManager.GetObject("B55_sens", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap B55_sens1 {
            get {
                object obj = ResourceManager.GetObject("B55_sens1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap B551 {
            get {
                object obj = ResourceManager.GetObject("B551", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Bau_401 {
            get {
                object obj = ResourceManager.GetObject("Bau_401", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Bau_601 {
            get {
                object obj = ResourceManager.GetObject("Bau_601", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Bau1 {
            get {
                object obj = ResourceManager.GetObject("Bau1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Baufeuchte_Icon {
            get {
                object obj = ResourceManager.GetObject("Baufeuchte_Icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap bestell_bilder_bau_widerstand {
            get {
                object obj = ResourceManager.GetObject("bestell_bilder_bau_widerstand", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap bestell_bilder_holz_widerstand {
            get {
                object obj = ResourceManager.GetObject("bestell_bilder_holz_widerstand", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap BestellNummerr_3750 {
            get {
                object obj = ResourceManager.GetObject("BestellNummerr_3750", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap defaultChargeImg {
            get {
                object obj = ResourceManager.GetObject("defaultChargeImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap eeprom {
            get {
                object obj = ResourceManager.GetObject("eeprom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap eeprom_24x24 {
            get {
                object obj = ResourceManager.GetObject("eeprom_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap englishFlag {
            get {
                object obj = ResourceManager.GetObject("englishFlag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap error_16x16 {
            get {
                object obj = ResourceManager.GetObject("error_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap fatal_16x16 {
            get {
                object obj = ResourceManager.GetObject("fatal_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap franceFlag {
            get {
                object obj = ResourceManager.GetObject("franceFlag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GAN_MI__IR40_BL {
            get {
                object obj = ResourceManager.GetObject("GAN_MI__IR40_BL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GAN_MI__LG_25_BL {
            get {
                object obj = ResourceManager.GetObject("GAN_MI__LG_25_BL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GAN_MI__PT100 {
            get {
                object obj = ResourceManager.GetObject("GAN_MI__PT100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GAN_MI__RH_T37_AIR_BL {
            get {
                object obj = ResourceManager.GetObject("GAN_MI__RH_T37_AIR_BL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GAN_MI__TF_IR_BL {
            get {
                object obj = ResourceManager.GetObject("GAN_MI__TF_IR_BL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GAN_MI_Pressure {
            get {
                object obj = ResourceManager.GetObject("GAN_MI_Pressure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon gannico {
            get {
                object obj = ResourceManager.GetObject("gannico", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap germanFlag {
            get {
                object obj = ResourceManager.GetObject("germanFlag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap help_16x16 {
            get {
                object obj = ResourceManager.GetObject("help_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Holz_401 {
            get {
                object obj = ResourceManager.GetObject("Holz_401", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Holz_601 {
            get {
                object obj = ResourceManager.GetObject("Holz_601", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Holz_Bau_601 {
            get {
                object obj = ResourceManager.GetObject("Holz_Bau_601", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Holz1 {
            get {
                object obj = ResourceManager.GetObject("Holz1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap info_16x16 {
            get {
                object obj = ResourceManager.GetObject("info_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap IR40 {
            get {
                object obj = ResourceManager.GetObject("IR40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Italy_icon_32x32 {
            get {
                object obj = ResourceManager.GetObject("Italy_icon_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Italy_icon_64x64 {
            get {
                object obj = ResourceManager.GetObject("Italy_icon_64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap KType_sens {
            get {
                object obj = ResourceManager.GetObject("KType_sens", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Luft_Temp_601 {
            get {
                object obj = ResourceManager.GetObject("Luft_Temp_601", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap manual_16x16 {
            get {
                object obj = ResourceManager.GetObject("manual_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap message_16x16 {
            get {
                object obj = ResourceManager.GetObject("message_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap neutral_16x16 {
            get {
                object obj = ResourceManager.GetObject("neutral_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap pointer_16x16 {
            get {
                object obj = ResourceManager.GetObject("pointer_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap portugal_Flag_icon_32x32 {
            get {
                object obj = ResourceManager.GetObject("portugal_Flag_icon_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap project_Delete_Cmd_24x24 {
            get {
                object obj = ResourceManager.GetObject("project_Delete_Cmd_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap project_icon2_24x24 {
            get {
                object obj = ResourceManager.GetObject("project_icon2_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap project_log_24x24 {
            get {
                object obj = ResourceManager.GetObject("project_log_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PT100_sens {
            get {
                object obj = ResourceManager.GetObject("PT100_sens", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PT100_sens1 {
            get {
                object obj = ResourceManager.GetObject("PT100_sens1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap res_struc {
            get {
                object obj = ResourceManager.GetObject("res_struc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap res_struc_21 {
            get {
                object obj = ResourceManager.GetObject("res_struc_21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap res_struc1 {
            get {
                object obj = ResourceManager.GetObject("res_struc1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap res_wood_2 {
            get {
                object obj = ResourceManager.GetObject("res_wood_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap res_wood_21 {
            get {
                object obj = ResourceManager.GetObject("res_wood_21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap res_wood1 {
            get {
                object obj = ResourceManager.GetObject("res_wood1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RF_T_28_BL_sensor {
            get {
                object obj = ResourceManager.GetObject("RF_T_28_BL_sensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RFT_28_sens {
            get {
                object obj = ResourceManager.GetObject("RFT_28_sens", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RH_T_37_BL_sensor {
            get {
                object obj = ResourceManager.GetObject("RH_T_37_BL_sensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RHT_sens {
            get {
                object obj = ResourceManager.GetObject("RHT_sens", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap russia_flat_icon_32x32 {
            get {
                object obj = ResourceManager.GetObject("russia_flat_icon_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap select_16x16 {
            get {
                object obj = ResourceManager.GetObject("select_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap select_icon_32x32 {
            get {
                object obj = ResourceManager.GetObject("select_icon_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sensor_air_flow {
            get {
                object obj = ResourceManager.GetObject("sensor_air_flow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap spain_flag_icon_32 {
            get {
                object obj = ResourceManager.GetObject("spain_flag_icon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Stick_sens {
            get {
                object obj = ResourceManager.GetObject("Stick_sens", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Stick_temp1 {
            get {
                object obj = ResourceManager.GetObject("Stick_temp1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Temp_401 {
            get {
                object obj = ResourceManager.GetObject("Temp_401", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Temp_601 {
            get {
                object obj = ResourceManager.GetObject("Temp_601", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Temp1 {
            get {
                object obj = ResourceManager.GetObject("Temp1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Tf_IR_BL_Sensor {
            get {
                object obj = ResourceManager.GetObject("Tf_IR_BL_Sensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap tf_stick_sensor {
            get {
                object obj = ResourceManager.GetObject("tf_stick_sensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap warning_16x16 {
            get {
                object obj = ResourceManager.GetObject("warning_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
