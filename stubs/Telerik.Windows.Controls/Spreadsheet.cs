// Stands in for Telerik Document Processing, namespaces Telerik.Windows.Documents.Spreadsheet.
// FormatProviders(.Pdf, .OpenXml.Xlsx): the registry of workbook format providers and the two
// providers the main window registers.
using System.Collections.Generic;

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders
{
    public interface IWorkbookFormatProvider
    {
    }

    public static class WorkbookFormatProvidersManager
    {
        private static readonly List<IWorkbookFormatProvider> Providers = new List<IWorkbookFormatProvider>();

        public static void RegisterFormatProvider(IWorkbookFormatProvider provider)
        {
            if (!Providers.Contains(provider))
            {
                Providers.Add(provider);
            }
        }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.Pdf
{
    public class PdfFormatProvider : IWorkbookFormatProvider
    {
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx
{
    public class XlsxFormatProvider : IWorkbookFormatProvider
    {
    }
}
