using System.Globalization;

// Callers in 004, 005, 009 and 017 find it through their import of DraveLio.Interfaces.V1.Utilities.
namespace DraveLio.Interfaces.V1.Utilities
{
    /// <summary>
    /// Number formats shared by the charts, the raster grid and the reports.
    /// </summary>
    public static class AppMainUtils
    {
        /// <summary>
        /// Format string with a fixed number of decimals, e.g. 2 gives "F2" (12.345 → "12.35").
        /// </summary>
        public static string GetDisplayNDecimal(int nachkommaStellen)
        {
            return "F" + nachkommaStellen.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Histogram bin bound with two decimals, as the bins are cut to two decimals.
        /// </summary>
        public static string getBinValueFormatted(float binValue)
        {
            return string.Format("{0:0.00}", binValue);
        }
    }
}
