using UserControl = System.Windows.Controls.UserControl;

namespace DraveLio.Core.UserControls.Library.ProjectControls
{
    /// <summary>
    /// Interaction logic for RechnungAddressPanel.xaml
    /// </summary>
    public partial class RechnungAddressPanel : UserControl
    {
        public RechnungAddressPanel()
        {
            this.InitializeComponent();
        }
    }
}
