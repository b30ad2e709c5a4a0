using System.Windows.Controls;
using System.Windows.Media;
using DraveLio.Core.Resources;

namespace DraveLio.Charts.Models.Utils
{
    /// <summary>
    /// Prints a chart or window through the system print dialog.
    /// </summary>
    public static class PrinterUtilities
    {
        /// <summary>
        /// Shows the print dialog and prints the visual as it is drawn on screen. A null visual or
        /// a cancelled dialog prints nothing.
        /// </summary>
        public static void SendToPrinter(Visual visual)
        {
            if (visual == null)
            {
                return;
            }

            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                printDialog.PrintVisual(visual, Resources.TextPrinterTitle);
            }
        }
    }
}
