/*
 * Code-behind for a XAML panel that only loads its markup; all of its behaviour lives in the XAML.
 */
namespace DraveLio.Core.UserControls.Library.ProjectControls
{
    /// <summary>
    /// Interaction logic for OtherDataUserControlPanel.xaml
    /// </summary>
    public partial class OtherDataUserControlPanel : System.Windows.Controls.UserControl
    {
        public OtherDataUserControlPanel()
        {
            this.InitializeComponent();
        }
    }
}
