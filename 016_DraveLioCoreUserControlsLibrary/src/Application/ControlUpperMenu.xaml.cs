using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.Application
{
    /// <summary>
    /// Bar above the archive and backup browsers.
    /// </summary>
    public partial class ControlUpperMenu : UserControl
    {
        public ControlUpperMenu()
        {
            InitializeComponent();
        }
    }
}
