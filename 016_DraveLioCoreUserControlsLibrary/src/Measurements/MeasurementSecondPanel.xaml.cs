/*
 * Hosts a FormChargeMetaDataSetting, built from the main view model, inside a border. The panel
 * exposes the form, its row/column group box and its view model as public fields, and also offers
 * a bool IsControlEnable dependency property.
 */
using DraveLio.Core.UserControls.Library.Measurements.SubControls;
using DraveLio.Extension.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.Measurements
{
    public partial class MeasurementSecondPanel : UserControl
    {
        public FormChargeMetaDataSetting FormChargeMetaDataSetting;
        public GroupBox GroupBoxRowColumnProperties;
        public FormChargeMetaDataSettingViewModel ViewModelContent;

        public bool IsControlEnable
        {
            get { return (bool)this.GetValue(IsControlEnableProperty); }
            set { this.SetValue(IsControlEnableProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so the default value is false.
        /// </summary>
        public static readonly DependencyProperty IsControlEnableProperty =
            DependencyProperty.Register("IsControlEnable", typeof(bool), typeof(MeasurementSecondPanel));

        private DraveLioProViewModel ViewModel;

        public MeasurementSecondPanel(DraveLioProViewModel ViewModel)
        {
            this.InitializeComponent();
            this.ViewModel = ViewModel;
            this.DataContext = ViewModel;
 
            // The form receives the same view model as this panel; the two fields below are read
            // from it only after it has been built.
            this.FormChargeMetaDataSetting = new FormChargeMetaDataSetting(this.ViewModel);
            this.GroupBoxRowColumnProperties = this.FormChargeMetaDataSetting.groupBoxRowAndColumnDimension;
            // Set the child of the new border
            this.borderFormChargeMetaDataSetting.Child = this.FormChargeMetaDataSetting;
            this.ViewModelContent = this.FormChargeMetaDataSetting.ViewModel;
        }
    }
}
