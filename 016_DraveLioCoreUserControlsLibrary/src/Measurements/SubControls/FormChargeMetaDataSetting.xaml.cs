using DraveLio.Extension.ViewModel;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
    /// <summary>
    /// Charge metadata of the new/edit charge wizard: name, description and, for a grid
    /// measurement, the rows and columns of the charge image.
    /// </summary>
    public partial class FormChargeMetaDataSetting : UserControl
    {
        public FormChargeMetaDataSetting(DraveLioProViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = new FormChargeMetaDataSettingViewModel(viewModel);
            DataContext = ViewModel;
        }

        public FormChargeMetaDataSettingViewModel ViewModel { get; }
    }
}
