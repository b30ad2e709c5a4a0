using DraveLio.Extension.ViewModel;
using DraveLio.Model;
using System.Windows;

namespace DraveLio.Core.UserControls.Library
{
    /// <summary>
    /// Lets the user tick the calculated sensor values and sorption curves of a charge, enter the
    /// duct size of a volume flow sensor and choose whether the selection applies to all charges.
    /// The ticks and sizes are written straight into the charge's materials; OK closes with
    /// DialogResult true, Cancel (or Escape) with false.
    /// </summary>
    public partial class WindowSelectParamsCalculationView : Window
    {
        public WindowSelectParamsCalculationView(DraveLioProViewModel viewModel, ABrarerixProject currentProject, ABrarerixCharge charge)
        {
            InitializeComponent();
            DataContext = new WindowUserControlSelectParametersForCalculationViewModel(viewModel, currentProject, charge);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
