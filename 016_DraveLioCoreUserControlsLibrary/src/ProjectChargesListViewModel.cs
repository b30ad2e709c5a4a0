using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using DraveLio.Communication;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.Projects;
using DraveLio.Model.Repository;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Controls;
using Telerik.Windows.Controls;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace DraveLio.Core.UserControls.Library
{
    /// <summary>
    /// View model behind the project and charge tree. It exposes the add, edit, delete and select
    /// commands for projects and charges, and the Loaded handlers that fill each tooltip from its
    /// DataContext. All state is read through BrarerixApp and the main view model rather than held
    /// here.
    /// </summary>
    public class ProjectChargesListViewModel : BindableBase
    {
        /// <summary>
        /// Every command is created here once, and the getters are private or absent, so bindings
        /// made to them stay valid for the life of the instance.
        /// </summary>
        public ProjectChargesListViewModel(ABrarerixApplication aBrarerix)
        {
            BrarerixApp = aBrarerix;

            // Adding a project is always allowed. Select, the tooltip handlers and the
            // context-menu select also pass an always-true predicate.
            AddNewProjectCommand = new BrarerixDelegateCommand(DoCommandMenuItemAddProjectCmd, (p) => { return true; });
            EditExistingProjectCommand = new BrarerixDelegateCommand(DoCommandMenuItemEditProjectCmd, CanExecuteCmdMenuItemEditProjectCmd);
            SetProjectAsSelectedCommand = new BrarerixDelegateCommand(DoCommandMenuItemSetAsCurrentProjectCmd, (p) => { return true; });
            DeleteExistingProjectCommand = new BrarerixDelegateCommand(DoCommandMenuItemDeleteProjectCmd, CanExecuteMenuItemDeleteProjectCmd);

            AddNewChargeCommand = new BrarerixDelegateCommand(DoCommandMenuItemAddNewChargeCmd, CanExecuteCmdMenuItemAddNewChargeCmd);
            EditExistingChargeCommand = new BrarerixDelegateCommand(DoCommandMenuItemEditNewChargeCmd, CanExecuteCmdMenuItemEditNewChargeCmd);
            DeleteExistingChargeCommand = new BrarerixDelegateCommand(DoCommandMenuItemDeleteChargeCmd, CanExecuteMenuItemDeleteChargeCmd);
            OnLoadedProjectCurrentToolTip = new BrarerixDelegateCommand(DoExecuteOnLoadedProjectCurrentToolTip, (p) => { return true; });
            OnLoadedProjectEditToolTip = new BrarerixDelegateCommand(DoExecuteOnLoadedProjectEditToolTip, (p) => { return true; });
            OnLoadedProjectDeleteToolTip = new BrarerixDelegateCommand(DoOnLoadedOnLoadedProjectDeleteToolTip, (p) => { return true; });
            OnLoadedProjectIconToolTip = new BrarerixDelegateCommand(ExecuteOnLoadedProjectIconToolTip, (p) => { return true; });
            OnLoadedAddNewChargeToolTip = new BrarerixDelegateCommand(ExecuteOnLoadedAddNewChargeToolTip, (p) => { return true; });

            ContextMenuSetAsSelectedCommand = new BrarerixDelegateCommand(DoCommandMenuItemAsCurrentlySelect, p => { return true; });

            LoadedChargeImageToolTipCommand = new BrarerixDelegateCommand(DoExecuteOnLoadedChargeToolTip, p => { return true; });
            LoadedToolTipChargeDeleteCommand = new BrarerixDelegateCommand(DoExecuteOnLoadedChargeToolTipDelete, p => { return true; });
            LoadedToolTipChargeEditedCommand = new BrarerixDelegateCommand(DoExecuteOnLoadedChargeToolTipEdit, p => { return true; });
        }

        /// <summary>
        ///     Gets the add new charge command.
        /// </summary>
        /// <value>The add new charge command.</value>
        public BrarerixDelegateCommand AddNewChargeCommand { get; private set; }

        /// <summary>
        ///     Gets the add new project command.
        /// </summary>
        /// <value>The add new project command.</value>
        public BrarerixDelegateCommand AddNewProjectCommand { get; private set; }

        /// <summary>
        ///     Gets the context menu set as selected command.
        /// </summary>
        /// <value>The context menu set as selected command.</value>
        public BrarerixDelegateCommand ContextMenuSetAsSelectedCommand { get; private set; }

        /// <summary>
        ///     Gets the delete existing charge command.
        /// </summary>
        /// <value>The delete existing charge command.</value>
        public BrarerixDelegateCommand DeleteExistingChargeCommand { get; private set; }

        /// <summary>
        ///     Gets the delete existing project command.
        /// </summary>
        /// <value>The delete existing project command.</value>
        public BrarerixDelegateCommand DeleteExistingProjectCommand { get; private set; }

        /// <summary>
        ///     Gets the edit existing charge command.
        /// </summary>
        /// <value>The edit existing charge command.</value>
        public BrarerixDelegateCommand EditExistingChargeCommand { get; private set; }

        /// <summary>
        ///     Gets the edit existing project command.
        /// </summary>
        /// <value>The edit existing project command.</value>
        public BrarerixDelegateCommand EditExistingProjectCommand { get; private set; }

        /// <summary>
        ///     Gets the brarerix application.
        /// </summary>
        /// <value>The brarerix application.</value>
        public ABrarerixApplication BrarerixApp { get; }

        /// <summary>
        ///     Gets the image path add new charge.
        /// </summary>
        /// <value>The image path add new charge.</value>
        public string ImagePathAddNewCharge { get => @"pack://application:,,,/DraveLio.Core.Resources;component/Resources/btnAdd-24x24.png"; }

        /// <summary>
        ///     Gets the string image path as current.
        /// </summary>
        /// <value>The string image path as current.</value>
        public string ImagePathCmdCurrent
        { get => @"pack://application:,,,/DraveLio.Core.Resources;component/Resources/current-selected-24x24.png"; }
        /// <summary>
        ///     Gets the image path delete charge.
        /// </summary>
        /// <value>The image path delete charge.</value>
        public string ImagePathCmdDelete { get => @"/DraveLio.Model;component/Resources/project-Delete-Cmd-24x24.png"; }

        /// <summary>
        ///     Gets the image path edit new charge.
        /// </summary>
        /// <value>The image path edit new charge.</value>
        public string ImagePathCmdEdit { get => @"pack://application:,,,/DraveLio.Core.Resources;component/Resources/editor-24x24.png"; }

        public BrarerixDelegateCommand LoadedChargeImageToolTipCommand { get; private set; }

        public BrarerixDelegateCommand LoadedToolTipChargeDeleteCommand { get; private set; }

        public BrarerixDelegateCommand LoadedToolTipChargeEditedCommand { get; private set; }

        /// <summary>
        ///     Gets the on loaded add new charge tool tip.
        /// </summary>
        /// <value>The on loaded add new charge tool tip.</value>
        public BrarerixDelegateCommand OnLoadedAddNewChargeToolTip { get; }

        /// <summary>
        ///     Gets the on loaded project tool tip.
        /// </summary>
        /// <value>The on loaded project tool tip.</value>
        public BrarerixDelegateCommand OnLoadedProjectCurrentToolTip { get; private set; }

        /// <summary>
        ///     Gets the on loaded project delete tool tip.
        /// </summary>
        /// <value>The on loaded project delete tool tip.</value>
        public BrarerixDelegateCommand OnLoadedProjectDeleteToolTip { get; private set; }

        /// <summary>
        ///     Gets the on loaded project edit tool tip.
        /// </summary>
        /// <value>The on loaded project edit tool tip.</value>
        public BrarerixDelegateCommand OnLoadedProjectEditToolTip { get; private set; }

        /// <summary>
        ///     Gets the on loaded project image tool tip.
        /// </summary>
        /// <value>The on loaded project image tool tip.</value>
        public BrarerixDelegateCommand OnLoadedProjectIconToolTip { get; private set; }

        /// <summary>
        ///     Gets the project management service.
        /// </summary>
        /// <value>The project management service.</value>
        public IProjectChargesManagementService ProjectMgmtService => DialogIoc.Instance.Resolve<IProjectChargesManagementService>();

        /// <summary>
        ///     Gets the set project as selected command.
        /// </summary>
        /// <value>The set project as selected command.</value>
        public BrarerixDelegateCommand SetProjectAsSelectedCommand { get; private set; }

        /// <summary>
        ///     Gets the view model.
        /// </summary>
        /// <value>The view model.</value>
        public DraveLioProViewModel ViewModel
        {
            get
            {
                // This is null when the main view model is of another type. Callers such as
                // DeleteBrarerixProject dereference it after the confirmation without checking.
                return AppDataContext.MainViewModel as DraveLioProViewModel;
            }
        }

        /// <summary>
        ///     Gets the application data display service.
        /// </summary>
        /// <value>The application data display service.</value>
        private IDraveLioSettingsService AppDataDisplayService { get => DialogIoc.Instance.Resolve<IDraveLioSettingsService>(); }

        /// <summary>
        ///     Raises the can execute changed.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // CanExecuteChanged must be raised on the UI thread. Calls from a background thread
            // are queued there, and the method returns without waiting.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    RaiseCanExecuteChangedFcn();
                }));
                return;
            }

            RaiseCanExecuteChangedFcn();
        }

        /// <summary>
        ///     Raises the can execute changed function.
        /// </summary>
        public void RaiseCanExecuteChangedFcn()
        {
            // Covers every project and charge command. The tooltip commands are left out because
            // their predicates never change.
            AddNewProjectCommand.RaiseCanExecuteChanged();
            EditExistingProjectCommand.RaiseCanExecuteChanged();
            DeleteExistingProjectCommand.RaiseCanExecuteChanged();
            SetProjectAsSelectedCommand.RaiseCanExecuteChanged();

            AddNewChargeCommand.RaiseCanExecuteChanged();
            EditExistingChargeCommand.RaiseCanExecuteChanged();
            DeleteExistingChargeCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        ///     Raises the projects related command changed.
        /// </summary>
        public void RaiseProjectsRelatedCommandChanged()
        {
            // Same thread marshalling as RaiseCanExecuteChanged, so the helper always runs on the
            // UI thread.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    RaiseProjectsRelatedCommandHelperFcn();
                }));
            }
            else
            {
                RaiseProjectsRelatedCommandHelperFcn();
            }
        }

        /// <summary>
        ///     Updates the default charge view.
        /// </summary>
        public void UpdateDefaultChargeView()
        {
            // Only an existing current project with an empty charge list switches the closeable
            // tab to the project side and refreshes the commands. A project with charges leaves
            // the view untouched.
            if (BrarerixApp?.CurrentProject != null)
            {
                if (BrarerixApp.CurrentProject.IsChargeListEmpty)
                {
                    ViewModel.TabItemCloseableSelected = ECloseableType.TabItemProjectRight;
                    RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        ///     Determines whether [can add if e e prom project] [the specified current project].
        /// </summary>
        /// <param name="curentProject">The current project.</param>
        /// <returns><c>true</c> if [can add if e e prom project] [the specified current project]; otherwise, <c>false</c>.</returns>
        private bool CanAddIfEEPromProject(ABrarerixProject curentProject)
        {
            // Exact type comparison, not "is", so subclasses of these project types match neither
            // branch and fall through to false.
            if (curentProject.GetType() == typeof(BrarerixSDCardProject))
            {
                return true;
            }

            if (curentProject.GetType() == typeof(BrarerixEEPromProject))
            {
                // The limit of 20 counts EEPROM charges across all projects in the app, not only
                // this project. With 12 charges in one EEPROM project and 8 in another, no EEPROM
                // project may add any more.
                if (BrarerixApp.GetCountAllEEPromCharges() < 20)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        ///     Determines whether this instance can execute command menu item add new charge command.
        /// </summary>
        /// <param name="objCharge">
        ///     The object charge: Message-Daten - Objekt.
        /// </param>
        /// <returns>
        ///     <c>true</c> if this instance [can execute command menu item add new charge command] the specified object charge obj;
        ///     otherwise, <c>false</c>.
        /// </returns>
        private bool CanExecuteCmdMenuItemAddNewChargeCmd(object objCharge)
        {
            var bolRc = false;

            // When there is no current project and the solution is empty, this check asks
            // BrarerixApp to pick a default project and then reports false. A later CanExecute
            // pass can then enable the command once a project exists.
            if (BrarerixApp?.CurrentProject == null && BrarerixApp.IsSolutionEmpty())
            {
                BrarerixApp.UpdateDefaultSelectedProject();
                return bolRc;
            }

            var curentProject = BrarerixApp?.CurrentProject;

            if (curentProject?.Charges != null)
            {
                // At most 20 charges per project. A project with 19 charges may add one more, but
                // one with 20 may not. A null Charges list leaves the result false.
                bolRc = curentProject.Charges.Count < 20;
            }

            // All three conditions must hold: the project is under the per-project limit, it is an
            // SD-card or EEPROM project, and the app-wide EEPROM limit is not reached.
            bolRc = bolRc && IsSdCardOrEEPromProject(curentProject) && CanAddIfEEPromProject(curentProject);
            return bolRc;
        }

        /// <summary>
        ///     Determines whether this instance [can execute command menu item edit new charge command] the specified
        ///     object parameter.
        /// </summary>
        /// <param name="objectParameter">The object parameter.</param>
        /// <returns>
        ///     <c>true</c> if this instance [can execute command menu item edit new charge command] the specified object
        ///     parameter; otherwise, <c>false</c>.
        /// </returns>
        private bool CanExecuteCmdMenuItemEditNewChargeCmd(object objectParameter)
        {
            ABrarerixCharge charge = null;

            // A charge passed as the command parameter wins. Only without a parameter does the
            // check fall back to the project's selected charge. A parameter that is not an
            // ABrarerixCharge leaves charge null, and the check returns false.
            if (objectParameter != null)
            {
                charge = objectParameter as ABrarerixCharge;
            }
            else
            {
                charge = BrarerixApp?.CurrentProject?.SelectedCharge;
                if (charge == null)
                {
                    return false;
                }
            }

            // Whatever charge was chosen, the current project must exist and hold at least one
            // charge for editing to be offered.
            if (BrarerixApp.CurrentProject != null)
            {
                var curentProject = BrarerixApp.CurrentProject;
                if (curentProject.Charges == null)
                {
                    return false;
                }

                if (curentProject.Charges.Count == 0)
                {
                    return false;
                }
            }
            else if (BrarerixApp.CurrentProject == null)
            {
                return false;
            }

            var bolRc = false;

            // Any exception while evaluating is swallowed, and the value of bolRc reached so far
            // is returned.
            try
            {
                if (charge == null)
                {
                    return false;
                }

                bolRc = charge != null && charge != null;
                if (charge != null)
                {
                    // The && binds before the ||. A charge in GmGPTM900Serie mode is therefore
                    // editable even when it was imported from the SD card. Any other imported
                    // charge is not.
                    bolRc = bolRc && !charge.IsImportedFromSDCard || charge.MessModus == EMeasMode.GmGPTM900Serie;
                }

                // Editing is further limited to SD-card and EEPROM projects, whatever the charge
                // itself allows.
                var bolSdCardProject = IsSdCardOrEEPromProject(BrarerixApp?.CurrentProject);
                bolRc &= bolSdCardProject;
            }
            catch (Exception)
            {
            }

            return bolRc;
        }

        /// <summary>
        ///     Determines whether this instance [can execute command menu item edit project command] the specified
        ///     object parameter.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///     <c>true</c> if this instance [can execute command menu item edit project command] the specified object
        ///     parameter; otherwise, <c>false</c>.
        /// </returns>
        private bool CanExecuteCmdMenuItemEditProjectCmd(object obj)
        {
            // The comparison with a null-propagated count yields a bool? that is null when
            // BrarerixApp or its project list is null. That case is treated as false.
            bool? bolRc = true;
            bolRc = BrarerixApp?.BrarerixProjects?.Count > 0;

            if (!bolRc.HasValue)
            {
                return false;
            }

            return bolRc.Value;
        }

        /// <summary>
        ///     Determines whether this instance [can execute menu item delete charge command] the specified object charge.
        /// </summary>
        /// <param name="objCharge">The object charge.</param>
        /// <returns>
        ///     <c>true</c> if this instance [can execute menu item delete charge command] the specified object charge;
        ///     otherwise, <c>false</c>.
        /// </returns>
        private bool CanExecuteMenuItemDeleteChargeCmd(object objCharge)
        {
            var bolRc = false;

            if (BrarerixApp?.CurrentProject == null)
            {
                return bolRc;
            }

            var curentProject = BrarerixApp.CurrentProject;

            if (BrarerixApp == null)
            {
                return false;
            }

            if (curentProject == null)
            {
                return false;
            }

            if (curentProject.Charges == null || curentProject.Charges.Count == 0)
            {
                return false;
            }

            // A parameter counts only if its runtime type is exactly BrarerixCharge. Otherwise
            // deletion still depends on the project having a selected charge.
            if (objCharge != null && objCharge.GetType() == typeof(BrarerixCharge))
            {
                return true;
            }

            if (curentProject.SelectedCharge != null)
            {
                return true;
            }

            return bolRc;
        }

        /// <summary>
        ///     Determines whether this instance [can execute menu item delete project command] the specified object charge.
        /// </summary>
        /// <param name="parameter">The object charge.</param>
        /// <returns>
        ///     <c>true</c> if this instance [can execute menu item delete project command] the specified object charge;
        ///     otherwise, <c>false</c>.
        /// </returns>
        private bool CanExecuteMenuItemDeleteProjectCmd(object parameter)
        {
            bool bolRc = true;

            try
            {
                // Without a usable project parameter, the current project is the one checked. Any
                // exception is logged and leaves the result true.
                var project = parameter as ABrarerixProject;
                if (project == null)
                {
                    project = BrarerixApp.CurrentProject;
                }

                bolRc = project != null;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("project(1554CAC40)", ex, "");
            }

            return bolRc;
        }

        /// <summary>
        ///     Deletes the brarerix project.
        /// </summary>
        /// <param name="project">The project.</param>
        private void DeleteBrarerixProject(ABrarerixProject project)
        {
            // A null project is ignored before any dialog is shown.
            if (project == null)
            {
                return;
            }

            var messsageTitle = DraveLio.Core.Resources.Resources.TextChargeImageMessageBox;
            var messsage = string.Format(DraveLio.Core.Resources.Resources.TextDeleteProjectText, project.Name);

            // Nothing is deleted unless the user confirms the warning with OK.
            if (DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(messsageTitle, DialogViewsState.MainWindow, messsage, "",
                                                    MessageBoxImage.Question, true,
                                                    MessageBoxOptions.None) == MessageBoxResult.OK)
            {
                // Config and metadata are deleted first, then the project leaves the collection.
                // HasCollectionChanged is set so the main view refreshes.
                var projectMetaRepository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
                projectMetaRepository.DeleteProjectConfigAndMetaData(project, ViewModel.BrarerixApp.BrarerixAppConfigData);

                BrarerixApp.TryRemove(project);
                ViewModel.HasCollectionChanged = true;

                // When the deleted project was current, the first remaining project becomes
                // current. If no projects remain, the current project is left as it was.
                if (project.IsCurent && BrarerixApp.BrarerixProjects.Count > 0)
                {
                    var newProject = BrarerixApp.BrarerixProjects[0];
                    if (newProject != null)
                    {
                        newProject.IsCurent = true;
                        BrarerixApp?.SetProjectAsSelected(newProject);
                    }
                }

                // The project directory is removed only after the in-memory and metadata removal.
                // The notification then reports the deletion and stays for 2000.
                project.DeleteProjectDirectory();
                var caption = string.Format(DraveLio.Core.Resources.Resources.TextNewProjectDeletedTitle, project.Name);
                var text = string.Format(DraveLio.Core.Resources.Resources.TextNewProjectDeletedMessage, project.Name);
                DialogViewsState.OpenAndShowSystemSimpleNotifyIcon("projectwasdeleted", text, caption, 2000, null);
            }
        }

        /// <summary>
        ///     Does the command menu add charge command.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void DoCommandMenuItemAddNewChargeCmd(object obj)
        {
            ProjectMgmtService.AddANewChargeToAProject();
            RaiseChargesRelatedCommandChanged();
        }

        /// <summary>
        ///     Does the command menu add project command.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void DoCommandMenuItemAddProjectCmd(object obj)
        {
            // The busy indicator is shown around project creation. It stays enabled if
            // AddNewProject throws, because there is no try/finally.
            DialogViewsState.EnableRadBusyIndicator(true, null);
            ProjectMgmtService.AddNewProject();
            RaiseChargesRelatedCommandChanged();

            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        ///     Does the command menu item selected.
        /// </summary>
        /// <param name="obj">
        ///     The object.
        /// </param>
        private void DoCommandMenuItemAsCurrentlySelect(object obj)
        {
            var charge = obj as ABrarerixCharge;
            if (BrarerixApp == null || BrarerixApp.CurrentProject == null)
            {
                return;
            }

            BrarerixApp.CurrentProject.SetCurrentChargeAsSelected(charge);
        }

        /// <summary>
        ///     Does the command menu delete charge command.
        /// </summary>
        /// <param name="paramCommand">The parameter command.</param>
        private void DoCommandMenuItemDeleteChargeCmd(object paramCommand)
        {
            // The tree's selected item is the fallback. A non-null parameter replaces it even when
            // that parameter is not a charge, and in that case nothing is deleted.
            var objCharge = DialogViewsState.CH17Views.TreeViewProjectsUI.SelectedItem as ABrarerixCharge;
            if (paramCommand != null)
            {
                objCharge = paramCommand as ABrarerixCharge;
            }

            if (objCharge != null)
            {
                ProjectMgmtService.DeleteExistingMeasurment(objCharge);
            }

            RaiseChargesRelatedCommandChanged();
        }

        /// <summary>
        ///     Does the command menu item delete project command.
        /// </summary>
        /// <param name="commandParam">The command parameter.</param>
        private void DoCommandMenuItemDeleteProjectCmd(object commandParam)
        {
            // A null parameter means the current project. Any other non-project parameter becomes
            // null and is ignored by DeleteBrarerixProject.
            if (commandParam == null)
            {
                commandParam = BrarerixApp.CurrentProject;
            }

            var project = commandParam as ABrarerixProject;
            DeleteBrarerixProject(project);
            RaiseChargesRelatedCommandChanged();
        }

        /// <summary>
        ///     Does the command menu edit charge command.
        /// </summary>
        /// <param name="objectParam">The object parameter.</param>
        private void DoCommandMenuItemEditNewChargeCmd(object objectParam)
        {
            // An explicit parameter takes precedence over the selected charge. If neither yields a
            // charge, nothing is edited.
            ABrarerixCharge charge = BrarerixApp?.CurrentProject?.SelectedCharge;
            if (objectParam != null)
            {
                charge = objectParam as ABrarerixCharge;
            }

            if (charge != null)
            {
                ProjectMgmtService.EditExistingMeasurment(charge);
            }
        }

        /// <summary>
        ///     Does the command menu item edit project command.
        /// </summary>
        /// <param name="parameter">The object.</param>
        private void DoCommandMenuItemEditProjectCmd(object parameter)
        {
            // The current project is used when no project is passed. IsOnDisplayProjectMetaData is
            // cleared before the edit service opens the project.
            var selectedProject = parameter as ABrarerixProject;
            if (selectedProject == null)
            {
                selectedProject = BrarerixApp.CurrentProject;
            }

            if (selectedProject != null)
            {
                selectedProject.IsOnDisplayProjectMetaData = false;
                ProjectMgmtService.EditSelectedProject(selectedProject);
            }

            RaiseChargesRelatedCommandChanged();
        }

        /// <summary>
        /// set as current project
        /// </summary>
        /// <param name="obj"></param>
        private async void DoCommandMenuItemSetAsCurrentProjectCmd(object obj)
        {
            // This runs before the switch, so it acts on the project that is current at the time
            // of the click.
            UpdateDefaultChargeView();
            await OnHandleSetAsCurrentlySelectedAsync(obj);
            await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().LoadMeasurementDataAndUpdateChargeAsync(BrarerixApp, BrarerixApp?.CurrentProject);
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        ///     Does the execute on loaded charge image tool tip.
        /// </summary>
        /// <param name="parameter">The sender.</param>
        private void DoExecuteOnLoadedChargeToolTip(object parameter)
        {
            // The handlers cast without checking, so they expect a SimpleToolTip as the parameter.
            // A charge that is missing leaves the tooltip untouched, because the charge overload
            // requires a non-null charge.
            var toolTip = parameter as SimpleToolTip;

            var charge = toolTip.DataContext as ABrarerixCharge;
            var title = DraveLio.Core.Resources.Resources.TextMessObjectAnwendungsbereich;
            var description = string.Format("{0}", charge?.MeasurementObject);

            var path = charge?.ImagePathMaterial;

            SetToolTipProperties(toolTip, charge, path, title, description, false);
        }

        /// <summary>
        ///     Does the execute on loaded charge tool tip delete.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void DoExecuteOnLoadedChargeToolTipDelete(object sender)
        {
            var toolTip = sender as SimpleToolTip;

            var charge = toolTip.DataContext as ABrarerixCharge;

            var title = DraveLio.Core.Resources.Resources.TextDeleteChargeTitle;
            var description = string.Format(DraveLio.Core.Resources.Resources.TextDeleteChargeDescription, charge?.NameCustom);
            var path = @"pack://application:,,,/DraveLio.Core.Resources;component/Resources/delete-48x48.png";

            SetToolTipProperties(toolTip, charge, path, title, description, true);
        }

        /// <summary>
        ///     Does the execute on loaded charge tool tip edit.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void DoExecuteOnLoadedChargeToolTipEdit(object sender)
        {
            var toolTip = sender as SimpleToolTip;

            var charge = toolTip.DataContext as ABrarerixCharge;

            var title = DraveLio.Core.Resources.Resources.TextEditTextBoxTitle;
            var description = string.Format(DraveLio.Core.Resources.Resources.TextEditChargeDescription, charge?.NameCustom);
            var path = @"pack://application:,,,/DraveLio.Core.Resources;component/Resources/btnMod-24x24.png";

            SetToolTipProperties(toolTip, charge, path, title, description, true);
        }

        /// <summary>
        ///     Does the execute on loaded project tool tip current.
        /// </summary>
        /// <param name="sender">The parameter.</param>
        private void DoExecuteOnLoadedProjectCurrentToolTip(object sender)
        {
            // Tooltips are filled only when the sender is a SimpleToolTip. The DataContext is
            // expected to be a project, since objProject is dereferenced without a check.
            var toolTip = sender as SimpleToolTip;
            if (toolTip != null)
            {
                var objProject = toolTip.DataContext as ABrarerixProject;
                var titleToolTip = objProject.ToolTipAsSelectedProjectTitle;
                var description = objProject.ToolTipAsSelectedProjectDescription;
                var path = ImagePathCmdCurrent;
                SetToolTipProperties(toolTip, path, titleToolTip, description, true);
            }

            // Loading this tooltip also re-runs the empty-project tab switch, whether or not the
            // tooltip was filled.
            UpdateDefaultChargeView();
        }

        /// <summary>
        ///     Does the execute on loaded project tool tip edit.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void DoExecuteOnLoadedProjectEditToolTip(object sender)
        {
            var toolTip = sender as SimpleToolTip;
            if (toolTip != null)
            {
                var objProject = toolTip.DataContext as ABrarerixProject;
                var titleToolTip = objProject.ToolTipEditProjectTitle;
                var description = objProject.ToolTipEditProjectDescription + "!";
                var path = ImagePathCmdEdit;
                SetToolTipProperties(toolTip, path, titleToolTip, description, true);
            }
        }

        /// <summary>
        ///     Does the is on loaded on loaded project delete tool tip.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void DoOnLoadedOnLoadedProjectDeleteToolTip(object sender)
        {
            var toolTip = sender as SimpleToolTip;
            if (toolTip != null)
            {
                var objProject = toolTip.DataContext as ABrarerixProject;
                var titleToolTip = objProject.ToolTipDeleteProjectTitle;
                var description = objProject.ToolTipDeleteDescription;
                var path = ImagePathCmdDelete;
                SetToolTipProperties(toolTip, path, titleToolTip, description, true);
            }
        }

        /// <summary>
        ///     Executes the on loaded add new charge tool tip.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void ExecuteOnLoadedAddNewChargeToolTip(object sender)
        {
            var toolTip = sender as SimpleToolTip;

            try
            {
                var title = DraveLio.Core.Resources.Resources.strAddNewMeasurement;
                var description = DraveLio.Core.Resources.Resources.strAddNewMeasurement;
                var path = "";

                // The tooltip is set only when it belongs to a project row. The title and
                // description use the same resource string, and the image path is left empty.
                if (toolTip?.DataContext is ABrarerixProject)
                {
                    SetToolTipProperties(toolTip, path, title, description, false);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ExecuteOnLoadedProjectIcon(3345QA)", ex, "");
            }
        }

        /// <summary>
        ///     Executions the on loaded project image tool tip.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void ExecuteOnLoadedProjectIconToolTip(object sender)
        {
            var toolTip = sender as SimpleToolTip;

            try
            {
                var title = DraveLio.Core.Resources.Resources.TextProjectSdCardTitle;
                var description = DraveLio.Core.Resources.Resources.TextProjectSdCardDescription;
                var path = "";
                var project = toolTip.DataContext as ABrarerixProject;
                if (project != null)
                {
                    // The description chosen here is overwritten by project.TitleDescription
                    // below. Only the project's own header and description reach the tooltip.
                    if (project.IsCreatedByDraveLio)
                    {
                        description = DraveLio.Core.Resources.Resources.TextProjectSdCardDescriptionCreatedByDraveLio;
                    }

                    title = project.TitleHeader;
                    description = project.TitleDescription;
                    SetToolTipProperties(toolTip, path, title, description, false);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ExecuteOnLoadedProjectIcon(3345QA)", ex, "");
            }
        }

        /// <summary>
        ///     Has the brarerix application collection changed.
        /// </summary>
        private void HasBrarerixAppCollectionChanged()
        {
            if (ViewModel != null)
            {
                ViewModel.HasCollectionChanged = true;
            }
        }

        /// <summary>
        ///     Is the sd card or e e prom project.
        /// </summary>
        /// <param name="curentProject">The current project.</param>
        /// <returns>
        ///     <c>true</c> if is a sd card or e e prom project; otherwise, <c>false</c>.
        /// </returns>
        private bool IsSdCardOrEEPromProject(ABrarerixProject curentProject)
        {
            if (curentProject == null)
            {
                return false;
            }

            // Exact type match on both project kinds. A null project is never one of them.
            return curentProject.GetType() == typeof(BrarerixSDCardProject) ||
                    curentProject.GetType() == typeof(BrarerixEEPromProject);
        }

        /// <summary>
        ///     Determines whether [on execute selected project] [the specified object].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnExecuteSelectedProject(object obj)
        {
            var selectedProject = obj as ABrarerixProject;
            // Called even when obj is not a project, so SetProjectAsSelected may receive null. The
            // opened-project update and the charge-details event happen only for a real project.
            BrarerixApp?.SetProjectAsSelected(selectedProject);
            if (selectedProject != null)
            {
                BrarerixApp?.SetAsCurrentlySelectedAndOpenedProjects(selectedProject);
                AppDataContext.Events.PublishChargeDetailsUpdating(selectedProject?.SelectedCharge);
            }

            RaiseChargesRelatedCommandChanged();
        }

        /// <summary>
        ///     Ons the handle set as currently selectedas.
        /// </summary>
        /// <param name="obj">The object.</param>
        private async Task OnHandleSetAsCurrentlySelectedAsync(object obj)
        {
            // Selection touches bound state, so from a background thread it is dispatched to the
            // UI thread and awaited before the measurement load continues.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                await AppDataContext.BeginInvoke(new Action(() =>
                {
                    OnExecuteSelectedProject(obj);

                }));
                return;
            }
              OnExecuteSelectedProject(obj);
        }

        /// <summary>
        ///     Raises the charges related command changed.
        /// </summary>
        private void RaiseChargesRelatedCommandChanged()
        {
            // Null-conditional calls, so this is harmless if called before the constructor has
            // assigned the commands. Only the charge commands are refreshed.
            AddNewChargeCommand?.RaiseCanExecuteChanged();
            EditExistingChargeCommand?.RaiseCanExecuteChanged();
            DeleteExistingChargeCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        ///     Raises the projects related command helper function.
        /// </summary>
        private void RaiseProjectsRelatedCommandHelperFcn()
        {
            try
            {
                // AddNewProjectCommand is raised here and again inside RaiseCanExecuteChanged.
                // Failures are logged, not rethrown.
                AddNewProjectCommand.RaiseCanExecuteChanged();
                RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("RaiseProjectsRelated(1)", ex, "");
            }
        }

        /// <summary>
        ///     Sets the tool tip properties.
        /// </summary>
        /// <param name="tolTip">The tol tip.</param>
        /// <param name="imagePath">The image path.</param>
        /// <param name="titleToolTip">The title tool tip.</param>
        /// <param name="description">The description.</param>
        /// <param name="isanAction">The is an action.</param>
        private void SetToolTipProperties(SimpleToolTip tolTip, string imagePath, string titleToolTip,
                                            string description, bool isanAction)
        {
            tolTip.ImagePath = imagePath;
            tolTip.TitleToolTip = titleToolTip;
            tolTip.DescriptionToolTip = description;
            tolTip.IsAction = isanAction;
        }

        /// <summary>
        ///     Sets the tool tip properties.
        /// </summary>
        /// <param name="tolTip">The tol tip.</param>
        /// <param name="charge">The charge.</param>
        /// <param name="imagePath">The image path.</param>
        /// <param name="titleToolTip">The title tool tip.</param>
        /// <param name="description">The description.</param>
        /// <param name="isanAction">The is an action.</param>
        private void SetToolTipProperties(SimpleToolTip tolTip, ABrarerixCharge charge, string imagePath,
            string titleToolTip, string description, bool isanAction)
        {
            // Unlike the project overload, this one leaves the tooltip unchanged when there is no
            // charge in its DataContext.
            if (charge != null)
            {
                tolTip.ImagePath = imagePath;
                tolTip.TitleToolTip = titleToolTip;
                tolTip.DescriptionToolTip = description;
                tolTip.IsAction = isanAction;
            }
        }
    }
}
