/*
 * Holds parameter-name constants shared by the header and footer parameter builders, re-exposes
 * selected text resources, keeps a process-wide legend flag and loads the report header logo.
 * GetReportBitMapImage reads the configured icon path from the global app settings. It falls back
 * to the built-in logo resource when that path is empty or the file is missing.
 */
using System.Drawing;
using System.IO;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;

namespace DraveLio.Reports
{
    public class ReportSettings
    {
        public class Header
        {
            /// <summary>
            /// Each value must match the Name given to the corresponding ReportParameter in
            /// InitializeReportParameters.
            /// </summary>
            public const string COMPANY_NAME = "CompanyName";
            public const string COMPANY_ADDRESS = "CompanyAddress";
            public const string CUSTOMER_NAME = "CustomerName";
            public const string CUSTOMER_ADDRESS = "CustomerAddress";
        }
        public class Footer
        {
            /// <summary>
            /// Each value must match the Name used by both footer parameter builders.
            /// </summary>
            public const string PROJECT_NAME = "ProjectName";
            public const string CHARGE_NAME = "ChargeName";
            public const string AUTHOR_NAME = "AuthorName";
            public const string DEVICE_SERIENNUMMER = "DeviceSeriennummer";
            public const string DATUM_ERSTELLTAM = "DatumErstelltAm";
        }

        /// <summary>
        /// Returns text resources.
        /// </summary>
        public class Resources
        {
            /// <summary>
            /// Exposed under a different name than the resource it forwards to:
            /// TextBrarerixReportToc.
            /// </summary>
            public static string TextBrarerixReportBook => Core.Resources.Resources.TextBrarerixReportToc;

            public static string TextInformation => Core.Resources.Resources.TextInformation;

            public static string TextVerwendeteSensoren => Core.Resources.Resources.TextVerwendeteSensoren;

            public static string TextMaterialIds => Core.Resources.Resources.TextMaterialIds;

            public static string TextAndereEigenschaften => Core.Resources.Resources.TextAndereEigenschaften;

            public static string TextChargeBeschreibung => Core.Resources.Resources.TextChargeBeschreibung;

            public static string TextChargeMetadata => Core.Resources.Resources.TextChargeMetadata;
        }

        /// <summary>
        /// Static, so one value is shared by every report in the process; it starts true and can
        /// only be changed inside this assembly.
        /// </summary>
        public static bool IsGridColorLegendEnable { get; internal set; } = true;

        public static Bitmap GetReportBitMapImage()
        {
            // Throws NullReferenceException if BrarerixApp or its settings are null; the check
            // below covers only an empty name and a missing file.
            var mFileName = AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportHeaderIcon;
            
            // use default logo if user logo is empty or logo file doesnot exist
            if (string.IsNullOrEmpty(mFileName) || !File.Exists(mFileName))
            {
                return Core.Resources.Resources.BRARERIX_Logo_150;
            }
  
            else if (File.Exists(mFileName))
            {
                // Copying into a new Bitmap gives the caller a bitmap separate from the Image that
                // FromFile decoded.
                return new Bitmap(FromFile(mFileName));
            }
            else
            {
                return Core.Resources.Resources.BRARERIX_Logo_150;
            }
        }

        public static Image FromFile(string reportImageFileName)
        {
            // All bytes are read first, so the file is not held open by GDI+ as Image.FromFile
            // would do. The MemoryStream is left open because GDI+ needs the source stream for the
            // image's lifetime.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(reportImageFileName)));
        }
    }
}
