/*
 * Code-behind for the export menu control; it only loads the XAML-defined content and adds no
 * logic.
 */
using DraveLio.BarCharts.Utilities.barchartviews;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.BarCharts.Utilities.barchartviews
{
    /// <summary>
    /// Interaction-Logik für TelerikBarChartExportMenu.xaml
    /// </summary>
    public partial class TelerikBarChartExportMenu : UserControl
    {
        public TelerikBarChartExportMenu()
        {
            InitializeComponent();
        }
    }
}
