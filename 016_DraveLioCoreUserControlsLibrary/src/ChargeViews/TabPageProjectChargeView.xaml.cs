using System.Windows.Controls;
using DraveLio.Extension.ViewModel;
using DraveLio.Model;

namespace DraveLio.Core.UserControls.Library.ChargeViews
{
    /// <summary>
    /// Charge settings page of a workspace application; on load it shows the application's
    /// measuring-mode settings in mainBorder.
    /// </summary>
    public partial class TabPageProjectChargeView : UserControl
    {
        public TabPageProjectChargeView(DraveLioProViewModel mainViewModel, ABrarerixApplication brarerixApp)
        {
            InitializeComponent();
            BrarerixApp = brarerixApp;
            TabPageViewModel = new TabPageProjectChargeViewModel(this);
            DataContext = TabPageViewModel;
            Loaded += (sender, args) => TabPageViewModel.OnLoaded.Execute(null);
        }

        public ABrarerixApplication BrarerixApp { get; set; }

        public TabPageProjectChargeViewModel TabPageViewModel { get; }
    }
}
