using System.Windows.Controls;

namespace DraveLio.Extension.Utilities.ChartsModel
{
    /// <summary>
    /// A value shown in one cell of the raster grid; the text and its look come from the DataContext.
    /// </summary>
    public partial class GridDataItem : UserControl
    {
        public GridDataItem()
        {
            InitializeComponent();
        }
    }
}
