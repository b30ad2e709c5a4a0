namespace DraveLio.Core.UserControls.Library.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraveLio.Core.UserControls.Library.Properties.Resources", typeof(Resources).Assembly);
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
        
        public static System.Drawing.Bitmap AKTIV_ELEKTRODE_B50 {
            get {
                object obj = ResourceManager.GetObject("AKTIV_ELEKTRODE_B50", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap arrow_left {
            get {
                object obj = ResourceManager.GetObject("arrow_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap arrow_right {
            get {
                object obj = ResourceManager.GetObject("arrow_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap back_32x32 {
            get {
                object obj = ResourceManager.GetObject("back_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap back2_32x32 {
            get {
                object obj = ResourceManager.GetObject("back2_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bill_32x32 {
            get {
                object obj = ResourceManager.GetObject("bill_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cancel_24x24 {
            get {
                object obj = ResourceManager.GetObject("cancel_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cancel2_24x24 {
            get {
                object obj = ResourceManager.GetObject("cancel2_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap client_16x16 {
            get {
                object obj = ResourceManager.GetObject("client_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap comment1_16x16 {
            get {
                object obj = ResourceManager.GetObject("comment1_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap comment2_16x16 {
            get {
                object obj = ResourceManager.GetObject("comment2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap data_16x16 {
            get {
                object obj = ResourceManager.GetObject("data_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap data_2_32x32 {
            get {
                object obj = ResourceManager.GetObject("data_2_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap distance_16x16 {
            get {
                object obj = ResourceManager.GetObject("distance_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap distance2_16x16 {
            get {
                object obj = ResourceManager.GetObject("distance2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap error_logbook_24x24 {
            get {
                object obj = ResourceManager.GetObject("error_logbook_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap export1_16x16 {
            get {
                object obj = ResourceManager.GetObject("export1_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap export2_16x16 {
            get {
                object obj = ResourceManager.GetObject("export2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap export2_24x24 {
            get {
                object obj = ResourceManager.GetObject("export2_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap export3_24x24 {
            get {
                object obj = ResourceManager.GetObject("export3_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap export3_32x32 {
            get {
                object obj = ResourceManager.GetObject("export3_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap find {
            get {
                object obj = ResourceManager.GetObject("find", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap brarerix_dlg {
            get {
                object obj = ResourceManager.GetObject("brarerix_dlg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap brarerix_dlg_16x16 {
            get {
                object obj = ResourceManager.GetObject("brarerix_dlg_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap HolzfeuchteIcon {
            get {
                object obj = ResourceManager.GetObject("HolzfeuchteIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string holzsortenDaten {
            get {
                return ResourceManager.GetString("holzsortenDaten", resourceCulture);
            }
        }
        
        public static string holzsortenSchema {
            get {
                return ResourceManager.GetString("holzsortenSchema", resourceCulture);
            }
        }
        
        public static string holzsorteSchema {
            get {
                return ResourceManager.GetString("holzsorteSchema", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap IconTempLuft {
            get {
                object obj = ResourceManager.GetObject("IconTempLuft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import_48x48 {
            get {
                object obj = ResourceManager.GetObject("import_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import1_16x16 {
            get {
                object obj = ResourceManager.GetObject("import1_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import1_32x32 {
            get {
                object obj = ResourceManager.GetObject("import1_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import2_16x16 {
            get {
                object obj = ResourceManager.GetObject("import2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import2_24x24 {
            get {
                object obj = ResourceManager.GetObject("import2_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap import2_32x32 {
            get {
                object obj = ResourceManager.GetObject("import2_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap KType_sens {
            get {
                object obj = ResourceManager.GetObject("KType_sens", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap left_24x24 {
            get {
                object obj = ResourceManager.GetObject("left_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap log_icon {
            get {
                object obj = ResourceManager.GetObject("log_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap logbook_24x24 {
            get {
                object obj = ResourceManager.GetObject("logbook_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap manual_32x32 {
            get {
                object obj = ResourceManager.GetObject("manual_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap melexisIS {
            get {
                object obj = ResourceManager.GetObject("melexisIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Messung_80 {
            get {
                object obj = ResourceManager.GetObject("Messung_80", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap module_icon {
            get {
                object obj = ResourceManager.GetObject("module_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap next_32x32 {
            get {
                object obj = ResourceManager.GetObject("next_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ok_32x32 {
            get {
                object obj = ResourceManager.GetObject("ok_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap picture_16x16 {
            get {
                object obj = ResourceManager.GetObject("picture_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap plus_icon {
            get {
                object obj = ResourceManager.GetObject("plus_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap point_16x16 {
            get {
                object obj = ResourceManager.GetObject("point_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap project_1_16x16 {
            get {
                object obj = ResourceManager.GetObject("project_1_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap project_16x16 {
            get {
                object obj = ResourceManager.GetObject("project_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap res_wood_TCOMP_2 {
            get {
                object obj = ResourceManager.GetObject("res_wood_TCOMP_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap resistor_24x24 {
            get {
                object obj = ResourceManager.GetObject("resistor_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ResourcesText {
            get {
                return ResourceManager.GetString("ResourcesText", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap RHT_sens {
            get {
                object obj = ResourceManager.GetObject("RHT_sens", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap RHTIR_sens {
            get {
                object obj = ResourceManager.GetObject("RHTIR_sens", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap right_24x24 {
            get {
                object obj = ResourceManager.GetObject("right_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap select_16x16 {
            get {
                object obj = ResourceManager.GetObject("select_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap site_32x32 {
            get {
                object obj = ResourceManager.GetObject("site_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Stick_sens {
            get {
                object obj = ResourceManager.GetObject("Stick_sens", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap temperature_16x16 {
            get {
                object obj = ResourceManager.GetObject("temperature_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap temperature_24x24 {
            get {
                object obj = ResourceManager.GetObject("temperature_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap temperature_25x25 {
            get {
                object obj = ResourceManager.GetObject("temperature_25x25", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap temperature2_24x24 {
            get {
                object obj = ResourceManager.GetObject("temperature2_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_16x16 {
            get {
                object obj = ResourceManager.GetObject("text_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_24x24 {
            get {
                object obj = ResourceManager.GetObject("text_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_32x32 {
            get {
                object obj = ResourceManager.GetObject("text_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time_16x16 {
            get {
                object obj = ResourceManager.GetObject("time_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time_24x24 {
            get {
                object obj = ResourceManager.GetObject("time_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time2_16x16 {
            get {
                object obj = ResourceManager.GetObject("time2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time2_24x24 {
            get {
                object obj = ResourceManager.GetObject("time2_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time3_24x24 {
            get {
                object obj = ResourceManager.GetObject("time3_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap trash_48x48 {
            get {
                object obj = ResourceManager.GetObject("trash_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap usbconnected_48x48 {
            get {
                object obj = ResourceManager.GetObject("usbconnected_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap white_icon {
            get {
                object obj = ResourceManager.GetObject("white_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string btnPicture_Tool_Tip {
            get {
                return ResourceManager.GetString("btnPicture_Tool_Tip", resourceCulture);
            }
        }
        
        public static string label_content_address {
            get {
                return ResourceManager.GetString("label_content_address", resourceCulture);
            }
        }
        
        public static string label_content_country {
            get {
                return ResourceManager.GetString("label_content_country", resourceCulture);
            }
        }
        
        public static string label_content_email {
            get {
                return ResourceManager.GetString("label_content_email", resourceCulture);
            }
        }
        
        public static string label_content_homepage {
            get {
                return ResourceManager.GetString("label_content_homepage", resourceCulture);
            }
        }
        
        public static string label_content_name {
            get {
                return ResourceManager.GetString("label_content_name", resourceCulture);
            }
        }
        
        public static string label_content_post_code {
            get {
                return ResourceManager.GetString("label_content_post_code", resourceCulture);
            }
        }
        
        public static string label_content_status_town {
            get {
                return ResourceManager.GetString("label_content_status_town", resourceCulture);
            }
        }
        
        public static string label_content_telephone {
            get {
                return ResourceManager.GetString("label_content_telephone", resourceCulture);
            }
        }
        
        public static string strMetaDataImageAdd {
            get {
                return ResourceManager.GetString("strMetaDataImageAdd", resourceCulture);
            }
        }
        
        public static string strMetaDataImageRemove {
            get {
                return ResourceManager.GetString("strMetaDataImageRemove", resourceCulture);
            }
        }
    }
}
