namespace DraveLio.Core.Resources {
    public partial class Resources {
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap h42_icon_64 {
            get {
                object obj = ResourceManager.GetObject("h42_icon_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string H42FirmwareNoUpdateAvailableContent {
            get {
                return ResourceManager.GetString("H42FirmwareNoUpdateAvailableContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string H42FirmwareNoUpdateAvailableHeader {
            get {
                return ResourceManager.GetString("H42FirmwareNoUpdateAvailableHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string H42FirmwareUpdateSuccessfullHeader {
            get {
                return ResourceManager.GetString("H42FirmwareUpdateSuccessfullHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap help_16x16 {
            get {
                object obj = ResourceManager.GetObject("help_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap icons8_ueber_48 {
            get {
                object obj = ResourceManager.GetObject("icons8_ueber_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Íffnen {
            get {
                object obj = ResourceManager.GetObject("Íffnen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import_16x16 {
            get {
                object obj = ResourceManager.GetObject("import_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import_22x22 {
            get {
                object obj = ResourceManager.GetObject("import_22x22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import_24x24 {
            get {
                object obj = ResourceManager.GetObject("import_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import_32x32 {
            get {
                object obj = ResourceManager.GetObject("import_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import_48x48 {
            get {
                object obj = ResourceManager.GetObject("import_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import1_16x16 {
            get {
                object obj = ResourceManager.GetObject("import1_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import1_32x32 {
            get {
                object obj = ResourceManager.GetObject("import1_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import2_16x16 {
            get {
                object obj = ResourceManager.GetObject("import2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import2_24x24 {
            get {
                object obj = ResourceManager.GetObject("import2_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap import2_32x32 {
            get {
                object obj = ResourceManager.GetObject("import2_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Insert {
            get {
                object obj = ResourceManager.GetObject("Insert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap item_24x24 {
            get {
                object obj = ResourceManager.GetObject("item_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap item_32x32 {
            get {
                object obj = ResourceManager.GetObject("item_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap item2_32x32 {
            get {
                object obj = ResourceManager.GetObject("item2_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap load_24x24 {
            get {
                object obj = ResourceManager.GetObject("load_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap local {
            get {
                object obj = ResourceManager.GetObject("local", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap log_icon {
            get {
                object obj = ResourceManager.GetObject("log_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap log_ready_icon {
            get {
                object obj = ResourceManager.GetObject("log_ready_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap logbook_24x24 {
            get {
                object obj = ResourceManager.GetObject("logbook_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap logbook_32x32 {
            get {
                object obj = ResourceManager.GetObject("logbook_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap luftdruck_in_mbar {
            get {
                object obj = ResourceManager.GetObject("luftdruck_in_mbar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap manual_32x32 {
            get {
                object obj = ResourceManager.GetObject("manual_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap module_24x24 {
            get {
                object obj = ResourceManager.GetObject("module_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap new_solution_32x32 {
            get {
                object obj = ResourceManager.GetObject("new_solution_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap next_16x16 {
            get {
                object obj = ResourceManager.GetObject("next_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap next_24x24 {
            get {
                object obj = ResourceManager.GetObject("next_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap next_32x32 {
            get {
                object obj = ResourceManager.GetObject("next_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap no_32x32 {
            get {
                object obj = ResourceManager.GetObject("no_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ok_32x32 {
            get {
                object obj = ResourceManager.GetObject("ok_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ok_icon_green {
            get {
                object obj = ResourceManager.GetObject("ok_icon_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap on_export_32x32 {
            get {
                object obj = ResourceManager.GetObject("on_export_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap on_import_32x32 {
            get {
                object obj = ResourceManager.GetObject("on_import_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap open_folder {
            get {
                object obj = ResourceManager.GetObject("open_folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap option_icon {
            get {
                object obj = ResourceManager.GetObject("option_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap other_32x32 {
            get {
                object obj = ResourceManager.GetObject("other_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap paste {
            get {
                object obj = ResourceManager.GetObject("paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap personal {
            get {
                object obj = ResourceManager.GetObject("personal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap picture_16x16 {
            get {
                object obj = ResourceManager.GetObject("picture_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap portugal_Flag_icon_32x32 {
            get {
                object obj = ResourceManager.GetObject("portugal_Flag_icon_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap print_48x48 {
            get {
                object obj = ResourceManager.GetObject("print_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap print_pro32 {
            get {
                object obj = ResourceManager.GetObject("print_pro32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap prject_16x16 {
            get {
                object obj = ResourceManager.GetObject("prject_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap prject_32x32 {
            get {
                object obj = ResourceManager.GetObject("prject_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap project {
            get {
                object obj = ResourceManager.GetObject("project", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap project_1_24x24 {
            get {
                object obj = ResourceManager.GetObject("project_1_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap project_1_32x32 {
            get {
                object obj = ResourceManager.GetObject("project_1_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap project_16x16 {
            get {
                object obj = ResourceManager.GetObject("project_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap project2_16x16 {
            get {
                object obj = ResourceManager.GetObject("project2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap project2_24x24 {
            get {
                object obj = ResourceManager.GetObject("project2_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap quit_icon {
            get {
                object obj = ResourceManager.GetObject("quit_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap red_usb_16x16 {
            get {
                object obj = ResourceManager.GetObject("red_usb_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap redo_icon {
            get {
                object obj = ResourceManager.GetObject("redo_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap remove_16x16 {
            get {
                object obj = ResourceManager.GetObject("remove_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap report {
            get {
                object obj = ResourceManager.GetObject("report", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap resistor_24x24 {
            get {
                object obj = ResourceManager.GetObject("resistor_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap restart_app {
            get {
                object obj = ResourceManager.GetObject("restart_app", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap save {
            get {
                object obj = ResourceManager.GetObject("save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap save_32x32 {
            get {
                object obj = ResourceManager.GetObject("save_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap save_48x48 {
            get {
                object obj = ResourceManager.GetObject("save_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap save_as {
            get {
                object obj = ResourceManager.GetObject("save_as", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap save_icon {
            get {
                object obj = ResourceManager.GetObject("save_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap saveas_32x32 {
            get {
                object obj = ResourceManager.GetObject("saveas_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap screenShot_24x24 {
            get {
                object obj = ResourceManager.GetObject("screenShot_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sdcard_32x32 {
            get {
                object obj = ResourceManager.GetObject("sdcard_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap select_24x24 {
            get {
                object obj = ResourceManager.GetObject("select_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap select1_16x16 {
            get {
                object obj = ResourceManager.GetObject("select1_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap select2_16x16 {
            get {
                object obj = ResourceManager.GetObject("select2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sensor_calculated_value {
            get {
                object obj = ResourceManager.GetObject("sensor_calculated_value", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap setting {
            get {
                object obj = ResourceManager.GetObject("setting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap setting_1 {
            get {
                object obj = ResourceManager.GetObject("setting_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap setting2 {
            get {
                object obj = ResourceManager.GetObject("setting2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settings_48x48 {
            get {
                object obj = ResourceManager.GetObject("settings_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settings_icon {
            get {
                object obj = ResourceManager.GetObject("settings_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settings_icon_24x24 {
            get {
                object obj = ResourceManager.GetObject("settings_icon_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settings_icon_32x32 {
            get {
                object obj = ResourceManager.GetObject("settings_icon_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settings_icon_48x48 {
            get {
                object obj = ResourceManager.GetObject("settings_icon_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap site_32x32 {
            get {
                object obj = ResourceManager.GetObject("site_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht ein lokalisiertes System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap statistics {
            get {
                object obj = ResourceManager.GetObject("statistics", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strDeleteProjectMetadataImage {
            get {
                return ResourceManager.GetString("strDeleteProjectMetadataImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strDeleteSelectedApplication {
            get {
                return ResourceManager.GetString("strDeleteSelectedApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strDEVICE_UNREACHABLE {
            get {
                return ResourceManager.GetString("strDEVICE_UNREACHABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strDeviceAndMaterial {
            get {
                return ResourceManager.GetString("strDeviceAndMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strDIR_NOEXISTS {
            get {
                return ResourceManager.GetString("strDIR_NOEXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strDIRECTORY_CANT_BE_OPEN {
            get {
                return ResourceManager.GetString("strDIRECTORY_CANT_BE_OPEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strDIRECTORY_NOFOUND {
            get {
                return ResourceManager.GetString("strDIRECTORY_NOFOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strEditNewMeasurment {
            get {
                return ResourceManager.GetString("strEditNewMeasurment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strElementNotFound {
            get {
                return ResourceManager.GetString("strElementNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strEmptyName {
            get {
                return ResourceManager.GetString("strEmptyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strEndWordRestartApp {
            get {
                return ResourceManager.GetString("strEndWordRestartApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strEnterProjectName {
            get {
                return ResourceManager.GetString("strEnterProjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strError {
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strEXCEPTION_ERROR_FROM_HOST {
            get {
                return ResourceManager.GetString("strEXCEPTION_ERROR_FROM_HOST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strExitAppTest {
            get {
                return ResourceManager.GetString("strExitAppTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strFATAL_ERROR_DURING {
            get {
                return ResourceManager.GetString("strFATAL_ERROR_DURING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strFIL_NOEXISTS {
            get {
                return ResourceManager.GetString("strFIL_NOEXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strFILE_CANT_BE_Open {
            get {
                return ResourceManager.GetString("strFILE_CANT_BE_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strFILE_CANT_BE_READ {
            get {
                return ResourceManager.GetString("strFILE_CANT_BE_READ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strFound {
            get {
                return ResourceManager.GetString("strFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string strFRAME_ID_ALREADY_WRITTEN {
            get {
                return ResourceManager.GetString("strFRAME_ID_ALREADY_WRITTEN", resourceCulture);
            }
        }
    }
}
