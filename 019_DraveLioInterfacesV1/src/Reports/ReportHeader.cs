/*
 * Holds report header texts. For each text, a Formatted property inserts the value into a
 * localized format string from Resources; AppDataContext.GetNonNullString is applied first to
 * cover null values. The Formatted values are computed on every read, so they follow later
 * property changes.
 */
namespace DraveLio.Interfaces.V1.Reports
{
    // Imported here, so Resources names the resource class, not the DraveLio.Interfaces.V1.Resources namespace.
    using DraveLio.Core.Resources;

    public class ReportHeader
    {
        public string Author { get; set; }

        public string AuthorFormatted
        {
            get
            {
                // The resource string needs a {0} placeholder for the author to appear. Extra
                // arguments are ignored by string.Format.
                return string.Format(Resources.TextRessourceAuthor, AppDataContext.GetNonNullString(Author));
            }
        }

        public string DeviceSerialNumber { get; set; }

        public string DeviceSerialNumberFormatted
        {
            get
            {
                // This builds HTML directly instead of using a format string. The localized label
                // sits inside an inline-styled span and is followed by a colon and the value.
                return "<span style=\"text - decoration: underline\">" + Resources.TextResourceDeviceSerialNumber + "</span>: " + AppDataContext.GetNonNullString(DeviceSerialNumber);
            }
        }

        public string FirmaAddresse { get; set; }

        public string FirmaAddressFormatted
        {
            get
            {
                return string.Format(Resources.TextResourceFirmaAdresse, AppDataContext.GetNonNullString(FirmaAddresse));
            }
        }
        public string FirmaName { get; set; }

        public string FirmaNameFormmatted
        {
            get
            {
                return string.Format(Resources.TextResourceFirmaName, AppDataContext.GetNonNullString(FirmaName));
            }
        }

        public string KundenAdresse { get; set; }

        public string KundenAdresseFormatted
        {
            get
            {
                return string.Format(Resources.TextResourceKundenAdresse, AppDataContext.GetNonNullString(KundenAdresse));
            }
        }

        public string KundenNamen { get; set; }

        public string KundenNamenFormatted
        {
            get
            {
                return string.Format(Resources.TextResourceKundenName, AppDataContext.GetNonNullString(KundenNamen));
            }

        }
    }
}
