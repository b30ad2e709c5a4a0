using System.Windows.Controls;

namespace DraveLio.Reports.Projects.Views
{
    /// <summary>
    /// Third tab of the grid report explorer: the images added to the selected charge, with title
    /// and footer.
    /// </summary>
    public partial class RasterChargeListImagesView : UserControl
    {
        public RasterChargeListImagesView()
        {
            InitializeComponent();
        }
    }
}
