using UserControl = System.Windows.Controls.UserControl;

namespace DraveLio.Core.UserControls.Library.ProjectControls
{
    /// <summary>
    /// Interaction logic for RechnungAddressPanel.xaml: the billing address (RechnungAddress)
    /// </summary>
    public partial class RechnungAddress : UserControl
    {
        public RechnungAddress()
        {
            this.InitializeComponent();
        }

        public static RechnungAddress CreateInstance()
        {
            return new RechnungAddress();
        }
    }
}
