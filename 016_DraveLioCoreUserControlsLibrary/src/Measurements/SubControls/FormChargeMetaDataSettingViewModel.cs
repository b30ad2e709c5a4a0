using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
    /// <summary>
    /// The charge being added or edited (ChargeNew, else the selected charge) and whether it is
    /// a grid measurement, which starts as true when the charge image already has rows and columns.
    /// </summary>
    public class FormChargeMetaDataSettingViewModel : BindableBase
    {
        private bool isPreconfiguredForGridMessung;

        public FormChargeMetaDataSettingViewModel(DraveLioProViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;
            var image = SelectedImage;
            isPreconfiguredForGridMessung = image != null && image.RowCount > 0 && image.ColumnCount > 0;
        }

        public DraveLioProViewModel MainViewModel { get; }

        public ABrarerixCharge Charge => MainViewModel?.ChargeNew ?? MainViewModel?.SelectedCharge;

        public AMessObjectImage SelectedImage => MainViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge?.SelectedImageMessObjectBild;

        public bool IsPreconfiguredForGridMessung
        {
            get { return isPreconfiguredForGridMessung; }
            set { SetProperty(ref isPreconfiguredForGridMessung, value); }
        }
    }
}
