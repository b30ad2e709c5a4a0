/*
 * Shows a modal dialog for choosing calculated sensor values and, when it is confirmed, applies
 * the choice to the selected charge or to every charge of the current project. The public command
 * first resets measurements and writes volume-flow geometry into the JSON config of each affected
 * charge on a worker thread. It then reloads measurement data through resolved services, refills
 * the data table, clears cached measurements and asks the display service to show the selected
 * charge's details. The busy indicator is switched on before the dialog and off after both the
 * confirmed and the cancelled path.
 */
using DraveLio.Core.Resources;
using DraveLio.Core.UserControls.Library;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Utilities;
using DraveLio.UIs.Interfaces;
using System.Threading.Tasks;

namespace DraveLio.Charts.Utilities.ServicesImplemenation
{
    /// <summary>
    /// Provides a class to implement the interface IAddAdditionalSensorValuesService.
    /// </summary>
    public class CommandAdditionalSensorsValuesServices : IAddAdditionalSensorValuesService
    {
        public async Task DoExecuteOnAddNewSensorValues()
        {
            var MainViewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            var currentProject = MainViewModel.CurrentProject;
            var charge = currentProject?.SelectedCharge;
            WindowSelectParamsCalculationView window = new(MainViewModel, currentProject, currentProject.SelectedCharge)
            {
                MinWidth = 500,
                MinHeight = 650,
                MaxWidth = 900,
                MaxHeight = 1100,
                Visibility = System.Windows.Visibility.Collapsed,
                Icon = DialogViewsState.MainWindow.Icon,
                Title = Resources.TextAddCalculatedSensorValues,
                Owner = DraveLio.UIs.Interfaces.DialogViewsState.MainWindow,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
            };
            DialogViewsState.EnableRadBusyIndicator();
            // ShowDialog returns a nullable bool, so a null result counts as a cancel and only an
            // explicit true runs the update.
            if (window.ShowDialog() ?? false)
            {
                // The property update runs on a thread-pool thread through Task.Run. It returns
                // the all-charges flag read from the view model, and that flag sets the scope of
                // every later call in this branch.
                var isAppliedForAllCharges = await UpdateChargePropertiesAsync(currentProject, charge);
                IProjectMessdatenExtractor service = DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>();

                await service.LoadMeasurementDataAndUpdateChargeAsync(MainViewModel.BrarerixApp, currentProject);
                await service.AddChargeMeasurementWithAdditionalSensorValuesAsync(
                    currentProject, charge, isAppliedForAllCharges);
                MainViewModel.BrarerixApp.IsEnablingLoadingMultipleCharge = true;
                await DataSensorConverterUtilities.FillDataTableWithRelatedMeasurementDataAsync(
                    currentProject, charge, isAppliedForAllCharges);
                // After the table is filled, the cached measurements are dropped either for the
                // whole application or only for the selected charge, matching the scope used
                // above.
                if (isAppliedForAllCharges)
                {
                    MainViewModel.BrarerixApp.ClearAllMeasurements();
                }
                else
                {
                    charge?.ClearAllMeasurements();
                }
                await Task.Delay(100);
                var service2 = DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>();
                service2.ShowSelectedChargeMessdatenDetails();
            }
            DialogViewsState.DisableRadBusyIndicator();
        }

        private static bool UpdateChargeProperties(
            ABrarerixProject currentProject, ABrarerixCharge charge)
        {
            var isAppliedForAllCharges = (AppDataContext.MainViewModel as DraveLioProViewModel)
                .IsSensorsSelectionAppliedForAllBatches;
            // A null charge or image object skips this clearing, and the reset below still runs.
            charge?.SelectedImageMessObjectBild?.MessDaten.Clear();
            if (!isAppliedForAllCharges)
            {
                charge?.ClearAllMeasurements();
            }
            else
            {
                currentProject?.ClearAllChargeMeasurements();
            }
            //Update Volume Stromstärke
            if (!isAppliedForAllCharges)
            {
                UpdateVolumenStromPropertiesChangedByUser(currentProject, charge);
            }
            else
            {
                // In all-charges mode every project charge is updated first, then the selected
                // charge again. This way the selected charge is written even if it is not in
                // Charges, and if it is, its config is saved twice.
                foreach (var item in currentProject.Charges)
                {
                    UpdateVolumenStromPropertiesChangedByUser(currentProject, item);
                }
                UpdateVolumenStromPropertiesChangedByUser(currentProject, charge);
            }

            return isAppliedForAllCharges;
        }

        private static Task<bool> UpdateChargePropertiesAsync(
            ABrarerixProject currentProject, ABrarerixCharge charge)
        {
            return Task.Run(() =>
                UpdateChargeProperties(currentProject, charge));
        }

        private static void UpdateVolumenStromPropertiesChangedByUser(
            ABrarerixProject currentProject, ABrarerixCharge charge)
        {
            // Without a JSON config the method returns early and nothing is saved.
            if (charge?.ChargeFileCsvData?.JsonConfig is null) return;
            // Sensors that are not VolumenStromMaterial are ignored. If several volume-flow
            // sensors match, the last one wins because each match overwrites the same config
            // fields.
            foreach (var item in charge.ListeOfCalculatedSensors)
            {
                if (item is VolumenStromMaterial volumenStrom1)
                {
                    // Radius takes precedence, and width and height are written only when the
                    // radius check is false.
                    if (volumenStrom1.IsVolumenStromWithRadius())
                    {
                        charge.ChargeFileCsvData.JsonConfig.radius
                            = volumenStrom1.VolumenRadius;
                    }
                    else if (volumenStrom1.IsVolumenStromMitWidthAndHeight())
                    {
                        charge.ChargeFileCsvData.JsonConfig.width
                            = volumenStrom1.VolumenWidth;
                        charge.ChargeFileCsvData.JsonConfig.height
                            = volumenStrom1.VolumenHeight;
                    }
                }
            }
            // The save runs once per charge after the loop, even when no sensor matched.
            charge.SaveConfigFileName(currentProject);
        }
    }
}
