/*
 * View model for a parameter-selection window, holding the main view model, the current project
 * and a charge. IsSensorsSelectionAppliedForAllBatches keeps no state of its own: it reads and
 * writes the main view model's flag, so changes are shared. The constructor also builds a display
 * text from the project name.
 */
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;

namespace DraveLio.Core.UserControls.Library
{
    public class WindowUserControlSelectParametersForCalculationViewModel : BindableBase
    {
        public WindowUserControlSelectParametersForCalculationViewModel(IDraveLioProViewModel viewModel, ABrarerixProject currentProject, ABrarerixCharge aBrarerixCharge)
        {
            MainViewModel = viewModel;
            // MainViewModel must be assigned first because this setter writes through it. The call
            // writes the current flag back unchanged and raises the change notification.
            IsSensorsSelectionAppliedForAllBatches = viewModel.IsSensorsSelectionAppliedForAllBatches;
            SelectedCharge = aBrarerixCharge;
            CurrentProject = currentProject;
            // With a null project, string.Format inserts an empty string for the name.
            TextApplySettingsForAllCharges = string.Format(Resources.Resources.TextResourcesApplyForAllCharges, CurrentProject?.Name);
        }

        public ABrarerixProject CurrentProject { get; }

        public bool IsSensorsSelectionAppliedForAllBatches
        {
            get => MainViewModel.IsSensorsSelectionAppliedForAllBatches;
            set
            {
                MainViewModel.IsSensorsSelectionAppliedForAllBatches = value;
                OnNotifyPropertyChanged(nameof(IsSensorsSelectionAppliedForAllBatches));
            }
        }

        public IDraveLioProViewModel MainViewModel { get; private set; }

        public ABrarerixCharge SelectedCharge { get; }

        public string TextApplySettingsForAllCharges { get; set; }
    }
}
