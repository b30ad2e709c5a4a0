using System.Windows.Controls;

namespace DraveLio.Reports.Projects.Views
{
    /// <summary>
    /// Last tab of the grid report explorer: the project summary, every charge's values per cell
    /// for the selected material.
    /// </summary>
    public partial class RasterMessungReportViewSummary : UserControl
    {
        public RasterMessungReportViewSummary()
        {
            InitializeComponent();
        }

        public Border BorderProjectGrid => borderProjectGrid;
    }
}
