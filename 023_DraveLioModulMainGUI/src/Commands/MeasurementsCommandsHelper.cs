/*
 * Opens the modal measurement settings dialog to add, edit or delete measurement charges in the
 * current project, and persists each accepted change through the project meta repository. Every
 * entry point resolves the main view model from DialogIoc and works on its CurrentProject and that
 * project's SelectedCharge. A charge being added is placed in the project and selected before the
 * dialog opens, so the dialog edits the live object; a cancel removes it again. The edit paths
 * clone the charge first and put the clone back in its place on cancel. After the dialog closes,
 * the selected charge is announced through AppContext.Events, and a charge limit of 20 caps adding
 * and duplicating.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using DraveLio.Core.Resources;
using DraveLio.Core.UserControls.Library.Measurements.SubControls;
using DraveLio.Extension.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.JSONTODEVICE;
using DraveLio.Model.Repository;
using DraveLio.Model.Sensors;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using AppContext = DraveLio.Interfaces.V1.AppDataContext;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Holds no fields; each helper resolves the view model and repository from the container
    /// again, so the public methods can be called in any order.
    /// </summary>
    public class MeasurementsCommandsHelper
    {
        /// <summary>
        /// Builds a blank charge from an empty SD card config, two SensorNoType placeholders and
        /// EMeasMode.None, then hands it to the add dialog flow. Once the dialog closes, it checks
        /// the log file data and syncs ChargesCount, whether the user accepted or cancelled.
        /// </summary>
        public static void AddANewChargeToAProject()
        {
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            // The dialog may raise MessReiheFactor above 1 to request copies, so it starts at 1 on
            // every add; otherwise a value left from an earlier add would create unwanted
            // duplicates.
            viewModel.CurrentProject.MessReiheFactor = 1;
            ASensor defaultFirstSensor = new SensorNoType();
            ASensor defaultSecondSensor = new SensorNoType();
            AddNewChargeMeasurement(viewModel.CurrentProject.CreateNewCharge(
                new JsonSDCardChargeConfig(), defaultFirstSensor,defaultSecondSensor, EMeasMode.None));
            // Runs only after the dialog has closed, so any charge that was added or removed in
            // the meantime is part of the check.
            DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().CheckIfLogFileDataReallyExistsAndMarkitAsExists(viewModel?.BrarerixApp);
            // ChargesCount is a separate property and does not follow the collection, so it is
            // copied by hand after the add, whether it was kept or rolled back.
            viewModel.CurrentProject.ChargesCount = viewModel.CurrentProject.Charges.Count;

        }

        /// <summary>
        /// Edits the selected charge with the left panel side preselected; the repeat factor is
        /// reset first, the same as when adding.
        /// </summary>
        public static void AddMeasurementLeftSensor(DraveLioProViewModel datacontext)
        {
            datacontext.CurrentProject.MessReiheFactor = 1;
            ChangeActualSelectedSensorOnLeftOrRightPanelSide(ESensorLeftOrRightSelect.LeftSelected);
        }

        /// <summary>
        /// Same as the left variant, but it preselects the right panel side.
        /// </summary>
        public static void AddMeasurementRightSensor(DraveLioProViewModel datacontext)
        {
            datacontext.CurrentProject.MessReiheFactor = 1;
            ChangeActualSelectedSensorOnLeftOrRightPanelSide(ESensorLeftOrRightSelect.RightSelected);
        }
        /// <summary>
        /// Always opens with the left side selected. IsEditingModeSelected is true only while the
        /// edit dialog runs and is cleared once it returns.
        /// </summary>
        public static void EditExistingMeasurment(ABrarerixCharge charge)
        {
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            viewModel.SensorLeftOrRightSelected = ESensorLeftOrRightSelect.LeftSelected;
            charge.IsEditingModeSelected = true;
            viewModel.CurrentProject.MessReiheFactor = 1;
            EditCurrentMeasurement(charge);
            viewModel.CurrentProject.ChargesCount = viewModel.CurrentProject.Charges.Count;
            charge.IsEditingModeSelected = false;
        }

        /// <summary>
        /// Asks for confirmation and removes the charge, then copies the new collection count into
        /// ChargesCount.
        /// </summary>
        public static void DeleteExistingMeasurment(ABrarerixCharge selectedItem)
        {
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            DeleteCurrentMeasurement(viewModel, selectedItem);
            viewModel.CurrentProject.ChargesCount = viewModel.CurrentProject.Charges.Count;
        }

        /// <summary>
        /// Resolves the view model on every access, so each use in AddNewChargeMeasurement is a
        /// fresh container lookup; it is null if the resolved object is not a DraveLioProViewModel.
        /// </summary>
        private static DraveLioProViewModel MainViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

        /// <summary>
        /// Shows the settings dialog for a charge that is already in the project. On OK it prepares
        /// wood resistance sensors, enforces the 20 charge limit, saves the charge, creates copies
        /// when the repeat factor is above 1 and refreshes the sensor lists. On cancel it removes
        /// the charge and selects the previously selected one again.
        /// </summary>
        private static void AddNewChargeMeasurement(ABrarerixCharge charge)
        {
            MainViewModel.SensorLeftOrRightSelected = ESensorLeftOrRightSelect.LeftSelected;
            // This path passes true to the window constructor; the edit paths pass false.
            var settings = new WindowsMeasurementSettingsMainMenu(MainViewModel, true)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            // Expands only the current project's tree node and collapses the others, so the new
            // charge shows under the right project.
            ExpandTreeViewItemCurrentProject();
            var mainTabCtrlMeasurementSettings = new MainTabCtrlMeasurementSettings { IsEnabled = true };
            var projectCurrent = MainViewModel.CurrentProject;

            MainViewModel.BrarerixApp.ActualProjectViewModus = EProjectViewModus.None;
            settings.MainBorderContent.Child = mainTabCtrlMeasurementSettings;
            mainTabCtrlMeasurementSettings.DataContext = MainViewModel;
            settings.Owner = DialogViewsState.MainWindow;
            settings.Icon = DialogViewsState.MainWindow.Icon;
            settings.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            MainViewModel.ChargeNew = charge;
            // The selection is taken before the new charge is added, so both the cancel branch and
            // the limit branch can restore it.
            var selectedBackupCharge = projectCurrent.SelectedCharge;
            // The charge enters the project and becomes selected before ShowDialog, because the
            // dialog binds to the view model and edits this object in place.
            projectCurrent.AddNewBrarerixCharge(charge);
            projectCurrent?.SetCurrentChargeAsSelected(charge);
            MainViewModel?.BrarerixApp?.SetProjectAsSelected(projectCurrent);
            projectCurrent.SetCurrentChargeAsSelected(charge);
            // ShowDialog blocks until the window closes and returns a nullable bool; only true
            // counts as accepted, so false and null both take the cancel branch.
            var dialogResult = settings.ShowDialog();

            charge.ImagePathMaterial = "UPDATE";

            if (dialogResult == true)
            {
                var index = MainViewModel.BrarerixApp[projectCurrent];

                // If the project is not in the application container, the charge is neither saved
                // nor removed; only a logbook error is written.
                if (MainViewModel.BrarerixApp.Contains(projectCurrent))
                {
                    var isProjectHasCharges = projectCurrent?.Charges != null &&
                                              projectCurrent.Charges.Count > 0;
                    charge.ImagePathMaterial = "UPDATE";
                    // Wood resistance sensors on either channel get default manual temperature
                    // compensation before anything is saved, so the stored config already includes
                    // it.
                    if (charge.SensorFirstMessKanal is SensorResistanceWood)
                    {
                        (charge.SensorFirstMessKanal as SensorResistanceWood)?.InitDefaultManualTemperatureCompensation();
                    }
                    if (charge.SensorSecondMessKanal is SensorResistanceWood)
                    {
                        (charge.SensorSecondMessKanal as SensorResistanceWood)?.InitDefaultManualTemperatureCompensation();
                    }
                    // The charge was already added to the project before the dialog opened, so
                    // this count includes it. Above 20 a warning is shown and the charge leaves
                    // the project again, without copies; the earlier charge is selected again.
                    if (projectCurrent.Charges.Count <= 20)
                    {
                        SaveChargeConfigData(projectCurrent, charge, MainViewModel.BrarerixApp.BrarerixAppConfigData);
                    }
                    else
                    {
                        var msgHeader = Resources.TextChargeCountReachedHeader;
                        var msgBody = Resources.TextChargeCountReachedDescription;
                        MessageBoxExit.ShowWarning(msgHeader, DialogViewsState.MainWindow, msgBody, "",
                            MessageBoxImage.Warning, false);
                        RemoveTheChargeFromListe(projectCurrent, charge);
                        projectCurrent.MessReiheFactor = 1;
                        charge = selectedBackupCharge;
                    }

                    // This matches the exact type only, so subclasses of BrarerixEEPromProject are
                    // skipped. At this point charge may already be the restored earlier charge
                    // from the limit branch, and that is the charge saved here while the
                    // application-wide EEPROM count stays below 20.
                    if (projectCurrent.GetType() == typeof(BrarerixEEPromProject))
                    {
                        if (MainViewModel.BrarerixApp.GetCountAllEEPromCharges() < 20)
                        {
                            SaveChargeConfigData(projectCurrent, charge, MainViewModel.BrarerixApp.BrarerixAppConfigData);
                        }
                    }
                    // A factor the dialog raised above 1 means extra copies of this charge; they
                    // get the same two sensors as the charge.
                    if (projectCurrent.MessReiheFactor > 1)
                    {
                        DuplicateMeasuredConfigSettings(projectCurrent, charge.SensorFirstMessKanal, charge.SensorSecondMessKanal, charge);
                    }
                    // Rebuilds the JSON config and sensor lists of whichever charge the project
                    // now has selected, and only after that reselects charge.
                    UpdateSelectedChargeListeOfSensors(MainViewModel);
                    projectCurrent.SetCurrentChargeAsSelected(charge);
                    charge?.LoadSensorListOnFirstAndSecondMeasuringChannels(true);
                }
                else
                {
                    MainViewModel.BrarerixApp.Logbook.LogEntry("CommandMeasurementUtilities._AddNewMeasurement(...)",
                        "The Project container doesn't not contain such projectItem!", EErrorCategory.Error, "");
                }

                settings.Visibility = Visibility.Collapsed;
                settings.Close();
            }
            else
            {
                // Cancel branch: the charge added before the dialog is taken out of the project
                // again, and the earlier selection is restored, which may be null.
                charge.ImagePathMaterial = "Dummy Update for ";
                // remove the charge
                RemoveTheChargeFromListe(projectCurrent, charge);
                projectCurrent.SetCurrentChargeAsSelected(selectedBackupCharge);
                if (selectedBackupCharge != null)
                {
                    selectedBackupCharge.ImagePathMaterial = "Dummy Update for ";
                }

                settings.Visibility = Visibility.Collapsed;
                settings.Close();
            }
            // Runs after either branch and announces the project's selected charge at that moment:
            // the new charge, the restored one or null.
            AppContext.Events.PublishChargeDetailsUpdating(projectCurrent?.SelectedCharge);

        }
        /// <summary>
        /// Adds copies of charge, made by GetCloneItems from the repeat factor, and saves each one.
        /// Every copy gets a generated name, the given left and right sensors, and a call to
        /// UpdateChargeGUID. Both limit checks run before each add. With 19 charges, the first copy
        /// raises the count to 20; the second still passes, because 20 is not above 20, and makes
        /// 21; the third shows the warning and stops the loop.
        /// </summary>
        private static void DuplicateMeasuredConfigSettings(ABrarerixProject projectCurrent, ASensor sensorleft, ASensor sensorright, ABrarerixCharge charge)

        {
            // A factor of 0 or 1 means no copies were requested, so nothing is cloned.
            if (projectCurrent.MessReiheFactor <= 1)
            {
                return;
            }
            var viemodelProject = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

            foreach (var chargeItem in charge.GetCloneItems(projectCurrent.MessReiheFactor))
            {
                if (projectCurrent.Charges.Count > 20)
                {
                    var msgHeader = Resources.TextChargeCountReachedHeader;
                    var msgBody = Resources.TextChargeCountReachedDescription;
                    MessageBoxExit.ShowWarning(msgHeader, DialogViewsState.MainWindow, msgBody, "",
                        MessageBoxImage.Warning, false);
                    break;
                }

                // For EEPROM projects the limit counts charges across the whole application, not
                // only this project, and reaching it ends the loop without a warning.
                if (projectCurrent.GetType() == typeof(BrarerixEEPromProject) &&
                    viemodelProject.BrarerixApp.GetCountAllEEPromCharges() >= 20)
                {
                    break;
                }
                {
                    chargeItem.IsCreatedByDraveLio = true;
                    chargeItem.Name = projectCurrent.GenerateNewChargeName();
                    chargeItem.ImagePathMaterial = "Dummy Update for ";
                    chargeItem.SetSensorOnLeftAxis(sensorleft);
                    chargeItem.SetSensorOnRightAxis(sensorright);
                    // Both the copy and the original point their reference sensor at their own
                    // first channel; the original is set again on every pass.
                    chargeItem.SensorRefFirstOrSecondMessKanal = chargeItem.SensorFirstMessKanal;
                    charge.SensorRefFirstOrSecondMessKanal = charge.SensorFirstMessKanal;
                    projectCurrent.UpdateChargeGUID(chargeItem);

                    if (projectCurrent.Charges.Count <= 20)
                    {
                        // Copies are added unselected, so the selection stays on the original
                        // charge.
                        chargeItem.IsChargeSelected = false;
                        projectCurrent.AddNewBrarerixCharge(chargeItem);
                        SaveChargeConfigData(projectCurrent, chargeItem, MainViewModel.BrarerixApp.BrarerixAppConfigData);

                    }
                }
            }
        }

        /// <summary>
        /// Writes the charge's config and metadata through the repository resolved from the
        /// container at the time of the call.
        /// </summary>
        private static void SaveChargeConfigData(ABrarerixProject projectCurrent, ABrarerixCharge charge, IAppDBSettings settings)
        {
            var metaRepository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
            metaRepository.SaveChargeConfigDataAndMetaData(projectCurrent, charge, settings);
        }
        /// <summary>
        /// Clears the selection flag first, then deletes the config and then the metadata; if no
        /// repository is resolved, both deletes are skipped.
        /// </summary>
        private static void RemoveChargeConfigData(ABrarerixProject projectCurrent, ABrarerixCharge charge, IAppDBSettings settings)
        {
            var metaRepository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
            charge.IsChargeSelected = false;

            metaRepository?.DeleteChargeConfig(projectCurrent, charge, settings);
            metaRepository?.DeleteChargeMetaData(projectCurrent, charge, settings);

        }

        /// <summary>
        /// Edits the project's selected charge with the given panel side preselected. A clone is
        /// taken before the dialog opens. On OK the grid size and config are saved and the sensor
        /// lists rebuilt, and any exception is logged instead of thrown. On cancel the edited
        /// charge is replaced by the clone at the same position.
        /// </summary>
        private static void ChangeActualSelectedSensorOnLeftOrRightPanelSide(ESensorLeftOrRightSelect eselectedSEnsorSide)
        {
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            var metaRepository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();

            var settings = new WindowsMeasurementSettingsMainMenu(viewModel, false)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            ExpandTreeViewItemCurrentProject();
            settings.IsControlEnable = true;

            var mainTabCtrlMeasurementSettings = new MainTabCtrlMeasurementSettings { IsEnabled = true };

            viewModel.SensorLeftOrRightSelected = eselectedSEnsorSide;
            var projectCurrent = viewModel.CurrentProject;
            // charge and selectedCharge are the same selected object; selectedCharge is that
            // object cast to BrarerixCharge, and is null if it is another subtype.
            var charge = viewModel.BrarerixApp.CurrentProject.SelectedCharge;
            viewModel.ChargeNew = charge;
            // Cloned before the dialog because the dialog changes SelectedCharge in place; the
            // clone is the only copy of the values from before the edit.
            var backupCharge = viewModel.BrarerixApp.CurrentProject.SelectedCharge.Clone() as ABrarerixCharge;
            BrarerixCharge selectedCharge = viewModel.BrarerixApp.CurrentProject.SelectedCharge as BrarerixCharge;
            selectedCharge.IsEditingModeSelected = true;

            mainTabCtrlMeasurementSettings?.UpdateTabItemToBeRemoved(selectedCharge);

            settings.MainBorderContent.Child = mainTabCtrlMeasurementSettings;
            settings.DataContext = viewModel;

            mainTabCtrlMeasurementSettings.DataContext = viewModel;

            settings.Owner = DialogViewsState.MainWindow;
            settings.Icon = DialogViewsState.MainWindow.Icon;
            settings.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            if (settings.ShowDialog() == true)
            {
                settings.Visibility = Visibility.Collapsed;
                settings.Close();
                try
                {
                    if (viewModel.BrarerixApp.CurrentProject != null && viewModel.BrarerixApp.CurrentProject.SelectedCharge != null)
                    {
                        // The sensor lists are emptied before saving and then rebuilt from the
                        // first and second channel afterwards, so they end up holding exactly
                        // those two sensors.
                        selectedCharge.SensorListFirstMessKanal.Clear();
                        selectedCharge.SensorListSecondMessKanal.Clear();
                        var imageBlock = viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge?.SelectedImageMessObjectBild;
                        // The image block's column and row counts are copied into the JSON config
                        // before the save, so the stored config has the current grid size.
                        if (imageBlock != null)
                        {
                            selectedCharge.ChargeFileConfigData.JsonConfig.columns = imageBlock.ColumnCount;
                            selectedCharge.ChargeFileConfigData.JsonConfig.rows = imageBlock.RowCount;
                        }
                        // SaveChargeConfigData returns the config it wrote; that config is put
                        // back on the selected charge so the charge and the file match.
                        var jsonchargeConfig = metaRepository.SaveChargeConfigData(viewModel?.BrarerixApp?.CurrentProject, selectedCharge,
                        viewModel?.BrarerixApp.BrarerixAppConfigData);

                        var chargeConfig = viewModel.BrarerixApp?.CurrentProject?.SelectedCharge;
                        if (chargeConfig != null) chargeConfig.ChargeFileConfigData.JsonConfig = jsonchargeConfig;
                        selectedCharge.AddSensorOnListPosition(selectedCharge.SensorFirstMessKanal, ESensorSide.Left);
                        selectedCharge.AddSensorOnListPosition(selectedCharge.SensorSecondMessKanal, ESensorSide.Right);
                        selectedCharge.LoadSensorListOnFirstAndSecondMeasuringChannels(true);
                        viewModel.BrarerixApp.CurrentProject.SetCurrentChargeAsSelected(chargeConfig);
                        AppContext.Events.PublishChargeDetailsUpdating(chargeConfig);
                    }

                }
                catch (Exception ex)
                {
                    AppContext.LogBook.LogEntry(" ChangeActualSelect(x01)", ex);
                }

            }
            else
            {
                // The edited charge is still selected here, so its index is where the clone goes
                // back in. If the charge is not found (index -1), the clone is selected but never
                // inserted into Charges.
                var backupChargeIndex =
                    viewModel.BrarerixApp.CurrentProject.Charges.IndexOf(viewModel.BrarerixApp.CurrentProject
                        .SelectedCharge);
                backupCharge.IsEditingModeSelected = false;
                RemoveTheChargeFromListe(projectCurrent, charge);
                if (backupChargeIndex >= 0)
                {
                    projectCurrent.Charges.Insert(backupChargeIndex, backupCharge);
                }
                projectCurrent.SetCurrentChargeAsSelected(backupCharge);
                projectCurrent.UpDateCurrentSelectedCharge();
                settings.Visibility = Visibility.Collapsed;
                settings.Close();
            }

            // These lines run after both branches and use the edited instance; after a cancel,
            // that instance is no longer in the project.
            selectedCharge.IsEditingModeSelected = false;
            HasBrarerixAppCollectionChanged(viewModel);
            AppContext.Events.PublishSensorImagePathUpdating(selectedCharge);
            AppContext.Events.PublishChargeDetailsUpdating(selectedCharge);

        }
        /// <summary>
        /// Items are cast with as, and only the node whose project has IsCurent set is expanded;
        /// all other nodes are collapsed.
        /// </summary>
        private static void ExpandTreeViewItemCurrentProject()
        {
            foreach (var projectItem in DialogViewsState.CH17Views.TreeViewProjectsUI.Items)
            {
                var project = projectItem as ABrarerixProject;
                if (project.IsCurent)
                {
                    project.IsExpanded = true;
                }
                else
                {
                    project.IsExpanded = false;
                }
            }
        }
        /// <summary>
        /// Does nothing if the project or its Charges collection is null, so callers can pass a
        /// project that is not loaded.
        /// </summary>
        private static void RemoveTheChargeFromListe(ABrarerixProject brarerixAppProject, ABrarerixCharge charge)
        {
            if (brarerixAppProject == null)
            {
                return;
            }
            if (brarerixAppProject.Charges == null)
            {
                return;
            }

            brarerixAppProject.RemoveCharge(charge);
        }
        /// <summary>
        /// Marks the view model's collection as changed; a null view model is ignored.
        /// </summary>
        private static void HasBrarerixAppCollectionChanged(DraveLioProViewModel datacontext)
        {
            if (datacontext != null)
            {
                datacontext.HasCollectionChanged = true;
            }
        }
        /// <summary>
        /// Edits an existing charge. A clone is made and given to ChargeNew, and the dialog is
        /// opened with its controls disabled. On OK the name is taken back from that clone, the
        /// grid size and config are saved, and the sensor lists are rebuilt. On cancel the clone
        /// replaces the edited charge at its index.
        /// </summary>
        private static void EditCurrentMeasurement(ABrarerixCharge selectedCharge)
        {
            if (selectedCharge == null)
            {
                return;
            }
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            WindowsMeasurementSettingsMainMenu settings;
            foreach (var projectItem in DialogViewsState.CH17Views.TreeViewProjectsUI.Items)
            {
                var project = projectItem as IBrarerixProject;
                if (project.IsCurent)
                {
                    project.IsExpanded = true;
                }
                else
                {
                    project.IsExpanded = false;
                }
            }
            settings = new WindowsMeasurementSettingsMainMenu(viewModel, false);

            var projectCurrent = viewModel.CurrentProject;
            projectCurrent.SetCurrentChargeAsSelected(selectedCharge);
            // Here the dialog controls start disabled, while the side-select edit path opens them
            // enabled.
            settings.IsControlEnable = false;

            var backupCharge = selectedCharge.Clone() as ABrarerixCharge;
            viewModel.ChargeNew = backupCharge;
            var mainTabCtrlMeasurementSettings = new MainTabCtrlMeasurementSettings();
            settings.MainBorderContent.Child = mainTabCtrlMeasurementSettings;

            settings.DataContext = viewModel;

            mainTabCtrlMeasurementSettings.DataContext = viewModel;

            settings.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            settings.Owner = DialogViewsState.MainWindow;
            // The icon is loaded from the module resources and not copied from the main window as
            // in the other dialogs.
            settings.Icon = BrarerixUtilities.LoadBitmap(Properties.Resources.gannico.ToBitmap());

            if (settings.ShowDialog() == true)
            {

                // Loaded the projec is existed in the data container.
                var index = viewModel.BrarerixApp[projectCurrent];

                if (viewModel.BrarerixApp.Contains(projectCurrent))
                {
                    var imageBlock = selectedCharge?.SelectedImageMessObjectBild;
                    if (imageBlock != null)
                    {
                        selectedCharge.ChargeFileConfigData.JsonConfig.columns = imageBlock.ColumnCount;
                        selectedCharge.ChargeFileConfigData.JsonConfig.rows = imageBlock.RowCount;
                    }
                    // The name comes back from the clone held in ChargeNew, so a rename made there
                    // during the dialog reaches the stored charge.
                    selectedCharge.Name = backupCharge.Name;
                    selectedCharge.SensorListFirstMessKanal.Clear();
                    selectedCharge.SensorListSecondMessKanal.Clear();
                    var metaRepository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
                    var jsonchargeConfig =
                        metaRepository.SaveChargeConfigData(viewModel?.BrarerixApp?.CurrentProject, selectedCharge,
                        viewModel?.BrarerixApp.BrarerixAppConfigData);
                    if (selectedCharge != null) selectedCharge.ChargeFileConfigData.JsonConfig = jsonchargeConfig;
                    projectCurrent?.SetCurrentChargeAsSelected(selectedCharge);
                    selectedCharge.AddSensorOnListPosition(selectedCharge.SensorFirstMessKanal, ESensorSide.Left);
                    selectedCharge.AddSensorOnListPosition(selectedCharge.SensorSecondMessKanal, ESensorSide.Right);

                    selectedCharge.LoadSensorListOnFirstAndSecondMeasuringChannels(true);
                    projectCurrent?.SetCurrentChargeAsSelected(selectedCharge);
                    UpdateSelectedChargeListeOfSensors(viewModel);
                    viewModel.BrarerixApp?.CurrentProject?.SetCurrentChargeAsSelected(selectedCharge);
                }
                else
                {
                    viewModel.BrarerixApp.Logbook.LogEntry("CommandMeasurementUtilities._AddNewMeasurement(...)",
                        "The Project container doesn't not contain such projectItem!", EErrorCategory.Error, "");
                }

                settings.Visibility = Visibility.Collapsed;
                settings.Close();
            }
            else
            {
                // The clone is selected before the edited charge is removed. If the charge is not
                // found (index -1), the clone stays selected without being in Charges.
                projectCurrent.SetCurrentChargeAsSelected(backupCharge);
                var index = projectCurrent.Charges.IndexOf(selectedCharge);
                projectCurrent.RemoveCharge(selectedCharge);
                if (index >= 0)
                {
                    projectCurrent.Charges.Insert(index, backupCharge);

                    projectCurrent.SetCurrentChargeAsSelected(backupCharge);
                }
                settings.Visibility = Visibility.Collapsed;
                settings.Close();
            }
            AppContext.Events.PublishChargeDetailsUpdating(projectCurrent?.SelectedCharge);
            HasBrarerixAppCollectionChanged(viewModel);
        }
        /// <summary>
        /// Rebuilds the selected charge's JSON config from the project's current state and then
        /// reloads its channel sensor lists from it; nothing is written to disk here.
        /// </summary>
        private static void UpdateSelectedChargeListeOfSensors(DraveLioProViewModel viewModel)
        {
            var selectedCharge = viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
            var jsonchargeConfig = BrarerixProjectToJSONHelper.GetChargeJsonConfigurationData(viewModel?.BrarerixApp?.CurrentProject, viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge);
            selectedCharge.ChargeFileConfigData.JsonConfig = jsonchargeConfig;
            selectedCharge?.LoadSensorListOnFirstAndSecondMeasuringChannels(true);
        }

        /// <summary>
        /// Asks for confirmation before deleting. On OK it removes the charge from the project,
        /// deletes its repository contents, selects the first remaining charge, deletes its config
        /// and CSV files and shows a short notification. The collection count is synced in every
        /// case.
        /// </summary>
        private static void DeleteCurrentMeasurement(DraveLioProViewModel viewModel, ABrarerixCharge selectedCharge)
        {
            if (selectedCharge == null)
            {
                return;
            }

            foreach (var projectItem in DialogViewsState.CH17Views.TreeViewProjectsUI.Items)
            {
                var project = projectItem as IBrarerixProject;
                if (project.IsCurent)
                {
                    project.IsExpanded = true;
                }
                else
                {
                    project.IsExpanded = false;
                }
            }

            var currentProject = viewModel.CurrentProject;

            // An empty or null name falls back to the GUID; for example, a charge with Name "" is
            // shown in the prompt by its GUID.
            var chargeName = !String.IsNullOrEmpty(selectedCharge.Name) ? selectedCharge.Name : selectedCharge.GUID;

            var contextMessageBox =
                string.Format(Resources.strDeleteMeasurement, chargeName);
            var msgResult = MessageBoxExit.ShowWarning(Resources.TextChargeImageMessageBox,
                DialogViewsState.MainWindow, contextMessageBox, "", MessageBoxImage.Warning, true);
            if (msgResult == MessageBoxResult.OK)
            {
                // The repository data is deleted only when the application indexer gives a
                // non-negative index for the project; the charge is removed from the project
                // either way.
                var index = viewModel.BrarerixApp[currentProject];
                if (viewModel.BrarerixApp.Contains(currentProject))
                {
                    currentProject.RemoveCharge(selectedCharge);
                    if (index >= 0)
                    {
                        var metaRepository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
                        metaRepository.DeleteAllChargeContentsConfigCsvAndMetaData(viewModel.CurrentProject, selectedCharge,
                            viewModel.BrarerixApp
                            .BrarerixAppConfigData);
                    }
                    HasBrarerixAppCollectionChanged(viewModel);
                    // The first remaining charge becomes selected; if none are left, the selection
                    // is not touched.
                    if (currentProject.Charges.Count > 0)
                    {
                        currentProject.SetCurrentChargeAsSelected(currentProject.Charges[0]);
                    }
                    DeleteRelatedConfigFileAndMeasurementData(viewModel,
                          viewModel.BrarerixApp, selectedCharge, currentProject);
                    var title = string.Format(Resources.TextChargeDeletedTitle, selectedCharge.Name);
                    var message =
                        string.Format(Resources.TextChargeDeletedMessage, selectedCharge.Name);
                    // TimeSpan.FromSeconds(2).TotalMilliseconds is 2000.0, which is cast to 2000
                    // for the display time of the notification.
                    DialogViewsState.OpenAndShowSystemSimpleNotifyIcon("selected_charge_deleted", message, title, (int)TimeSpan.FromSeconds(2).TotalMilliseconds, null);
                }
            }


            // This runs even when the user cancels, so ChargesCount is synced on every exit after
            // the null check.
            viewModel.CurrentProject.ChargesCount = viewModel.CurrentProject.Charges.Count;
        }

        /// <summary>
        /// Builds the absolute config and CSV paths from the charge, the project and the
        /// application config data, and deletes each file that exists. Errors from File.Delete,
        /// such as a locked file, are not caught here and pass to the caller.
        /// </summary>
        private static void DeleteRelatedConfigFileAndMeasurementData(DraveLioProViewModel viewModel,
            IBrarerixApplication app,
            ABrarerixCharge selectedCharge, ABrarerixProject prjCurrent)
        {
            var configFile = selectedCharge.GetChargeConfigFileNameAbsolut(prjCurrent);
            var csvFile =
                selectedCharge.GetChargeCSVAbsolutFileName(app.BrarerixAppConfigData, prjCurrent);
            if (File.Exists(configFile))
            {
                File.Delete(configFile);
            }
            if (File.Exists(csvFile))
            {
                File.Delete(csvFile);
            }
        }

    }
}
