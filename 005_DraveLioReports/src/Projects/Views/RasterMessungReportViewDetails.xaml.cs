using System.Windows.Controls;

namespace DraveLio.Reports.Projects.Views
{
    /// <summary>
    /// First tab of the grid report explorer: the selected charge's grid for the selected material.
    /// </summary>
    public partial class RasterMessungReportViewDetails : UserControl
    {
        public RasterMessungReportViewDetails()
        {
            InitializeComponent();
        }

        public Border BorderChargeGrid => borderChargeGrid;
    }
}
