using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.ProjectControls
{
    /// <summary>
    /// Properties of a measuring device (IBrarerixDevice as DataContext): name, serial number,
    /// firmware version and connection state; the custom name can be edited.
    /// </summary>
    public partial class DeviceForm : UserControl
    {
        public DeviceForm()
        {
            InitializeComponent();
        }
    }
}
