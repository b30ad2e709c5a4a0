/*
 * Runs the add, edit and delete commands for measurement charges in the current project of the
 * main view model, which is resolved from DialogIoc on each use. The add and edit commands open a
 * modal WindowsMeasurementSettingsMainMenu that hosts a MainTabCtrlMeasurementSettings. On accept,
 * they persist the charge through IProjectMetaRepository and rebuild its sensor lists. On cancel,
 * they undo the change by removing the new charge or by putting a clone back at the original
 * index. Delete asks for confirmation, then removes the charge, its repository data and its files.
 * Every flow works on the shared CurrentProject, SelectedCharge, ChargeNew and MessReiheFactor,
 * and most end by flagging HasCollectionChanged and publishing a charge-details update.
 */
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using System;
using System.Windows;
using DraveLio.Extension.ViewModel;
using DraveLio.Model.Projects;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Model;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Model.JSONTODEVICE;
using DraveLio.Model.Repository;
using DraveLio.Core.UserControls.Library.Measurements.SubControls;
using DraveLio.Model.Sensors;
using DraveLio.Extension.Utilities;
using DraveLio.Modul.MainGUI.Properties;
namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Holds no instance state. Every command is static and reads the view model from DialogIoc
    /// when it runs, so creating an instance is not needed to use them.
    /// </summary>
    public class MeasurementsCommands
    {
        public MeasurementsCommands()
        {
        }

        #region Service Access
        /// <summary>
        /// The view model is resolved again on every access. It is null when the registered
        /// instance is not an DraveLioProViewModel.
        /// </summary>
        private static DraveLioProViewModel MainViewModel
        {
            get
            {
                return DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            }
        }

        #endregion

        #region Commands
        /// <summary>
        /// Builds a new charge from an empty JsonSDCardChargeConfig, two SensorNoType sensors and
        /// EMeasMode.UNKNOWN. AddNewChargeMeasurement then decides, from the dialog result and the
        /// charge limit, whether the charge stays. The resolved view model and its CurrentProject
        /// are used without a null check, so both must be present.
        /// </summary>
        public static void AddANewChargeToAProject()
        {        
            DraveLioProViewModel datacontext = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

            // Starting from a factor of 1 means duplicates are only made when the factor is above
            // 1 after the dialog returns.
            datacontext.CurrentProject.MessReiheFactor = 1;
            var leftSensor = new DraveLio.Model.Sensors.SensorNoType();
            var rightSensor = new DraveLio.Model.Sensors.SensorNoType();
            AddNewChargeMeasurement(datacontext.CurrentProject.CreateNewCharge(new JsonSDCardChargeConfig(), leftSensor, rightSensor, EMeasMode.UNKNOWN));
            // Runs after the dialog has closed, whichever way it ended. It receives the whole
            // application object, not just the new charge.
            DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().CheckIfLogFileDataReallyExistsAndMarkitAsExists(datacontext?.BrarerixApp);       
            // The count is read after the dialog because the charge may have been removed again,
            // on cancel or over the limit.
            datacontext.CurrentProject.ChargesCount = datacontext.CurrentProject.Charges.Count;
        }

        /// <summary>
        /// Resets the factor on the passed view model. It then edits the currently selected charge
        /// with the left panel side chosen, and the helper resolves its own view model for that.
        /// </summary>
        public static void AddMeasurementLeftSensor(DraveLioProViewModel datacontext)
        {
            datacontext.CurrentProject.MessReiheFactor = 1;
            ChangeActualSelectedSensorOnLeftOrRightPanelSide(ESensorLeftOrRightSelect.LEFT);
        }

        /// <summary>
        /// Same flow as the left-side command, but with the right panel side stored on the view
        /// model.
        /// </summary>
        public static void AddMeasurementRightSensor(DraveLioProViewModel datacontext)
        {
            datacontext.CurrentProject.MessReiheFactor = 1;
            ChangeActualSelectedSensorOnLeftOrRightPanelSide(ESensorLeftOrRightSelect.RIGHT);
        }

        /// <summary>
        /// The actual removal only happens after the user confirms inside DeleteCurrentMeasurement.
        /// The count is refreshed either way.
        /// </summary>
        public static void DeleteExistingMeasurment(ABrarerixCharge selectedItem)
        {
            DraveLioProViewModel viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            DeleteCurrentMeasurement(viewModel, selectedItem);
            viewModel.CurrentProject.ChargesCount = viewModel.CurrentProject.Charges.Count;
        }

        /// <summary>
        /// IsEditingModeSelected is true only while the edit dialog runs. On cancel,
        /// EditCurrentMeasurement swaps `charge` in the list for a clone, so the flag is reset on
        /// the object that left the list.
        /// </summary>
        public static void EditExistingMeasurment(ABrarerixCharge charge)
        {
            DraveLioProViewModel viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            viewModel.SensorLeftOrRightSelected = ESensorLeftOrRightSelect.LEFT;
            charge.IsEditingModeSelected = true;
            viewModel.CurrentProject.MessReiheFactor = 1;
            EditCurrentMeasurement(charge);
            viewModel.CurrentProject.ChargesCount = viewModel.CurrentProject.Charges.Count;
            charge.IsEditingModeSelected = false;
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Adds the charge to the project and selects it before ShowDialog, so the dialog works on
        /// a charge that is already listed. Each later branch either keeps it and saves it, or
        /// removes it and restores the earlier selection.
        /// </summary>
        private static void AddNewChargeMeasurement(ABrarerixCharge charge)
        {
            MainViewModel.SensorLeftOrRightSelected = ESensorLeftOrRightSelect.LEFT;
            WindowsMeasurementSettingsMainMenu dlgNewMeasurement = new WindowsMeasurementSettingsMainMenu(MainViewModel, true);
            dlgNewMeasurement.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ExpandTreeViewItemCurrentProject();
            MainTabCtrlMeasurementSettings ucMainTabCtrlMeasurementSettings = new MainTabCtrlMeasurementSettings();
            ucMainTabCtrlMeasurementSettings.IsEnabled = true;
            ABrarerixProject prjCurrent = MainViewModel.CurrentProject;
            MainViewModel.BrarerixApp.ActualProjectViewModus = EProjectViewModus.PROJECTOVERVIEW;

            dlgNewMeasurement.MainBorderContent.Child = ucMainTabCtrlMeasurementSettings;
            ucMainTabCtrlMeasurementSettings.DataContext = MainViewModel;
            dlgNewMeasurement.Owner = DialogViewsState.MainWindow;
            dlgNewMeasurement.Icon = DialogViewsState.MainWindow.Icon;
            dlgNewMeasurement.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            MainViewModel.ChargeNew = charge;
            // Captured before the charge is added and selected, because those calls change
            // SelectedCharge. The cancel path and the over-limit path use it to restore the prior
            // selection, which may be null.
            ABrarerixCharge oldCharge = prjCurrent.SelectedCharge;
            prjCurrent.AddNewBrarerixCharge(charge);
            prjCurrent?.SetCurrentChargeAsSelected(charge);
            MainViewModel?.BrarerixApp?.SetProjectAsSelected(prjCurrent);
            prjCurrent.SetCurrentChargeAsSelected(charge);

            bool? bResult = dlgNewMeasurement.ShowDialog();
            charge.ImagePathMaterial = "UPDATE";

            if ((bool)bResult)
            {
                int? iProjectCharges = MainViewModel.BrarerixApp[prjCurrent];

                if (MainViewModel.BrarerixApp.Contains(prjCurrent))
                {
                    bool bHasCharges = prjCurrent?.Charges != null ? prjCurrent.Charges.Count > 0 : false;
                    charge.ImagePathMaterial = "UPDATE";

                    // A wood-moisture sensor on either measuring channel gets its default manual
                    // temperature compensation initialised before the charge is saved.
                    if (charge.SensorFirstMessKanal is SensorMoistureWood)
                    {
                        (charge.SensorFirstMessKanal as SensorMoistureWood)?.InitDefaultManualTemperatureCompensation();
                    }

                    if (charge.SensorSecondMessKanal is SensorMoistureWood)
                    {
                        (charge.SensorSecondMessKanal as SensorMoistureWood)?.InitDefaultManualTemperatureCompensation();
                    }
                    
                    // The new charge is already in the list at this point, so a count of up to 20
                    // includes it. A 21st charge shows the limit warning and leaves the project
                    // again, without copies; the earlier charge is selected as on cancel.
                    if (prjCurrent.Charges.Count <= 20)
                    {
                        SaveChargeConfigData(prjCurrent, charge, MainViewModel.BrarerixApp.BrarerixAppConfigData);
                    }
                    else
                    {
                        string strMsgHeader = DraveLio.Core.Resources.Resources.TextChargeCountReachedHeader;
                        string strMsgDescription = DraveLio.Core.Resources.Resources.TextChargeCountReachedDescription;
                        MessageBoxExit.ShowWarning(
                                strMsgHeader, DialogViewsState.MainWindow, strMsgDescription, "", MessageBoxImage.Warning);
                        RemoveTheChargeFromListe(prjCurrent, charge);
                        prjCurrent.MessReiheFactor = 1;
                        charge = oldCharge;
                    }

                    // For an EEPROM project, this save runs while the application-wide EEPROM
                    // charge count is under 20, apart from the project-level branch above. After
                    // the over-limit path, `charge` here is already the earlier charge.
                    if ((prjCurrent.GetType() == typeof(BrarerixEEPromProject)) && (MainViewModel.BrarerixApp.GetCountAllEEPromCharges() < 20))
                    {
                        SaveChargeConfigData(prjCurrent, charge, MainViewModel.BrarerixApp.BrarerixAppConfigData);
                    }

                    // Copies come from charge.GetCloneItems with the current factor. Each is added
                    // and saved by DuplicateMeasuredConfigSettings, which also applies the
                    // 20-charge limit.
                    if (prjCurrent.MessReiheFactor > 1)
                    {
                        DuplicateMeasuredConfigSettings(prjCurrent, charge.SensorFirstMessKanal, charge.SensorSecondMessKanal, charge);
                    }

                    // Rebuilds the selected charge's JSON config from project data and reloads its
                    // sensor lists. It then selects `charge`, which is the new charge or, after
                    // the limit warning, the earlier one.
                    UpdateSelectedChargeListeOfSensors(MainViewModel);
                    prjCurrent.SetCurrentChargeAsSelected(charge);
                    charge?.LoadSensorListOnFirstAndSecondMeasuringChannels(true);
                }
                else
                {
                    // A project missing from the application container is only logged. The charge
                    // stays in the project list, and the dialog is still closed below.
                    MainViewModel.BrarerixApp.Logbook.LogEntry("CommandMeasurementUtilities._AddNewMeasurement(...)", "The Project container doesn't not contain such projectItem!", EErrorCategory.ERROR);
                }

                dlgNewMeasurement.Visibility = Visibility.Hidden;
                dlgNewMeasurement.Close();
            }
            else
            {
                // On cancel, the new charge is taken out of the project and the earlier selection
                // comes back. If nothing was selected before, null is passed as the selection.
                charge.ImagePathMaterial = "Dummy Update for ";
                RemoveTheChargeFromListe(prjCurrent, charge);
                prjCurrent.SetCurrentChargeAsSelected(oldCharge);

                if (oldCharge != null)
                {
                    oldCharge.ImagePathMaterial = "Dummy Update for ";
                }

                dlgNewMeasurement.Visibility = Visibility.Hidden;
                dlgNewMeasurement.Close();
            }

            // Publishes for whatever ends up selected: the new charge, the earlier charge, or
            // null.
            AppDataContext.Events.PublishChargeDetailsUpdating(prjCurrent?.SelectedCharge);
        }

        /// <summary>
        /// Edits the currently selected charge in place for the given panel side. A clone taken
        /// before the dialog is the undo copy. On accept, the live charge is saved and its sensor
        /// lists are rebuilt. On cancel, it is replaced in the list by the clone. The current
        /// project must have a selected BrarerixCharge, because Clone and the cast result are used
        /// without null checks.
        /// </summary>
        private static void ChangeActualSelectedSensorOnLeftOrRightPanelSide(ESensorLeftOrRightSelect eselectedSEnsorSide)
        {
            DraveLioProViewModel datacontext = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

            WindowsMeasurementSettingsMainMenu dlgNewMeasurement = new WindowsMeasurementSettingsMainMenu(datacontext, false);

            dlgNewMeasurement.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ExpandTreeViewItemCurrentProject();
            dlgNewMeasurement.IsControlEnable = true;
            MainTabCtrlMeasurementSettings ucMainTabCtrlMeasurementSettings = new MainTabCtrlMeasurementSettings();
            ucMainTabCtrlMeasurementSettings.IsEnabled = true;

            // The side is stored on the view model before the dialog and control are bound to that
            // view model.
            datacontext.SensorLeftOrRightSelected = eselectedSEnsorSide;
            ABrarerixProject prjCurrent = datacontext.CurrentProject;

            // ChargeNew points at the live selected charge, not a copy, so anything bound through
            // ChargeNew changes the charge in the project directly.
            ABrarerixCharge animatedChargeNew = datacontext.BrarerixApp.CurrentProject.SelectedCharge;
            datacontext.ChargeNew = animatedChargeNew;

            ABrarerixCharge chargeNewClone = datacontext.BrarerixApp.CurrentProject.SelectedCharge.Clone() as ABrarerixCharge;

            BrarerixCharge chargeToModify = datacontext.BrarerixApp.CurrentProject.SelectedCharge as BrarerixCharge;

            chargeToModify.IsEditingModeSelected = true;

            ucMainTabCtrlMeasurementSettings?.UpdateTabItemToBeRemoved(chargeToModify);


            dlgNewMeasurement.MainBorderContent.Child = ucMainTabCtrlMeasurementSettings;
            dlgNewMeasurement.DataContext = datacontext;
            ucMainTabCtrlMeasurementSettings.DataContext = datacontext;

            dlgNewMeasurement.Owner = DialogViewsState.MainWindow;
            dlgNewMeasurement.Icon = DialogViewsState.MainWindow.Icon;
            dlgNewMeasurement.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            bool? bResult = dlgNewMeasurement.ShowDialog();

            if ((bool)bResult)
            {
                dlgNewMeasurement.Visibility = Visibility.Hidden;
                dlgNewMeasurement.Close();

                try
                {
                    // Before saving, the sensor lists are cleared and the grid size of the
                    // selected image is written into the JSON config. After saving, the lists are
                    // refilled.
                    if ((datacontext.BrarerixApp.CurrentProject != null) && (datacontext.BrarerixApp.CurrentProject.SelectedCharge != null))
                    {
                        chargeToModify.SensorListFirstMessKanal.Clear();
                        chargeToModify.SensorListSecondMessKanal.Clear();
                        AMessObjectImage sensor = datacontext?.BrarerixApp?.CurrentProject?.SelectedCharge?.SelectedImageMessObjectBild;

                        if (sensor != null)
                        {
                            chargeToModify.ChargeFileConfigData.JsonConfig.columns = sensor.ColumnCount;
                            chargeToModify.ChargeFileConfigData.JsonConfig.rows = sensor.RowCount;
                        }

                        IProjectMetaRepository metaRepository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
                        ABrarerixProject prjActive = datacontext?.BrarerixApp?.CurrentProject;
                        // The repository returns the JSON config it saved, and that object is
                        // assigned back to the selected charge.
                        AJsonChargeConfig jsonCharge = metaRepository.SaveChargeConfigData(prjActive, chargeToModify, datacontext?.BrarerixApp.BrarerixAppConfigData);
                        ABrarerixCharge chargeActive = datacontext.BrarerixApp?.CurrentProject?.SelectedCharge;

                        if (chargeActive != null)
                        {
                            chargeActive.ChargeFileConfigData.JsonConfig = jsonCharge;
                        }

                        // The first measuring channel goes to the LEFT position and the second to
                        // the RIGHT, then both lists are loaded.
                        chargeToModify.AddSensorOnListPosition(chargeToModify.SensorFirstMessKanal, ESensorSide.LEFT);
                        chargeToModify.AddSensorOnListPosition(chargeToModify.SensorSecondMessKanal, ESensorSide.RIGHT);
                        chargeToModify.LoadSensorListOnFirstAndSecondMeasuringChannels(true);

                        datacontext.BrarerixApp.CurrentProject.SetCurrentChargeAsSelected(chargeActive);
                        AppDataContext.Events.PublishChargeDetailsUpdating(chargeActive);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions in the accept path are logged under this tag. The flag and the
                    // events after the if/else still run.
                    DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry(" ChangeActualSelect(x01)", ex, "");
                }
            }
            else
            {
                // The index is read before removal, since the charge can no longer be found
                // afterwards. For example, a charge at index 2 of 5 is removed and its clone is
                // inserted at 2, keeping the order. If the index is -1, the clone is selected
                // without being inserted.
                int index = datacontext.BrarerixApp.CurrentProject.Charges.IndexOf(datacontext.BrarerixApp.CurrentProject.SelectedCharge);
                RemoveTheChargeFromListe(prjCurrent, animatedChargeNew);

                if (index >= 0)
                {
                    prjCurrent.Charges.Insert(index, chargeNewClone);
                }

                chargeNewClone.IsItemEditable = true;
                prjCurrent.SetCurrentChargeAsSelected(chargeNewClone);
                prjCurrent.UpDateCurrentSelectedCharge();

                dlgNewMeasurement.Visibility = Visibility.Hidden;
                dlgNewMeasurement.Close();
            }

            // Runs on both branches. The events carry chargeToModify, which on cancel is the
            // object that the clone replaced in the list.
            HasBrarerixAppCollectionChanged(datacontext);
            AppDataContext.Events.PublishSensorImagePathUpdating(chargeToModify);
            AppDataContext.Events.PublishChargeDetailsUpdating(chargeToModify);
        }

        /// <summary>
        /// A null charge returns at once, without the count refresh. Otherwise it expands only the
        /// current project in the tree and asks for confirmation. On OK, it removes the charge,
        /// deletes its repository data and files, selects the first remaining charge, and shows a
        /// toast.
        /// </summary>
        private static void DeleteCurrentMeasurement(DraveLioProViewModel viewModel, ABrarerixCharge selectedCharge)
        {
            if (selectedCharge == null)
            {
                return;
            }

            // Each tree item is cast with `as` and used directly, so every item must be an
            // IBrarerixProject.
            foreach (object item in DialogViewsState.CH17Views.TreeViewProjectsUI.Items)
            {
                IBrarerixProject project = item as IBrarerixProject;

                if (project.IsCurent)
                {
                    project.IsExpanded = true;
                }
                else
                {
                    project.IsExpanded = false;
                }
            }

            ABrarerixProject prjCurrent = viewModel.CurrentProject;

            // The prompt falls back to the GUID when Name is null or empty. The toast texts below
            // use Name as it is.
            string strChargeDisplayName = !string.IsNullOrEmpty(selectedCharge.Name) ? selectedCharge.Name : selectedCharge.GUID;
            string strQuestion = string.Format(DraveLio.Core.Resources.Resources.strDeleteMeasurement, strChargeDisplayName);

            if (MessageBoxExit.ShowWarning(
                    DraveLio.Core.Resources.Resources.TextChargeImageMessageBox,
                    DialogViewsState.MainWindow, 
                    strQuestion,
                    "",
                    MessageBoxImage.Warning, true) == MessageBoxResult.OK)
            {
                // The indexer gives an int?. A null value makes the `>= 0` test false, so the
                // repository deletion is skipped while the in-memory removal still happens.
                int? iProjectCharges = viewModel.BrarerixApp[prjCurrent];

                if (viewModel.BrarerixApp.Contains(prjCurrent))
                {
                    prjCurrent.RemoveCharge(selectedCharge);

                    if (iProjectCharges >= 0)
                    {
                        DialogIoc.Instance.Resolve<IProjectMetaRepository>().DeleteAllChargeContentsConfigCsvAndMetaData(viewModel.CurrentProject, selectedCharge, viewModel.BrarerixApp.BrarerixAppConfigData);
                    }

                    HasBrarerixAppCollectionChanged(viewModel);

                    // The first remaining charge becomes selected. When the list is empty, the
                    // selection is left as it is.
                    if (prjCurrent.Charges.Count > 0)
                    {
                        prjCurrent.SetCurrentChargeAsSelected(prjCurrent.Charges[0]);
                    }

                    // Runs after the charge has left the project. The file paths are still built
                    // from the removed charge and the project.
                    DeleteRelatedConfigFileAndMeasurementData(viewModel, viewModel.BrarerixApp, selectedCharge, prjCurrent);
                    string strNotifyHeader = string.Format(DraveLio.Core.Resources.Resources.TextChargeDeletedTitle, selectedCharge.Name);
                    string strNotifyMessage = string.Format(DraveLio.Core.Resources.Resources.TextChargeDeletedMessage, selectedCharge.Name);
                    DialogViewsState.OpenAndShowSystemSimpleNotifyIcon("selected_charge_deleted", strNotifyMessage, strNotifyHeader, AppDataContext.TOAST_DURATION_MS);
                }
            }

            viewModel.CurrentProject.ChargesCount = viewModel.CurrentProject.Charges.Count;
        }

        /// <summary>
        /// Builds the absolute paths of the charge's config file and its CSV measurement file, and
        /// deletes each one only if it exists. An exception from File.Delete is not caught here and
        /// reaches the caller.
        /// </summary>
        private static void DeleteRelatedConfigFileAndMeasurementData(DraveLioProViewModel viewModel, IBrarerixApplication app, ABrarerixCharge selectedCharge, ABrarerixProject prjCurrent)
        {
            string strConfigFile = selectedCharge.GetChargeConfigFileNameAbsolut(prjCurrent);
            string strMessDatenFile = selectedCharge.GetChargeCSVAbsolutFileName(app.BrarerixAppConfigData, prjCurrent);

            if (System.IO.File.Exists(strConfigFile))
            {
                System.IO.File.Delete(strConfigFile);
            }

            if (System.IO.File.Exists(strMessDatenFile))
            {
                System.IO.File.Delete(strMessDatenFile);
            }
        }

        /// <summary>
        /// Adds the copies that charge.GetCloneItems returns for the factor. Each copy gets a new
        /// name, a GUID from the project and the same left and right sensors, and is saved. Example
        /// with 19 charges: the first copy makes 20, the second passes the `&lt;= 20` check and
        /// makes 21, and the third sees more than 20, shows the warning and stops.
        /// </summary>
        private static void DuplicateMeasuredConfigSettings(ABrarerixProject projectCurrent, ASensor sensorleft, ASensor sensorright, ABrarerixCharge charge)
        {
            if (projectCurrent.MessReiheFactor <= 1)
            {
                return;
            }

            DraveLioProViewModel modelView = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

            foreach (ABrarerixCharge item in charge.GetCloneItems(projectCurrent.MessReiheFactor))
            {
                if (projectCurrent.Charges.Count > 20)
                {
                    string strMsgHeader = DraveLio.Core.Resources.Resources.TextChargeCountReachedHeader;
                    string strMsgDescription = DraveLio.Core.Resources.Resources.TextChargeCountReachedDescription;
                    MessageBoxExit.ShowWarning(
                            strMsgHeader, DialogViewsState.MainWindow, strMsgDescription, "", MessageBoxImage.Warning);

                    return;
                }

                // While the application holds 20 or more EEPROM charges, copies for an EEPROM
                // project are skipped silently, without the warning.
                if (!((projectCurrent.GetType() == typeof(BrarerixEEPromProject)) && (modelView.BrarerixApp.GetCountAllEEPromCharges() >= 20)))
                {
                    item.IsCreatedByDraveLio = true;
                    item.Name = projectCurrent.GenerateNewChargeName();
                    item.ImagePathMaterial = "Dummy Update for ";
                    item.SetSensorOnLeftAxis(sensorleft);
                    item.SetSensorOnRightAxis(sensorright);
                    item.SensorRefFirstOrSecondMessKanal = item.SensorFirstMessKanal;
                    // The copy and the original both use their first-channel sensor as the
                    // reference sensor.
                    charge.SensorRefFirstOrSecondMessKanal = charge.SensorFirstMessKanal;
                    // The copy gets its GUID from the project before it is added, so it does not
                    // keep the source charge's GUID.
                    projectCurrent.UpdateChargeGUID(item);

                    if (projectCurrent.Charges.Count <= 20)
                    {
                        // Copies are added unselected, so the original charge stays the selected
                        // one.
                        item.IsChargeSelected = false;
                        projectCurrent.AddNewBrarerixCharge(item);
                        SaveChargeConfigData(projectCurrent, item, MainViewModel.BrarerixApp.BrarerixAppConfigData);
                    }
                }
            }
        }

        /// <summary>
        /// A null charge returns at once. Otherwise it expands only the current project in the
        /// tree, selects the charge and shows the edit dialog with controls disabled. On accept, it
        /// saves and rebuilds the charge. On cancel, it swaps the charge for its clone.
        /// </summary>
        private static void EditCurrentMeasurement(ABrarerixCharge selectedCharge)
        {
            if (selectedCharge == null)
                return;

            DraveLioProViewModel modelView = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

            foreach (object item in DialogViewsState.CH17Views.TreeViewProjectsUI.Items)
            {
                IBrarerixProject project = item as IBrarerixProject;

                if (project.IsCurent)
                {
                    project.IsExpanded = true;
                }
                else
                {
                    project.IsExpanded = false;
                }
            }

            WindowsMeasurementSettingsMainMenu dlgEditMeasurement = new WindowsMeasurementSettingsMainMenu(modelView, false);
            ABrarerixProject prjCurrent = modelView.CurrentProject;
            prjCurrent.SetCurrentChargeAsSelected(selectedCharge);
            dlgEditMeasurement.IsControlEnable = false;
            // The edit dialog is bound to this clone through ChargeNew. On accept, only the name
            // is taken from it. On cancel, it replaces the original charge at the original index.
            ABrarerixCharge chargeOrg = selectedCharge.Clone() as ABrarerixCharge;
            modelView.ChargeNew = chargeOrg;
            MainTabCtrlMeasurementSettings ucMainTabCtrlMeasurementSettings = new MainTabCtrlMeasurementSettings();
            
            dlgEditMeasurement.MainBorderContent.Child = ucMainTabCtrlMeasurementSettings;
            dlgEditMeasurement.DataContext = modelView;
            ucMainTabCtrlMeasurementSettings.DataContext = modelView;
            dlgEditMeasurement.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlgEditMeasurement.Owner = DialogViewsState.MainWindow;
            // The icon is loaded from this module's resources, unlike the add flows, which copy
            // the main window's icon.
            dlgEditMeasurement.Icon = BrarerixUtilities.LoadBitmap(DraveLio.Modul.MainGUI.Properties.Resources.gannico.ToBitmap());

            bool? bResult = dlgEditMeasurement.ShowDialog();

            if ((bool)bResult)
            {
                int? iProjectCharges = modelView.BrarerixApp[prjCurrent];

                if (modelView.BrarerixApp.Contains(prjCurrent))
                {
                    AMessObjectImage sensor = selectedCharge != null ? selectedCharge.SelectedImageMessObjectBild : null;

                    if (sensor != null)
                    {
                        // The row and column counts of the selected image are set on the charge
                        // before it is saved, so the saved config carries them.
                        selectedCharge.SetChargeColumnAndRowNumber(sensor.ColumnCount, sensor.RowCount);
                    }

                    // The name is copied from the clone the dialog edited. The other settings,
                    // the grid size included, are saved from the selected charge itself.
                    selectedCharge.Name = chargeOrg.Name;
                    selectedCharge.SensorListFirstMessKanal.Clear();
                    selectedCharge.SensorListSecondMessKanal.Clear();
                    IProjectMetaRepository metaRepository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
                    ABrarerixProject prjActive = modelView?.BrarerixApp?.CurrentProject;
                    // The returned JSON config is assigned back to the charge, as in the side-edit
                    // flow.
                    AJsonChargeConfig jsonCharge = metaRepository.SaveChargeConfigData(prjActive, selectedCharge, modelView?.BrarerixApp.BrarerixAppConfigData);

                    if (selectedCharge != null)
                    {
                        selectedCharge.ChargeFileConfigData.JsonConfig = jsonCharge;
                    }

                    prjCurrent?.SetCurrentChargeAsSelected(selectedCharge);
                    selectedCharge.AddSensorOnListPosition(selectedCharge.SensorFirstMessKanal, ESensorSide.LEFT);
                    selectedCharge.AddSensorOnListPosition(selectedCharge.SensorSecondMessKanal, ESensorSide.RIGHT);
                    selectedCharge.LoadSensorListOnFirstAndSecondMeasuringChannels(true);
                    prjCurrent?.SetCurrentChargeAsSelected(selectedCharge);

                    // Rebuilds the selected charge's JSON config from project data and reloads its
                    // sensors, then selects the edited charge once more.
                    UpdateSelectedChargeListeOfSensors(modelView);
                    modelView.BrarerixApp?.CurrentProject?.SetCurrentChargeAsSelected(selectedCharge);
                }
                else
                {
                    // As in the add flow, a project missing from the container is only logged, and
                    // the dialog still closes.
                    modelView.BrarerixApp.Logbook.LogEntry("CommandMeasurementUtilities._AddNewMeasurement(...)", "The Project container doesn't not contain such projectItem!", EErrorCategory.ERROR);
                }

                dlgEditMeasurement.Visibility = Visibility.Hidden;
                dlgEditMeasurement.Close();
            }
            else
            {
                // The clone is selected first, then the original is removed and the clone is
                // inserted at the original's index. For example, an original at index 4 is
                // replaced at 4. If the original was not found, the clone stays selected but is
                // not in the list.
                prjCurrent.SetCurrentChargeAsSelected(chargeOrg);
                int index = prjCurrent.Charges.IndexOf(selectedCharge);
                prjCurrent.RemoveCharge(selectedCharge);

                if (index >= 0)
                {
                    prjCurrent.Charges.Insert(index, chargeOrg);
                    prjCurrent.SetCurrentChargeAsSelected(chargeOrg);
                }

                dlgEditMeasurement.Visibility = Visibility.Hidden;
                dlgEditMeasurement.Close();
            }
            // Publishes for the final selection on both branches, and the collection is flagged as
            // changed after either outcome.
            AppDataContext.Events.PublishChargeDetailsUpdating(prjCurrent?.SelectedCharge);

            HasBrarerixAppCollectionChanged(modelView);
        }

        /// <summary>
        /// Expands only projects flagged IsCurent and collapses every other one. Each tree item
        /// must be an ABrarerixProject, since the `as` result is used directly.
        /// </summary>
        private static void ExpandTreeViewItemCurrentProject()
        {
            foreach (object item in DialogViewsState.CH17Views.TreeViewProjectsUI.Items)
            {
                ABrarerixProject project = item as ABrarerixProject;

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
        /// Sets only the HasCollectionChanged flag. A null view model is ignored.
        /// </summary>
        private static void HasBrarerixAppCollectionChanged(DraveLioProViewModel datacontext)
        {
            if (datacontext != null)
            {
                datacontext.HasCollectionChanged = true;
            }
        }

        /// <summary>
        /// Deselects the charge, then deletes its config and its metadata through the repository.
        /// If the repository does not resolve, nothing is deleted but the charge stays deselected.
        /// </summary>
        private static void RemoveChargeConfigData(ABrarerixProject projectCurrent, ABrarerixCharge charge, IAppDBSettings settings)
        {
            IProjectMetaRepository metaRepository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
            charge.IsChargeSelected = false;
            metaRepository?.DeleteChargeConfig(projectCurrent, charge, settings);

            if (metaRepository == null)
            {
                return;
            }

            metaRepository.DeleteChargeMetaData(projectCurrent, charge, settings);
        }

        /// <summary>
        /// A null project or a null charge list makes this a no-op. Otherwise removal is left to
        /// the project's RemoveCharge.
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
        /// Resolves the repository on each call and saves config and metadata in one call. The edit
        /// flows instead call the repository's SaveChargeConfigData and use the JSON it returns.
        /// </summary>
        private static void SaveChargeConfigData(ABrarerixProject projectCurrent, ABrarerixCharge charge, IAppDBSettings settings)
        {
            IProjectMetaRepository metaRepository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
            metaRepository.SaveChargeConfigDataAndMetaData(projectCurrent, charge, settings);
        }

        /// <summary>
        /// The JSON config is built from the current project and selected charge before the null
        /// check. With no selected charge, the method returns without changing anything. Otherwise
        /// it assigns the config and reloads both sensor lists.
        /// </summary>
        private static void UpdateSelectedChargeListeOfSensors(DraveLioProViewModel viewModel)
        {
            ABrarerixCharge chargeSelected = viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
            AJsonChargeConfig jsonCharge = BrarerixProjectToJSONHelper.GetChargeJsonConfigurationData(viewModel?.BrarerixApp?.CurrentProject, viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge);

            if (chargeSelected == null)
            {
                return;
            }

            chargeSelected.ChargeFileConfigData.JsonConfig = jsonCharge;

            chargeSelected.LoadSensorListOnFirstAndSecondMeasuringChannels(true);
        }

        #endregion
    }
}
