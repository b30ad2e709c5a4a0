using System.Windows.Controls;
using DraveLio.Model;

namespace DraveLio.Extension.Utilities.Formular
{
    /// <summary>
    /// Measuring-mode settings of a workspace application: selects the sensor of the left or right channel.
    /// </summary>
    public partial class UIMessModusSettings : UserControl
    {
        public UIMessModusSettings(ABrarerixApplication app)
        {
            InitializeComponent();
            ViewModel = new UIMessModusSettingsViewModel(app);
            DataContext = ViewModel;
        }

        public UIMessModusSettingsViewModel ViewModel { get; }
    }
}
