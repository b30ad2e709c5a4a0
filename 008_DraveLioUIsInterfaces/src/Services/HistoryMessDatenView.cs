using System.Windows.Controls;

namespace DraveLio.UIs.Interfaces.Services
{
    /// <summary>
    /// Controls of the raster window's grid-cell history view that the raster view service works
    /// with.
    /// </summary>
    public class HistoryMessDatenView
    {
        public ComboBox ComboBoxCellIndex { get; set; }
    }
}
