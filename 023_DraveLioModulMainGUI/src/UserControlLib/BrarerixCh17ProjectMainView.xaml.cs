/*
 * The code-behind for a WPF user control that shows a tree of projects and their charges next to
 * panels for the selected charge. The constructor resolves two view models from DialogIoc, makes
 * the project-content view model the DataContext, and registers this view, its tree, its group box
 * and its busy indicator with DialogViewsState so that other code can reach them. When the control
 * loads, it runs the view model's load command, sizes the tree, hooks the logbook, loads
 * measurement data, and subscribes to project, application and view-model changes. From then on,
 * panel visibility, command states and the project column width follow the current project, the
 * selected closeable tab item, the measurement system and the display modes. The remaining
 * handlers send tree selection, expansion, context-menu clicks, tooltips and the dragging of a
 * charge to ProjectManagerVm commands or resolved services. Most failures are caught and written
 * to the logbook instead of being rethrown.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DraveLio.Extension.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.VM;
using DraveLio.Modul.MainGUI.utils;
using DraveLio.Extension.ViewModel.Commands;
using DraveLio.Core.Resources;
using DraveLio.Model;
using DraveLio.Model.LogBook;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Controls;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.UIs.Interfaces.Services;
using CoreResources = DraveLio.Core.Resources.Resources;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    public partial class BrarerixCh17ProjectMainView
    {
        /// <summary>
        /// Holds the width that XAML bindings use for the project tree. InitializeProperty sets it
        /// to 92% of the tree's current ActualWidth.
        /// </summary>
        public static readonly DependencyProperty ActualWidthTreeViewProperty = DependencyProperty.Register(
            nameof(ActualWidthTreeView), typeof(double), typeof(BrarerixCh17ProjectMainView));

        /// <summary>
        /// The property is registered under nameof(WidthSubItem), so the CLR wrapper WidthSubItem
        /// is the name that bindings use. Its value is always 82% of ActualWidthTreeView.
        /// </summary>
        public static readonly DependencyProperty WidthSubItemTreeViewProperty = DependencyProperty.Register(nameof(WidthSubItem), typeof(double), typeof(BrarerixCh17ProjectMainView));
        /// <summary>
        /// Guards against re-entry while BrarerixApp_PropertyChanged clears all measurements after
        /// the measurement system changes.
        /// </summary>
        private bool _isCurrentlyRunning;
        /// <summary>
        /// Becomes true at the end of the Loaded handler. OnExpanded publishes the
        /// tab-controls-initialized event only after this point.
        /// </summary>
        private bool _mIsUserControlLoaded;
        /// <summary>
        /// Ignores further OnExpanded calls while an earlier expansion is still awaiting the view
        /// model.
        /// </summary>
        private bool _isExpandedTaskStarted;
        private StartingOption _startingOption = new StartingOption();
        /// <summary>
        /// The StartingOption is created lazily again if the field is null, so this getter never
        /// returns null.
        /// </summary>
        internal StartingOption StartingOptions { get { return _startingOption ?? (_startingOption = new StartingOption()); } }
     
        /// <summary>
        /// The view model is cast with `as` from the resolved interface, so it is null when the
        /// registered object is a different type. In that case most of the Loaded work is skipped.
        /// </summary>
        private DraveLioProViewModel ViewModel { get; set; }
        /// <summary>
        /// This is also the control's DataContext, which InitializeViews sets.
        /// </summary>
        public ProjectMainContentViewModel VmProjectMainUi { get; private set; }

        /// <summary>
        /// Tree selection changes start this timer. Its Counter counts the ticks that clear the
        /// busy indicator.
        /// </summary>
        private readonly BrarerixDispatcherTimer _dispatcherTimer = new BrarerixDispatcherTimer();

        /// <summary>
        /// InitializeComponent must run first so the named elements exist before InitializeViews
        /// passes them to DialogViewsState.
        /// </summary>
        public BrarerixCh17ProjectMainView()
        {
            this.InitializeComponent();
            this.InitializeViews();
        }

        /// <summary>
        /// If resolution or registration throws, the exception is only logged, and the properties
        /// that were not yet assigned stay null.
        /// </summary>
        private void InitializeViews()
        {
            try
            {
                this.ViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

                this.VmProjectMainUi = DialogIoc.Instance.Resolve<IProjectMainContentViewModel>() as ProjectMainContentViewModel;
                this.DataContext = this.VmProjectMainUi;
                // Registering these controls gives other code access to this view, its tree, its
                // group box and its busy indicator without a direct reference.
                DialogViewsState.CH17Views.SetProjectMainContentUI(this);
                DialogViewsState.SetBrarerixIndicator(radBusyIndicator);
                DialogViewsState.CH17Views.SetProjectsTreeView(treeviewBrarerixProjects);
                DialogViewsState.CH17Views.SetProjectsViewGroupBox(groupBoxSubMenu);

            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ProjectMainContent(RT566ZU)", ex);
            }
        }

        /// <summary>
        /// The base handler runs before the drop is passed to AppUtils. Marking the event handled
        /// stops it from being handled again further up the element tree.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            AppUtils.OnExecuteDropAction(e);
            e.Handled = true;
        }

        public double ActualWidthTreeView
        {
            get { return (double)this.GetValue(ActualWidthTreeViewProperty); }
            set { this.SetValue(ActualWidthTreeViewProperty, value); }
        }

       

        /// <summary>
        /// The service is resolved from the container on each access, not stored.
        /// </summary>
        public ICloseableTabItemService CloseableTabItemService => DialogIoc.Instance.Resolve<ICloseableTabItemService>();

        public double WidthSubItem
        {
            get { return (double)this.GetValue(WidthSubItemTreeViewProperty); }
            set { this.SetValue(WidthSubItemTreeViewProperty, value); }
        }

        /// <summary>
        /// The load command runs outside the try block, so an exception from it is not logged here.
        /// The completion flag is set even if the helper failed, because the helper's exceptions
        /// are caught.
        /// </summary>
        private async void MainUIProject_Loaded(object sender, RoutedEventArgs e)
        {
            this.VmProjectMainUi.LoadedCommand.Execute(null);

            try
            {
                await this.OnUserControlLoadedHelperFcnAsync();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixProjectMainContent(1)", ex);
            }

            this._mIsUserControlLoaded = true;

            var appChargeSelectionService = DialogIoc.Instance.Resolve<IDraveLioState>();
            appChargeSelectionService.ChargeSelectionHandled += this.BrarerixProjectMainContent_ChargeSelectionHandled;

            // After subscribing to charge-selection events, this shows the details of the charge
            // that is selected now.
            DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>().ShowSelectedChargeMessdatenDetails();
        }

        /// <summary>
        /// Each time a charge selection is handled, the panel visibility is recomputed and the
        /// metadata expander is opened.
        /// </summary>
        private void BrarerixProjectMainContent_ChargeSelectionHandled(object sender, ChargeSelectionHandledEventArgs e)
        {
            this.InitializeUserControlsVisibility();
            this.expanderMetadata.IsExpanded = true;
        }

        /// <summary>
        /// Runs the load steps in order: tree widths, the logbook hook, the measurement-data load,
        /// visibility, and then the subscriptions. Each step has its own try block, so a failure in
        /// one step does not skip the later steps.
        /// </summary>
        private async Task OnUserControlLoadedHelperFcnAsync()
        {
            // An early return here also skips the final DisableRadBusyIndicator call, so the busy
            // indicator stays as it was.
            if (this.ViewModel == null)
            {
                return;
            }

            try
            {
                // The widths are taken from the tree's ActualWidth at this moment.
                // MainUIProject_SizeChanged recomputes them later.
                this.InitializeProperty();

                await this.HookProjectMainContentLoadedAsync();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("UserControl(101)", ex);
            }

            try
            {
              
                // If BrarerixApp is null, a null project is passed here.
                await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>()
                    .LoadMeasurementDataAndUpdateChargeAsync(this.ViewModel.BrarerixApp, this.ViewModel.BrarerixApp?.CurrentProject);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("oadMeasurementDataAndUpda(230)", ex);
            }

            try
            {
                this.SetVisibilityCurrentUserControl();

                // Each handler is removed before it is added, so repeated Loaded events never
                // register it twice. BrarerixApp_PropertyChanged listens to both the app and the
                // view model, and it filters by property name.
                this.ViewModel.BrarerixApp.BrarerixProjects.CollectionChanged -= this.BrarerixProjects_CollectionChanged;
                this.ViewModel.BrarerixApp.BrarerixProjects.CollectionChanged += this.BrarerixProjects_CollectionChanged;

                this.ViewModel.BrarerixApp.PropertyChanged -= this.BrarerixApp_PropertyChanged;
                this.ViewModel.PropertyChanged -= this.BrarerixApp_PropertyChanged;

                this.ViewModel.BrarerixApp.PropertyChanged += this.BrarerixApp_PropertyChanged;
                this.ViewModel.PropertyChanged += this.BrarerixApp_PropertyChanged;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry(" Loaded(1)", ex);
            }
            try
            {
                // This subscription handles the two display-mode flags, which resize the project
                // list column.
                this.ViewModel.PropertyChanged += this.ViewModel_PropertyChanged;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("projects-CollectionChanged(1)", ex);
            }
            // This runs even if earlier steps failed, because each of those steps catches its own
            // exceptions.
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// WPF controls may only be changed on the UI thread. A call from a background thread is
        /// therefore queued through AppDataContext.BeginInvoke, and a call on the UI thread runs at
        /// once.
        /// </summary>
        private void SetVisibilityCurrentUserControl()
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() => { this.InitializeUserControlsVisibility(); }));
            }
            else
            {
                this.InitializeUserControlsVisibility();
            }
        }

        /// <summary>
        /// Shared handler for the application and the view model. A change to CurrentProject or
        /// TabItemCloseableSelected recomputes visibility. A change to CurrentProject also
        /// refreshes command states. A change to CurrentUsedMeasurementSystem clears all
        /// measurements.
        /// </summary>
        internal void BrarerixApp_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // nameof yields only the last identifier, so the comparison is against plain names
            // such as "CurrentProject" and does not depend on which object raised the event.
            if (e.PropertyName.Equals(nameof(this.ViewModel.BrarerixApp.CurrentProject))
                ||
                string.Equals(e.PropertyName, nameof(ViewModel.TabItemCloseableSelected))
                )
            {
                this.SetVisibilityCurrentUserControl();
            }

            if (e.PropertyName.Equals(nameof(this.ViewModel.BrarerixApp.CurrentProject)))
            {
                this.VmProjectMainUi?.RaiseCanExecuteChanged();
            }
            else if (e.PropertyName.Equals(nameof(this.ViewModel.CurrentUsedMeasurementSystem)))
            {
                // If clearing the measurements raises this notification again on the same thread,
                // the nested call returns at once. The flag is reset after the try block, so a
                // failure that was logged still releases it.
                if (this._isCurrentlyRunning)
                {
                    return;
                }
                this._isCurrentlyRunning = true;
                try
                {
                    this.ViewModel.BrarerixApp.ClearAllMeasurements();
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("reload(2020(CAC40)", ex);
                }
                this._isCurrentlyRunning = false;
            }
        }

        /// <summary>
        /// Any change to the project collection, whether an add, a remove or a reset, updates
        /// visibility and command states.
        /// </summary>
        internal void BrarerixProjects_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.SetVisibilityCurrentUserControl();
            this.VmProjectMainUi?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Waits 10 ms through DialogViewsState before it subscribes. The logbook is taken from
        /// DialogUiState, not from this view's ViewModel.
        /// </summary>
        private async Task HookProjectMainContentLoadedAsync()
        {
            await DialogViewsState.DelayTimerMilliSecondsAsync(10);

            try
            {
                if (DialogUiState.BrarerixApp != null &&
                    DialogUiState.BrarerixApp.Logbook != null)
                {
                    (DialogUiState.BrarerixApp.Logbook as BrarerixLogBook).PropertyChanged += this.logBook_PropertyChanged;
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixProjectMainContent.logbook(332X)", ex);
            }
        }

        internal void logBook_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "HasEntrytoggleChanged")
                {
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("logBook(101)", ex);
            }
        }

        /// <summary>
        /// When the selected charge is in graph mode, the busy indicator is shown. The tree's new
        /// selection is then passed to the view model command, and the indicator is cleared again
        /// afterwards.
        /// </summary>
        private void TreeviewBrarerixProjects_SelectedItemChanged(object sender,
            RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                var selectedTreeviewItem = (sender as TreeView);

                // This display mode is read before OnTreeViewSelectionChanged runs, so it reflects
                // the view model's selected charge before this selection is handled.
                var chargeMessageDisplayMode = this.ViewModel?.SelectedCharge?.DataDisplayMode;
                if (chargeMessageDisplayMode != null)
                {
                    switch (chargeMessageDisplayMode)
                    {
                        case EDataDisplayMode.DataGraphMode:
                            DialogViewsState.EnableRadBusyIndicator(true);
                            break;
                    }

                }

                this.ViewModel?.VMProjectMainUI?.OnTreeViewSelectionChanged.Execute(selectedTreeviewItem?.SelectedItem);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry(" TreeviewBrarerixProject(15-03-2019)", ex);
            }

            // The indicator is cleared even when the command threw, because the try block above
            // catches the exception.
            DialogViewsState.DisableRadBusyIndicator();

            e.Handled = true;

            // Only one timer run is active at a time. A selection made while the timer runs does
            // not reset the counter.
            if (_dispatcherTimer.IsTimerAlreadyStarted)
            {
                return;
            }

            // The interval is 4000 ms and the timer stops on the fifth tick, so the indicator is
            // cleared every 4 s for about 20 s after the selection that started the run.
            this._dispatcherTimer.Counter = 0;

            this._dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0,
                4000);
            this._dispatcherTimer.Start();
            // StopRadBusyWaiter_Tick detaches this handler when it stops the timer, so the next
            // start attaches it again only once.
            this._dispatcherTimer.Tick += StopRadBusyWaiter_Tick;
        }

        /// <summary>
        /// A converter maps the selected closeable tab item to the visibility of the charge
        /// properties panel. The list-data panel and the raster panel update their own visibility.
        /// </summary>
        private void InitializeUserControlsVisibility()
        {
            try
            {
                var visibilityValueConverter = new ConverterChargeMessModeToVisibility03();

                // The converter is called with null target type, parameter and culture. Its result
                // is cast to Visibility, so any other return type throws, and the exception is
                // logged.
                var isVisible =
                    visibilityValueConverter.Convert(this.ViewModel.TabItemCloseableSelected, null, null, null);


                this.ChargePropertiesUI.Visibility = (Visibility)isVisible;

                chargeListDataUI.UpdateVisibility();
                chargeRasterMessungUI.UpdateVisibility();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("projects-CollectionChanged(1)", ex);
            }
        }

        /// <summary>
        /// Each tick counts and clears the busy indicator. On the fifth tick, the timer stops and
        /// detaches this handler before the last clear.
        /// </summary>
        private void StopRadBusyWaiter_Tick(object sender, EventArgs e)
        {
            this._dispatcherTimer.Counter++;

            if (this._dispatcherTimer.Counter >= 5)
            {
                this._dispatcherTimer.Stop();
                this._dispatcherTimer.Tick -= this.StopRadBusyWaiter_Tick;
            }

            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Expansions that arrive before the control is loaded are ignored.
        /// </summary>
        private async void OnExpanded(object sender, RoutedEventArgs e)
        {
            if (!this.IsLoaded)
            {
                return;
            }

            // Further expansions are ignored while one expand is still being handled. The flag is
            // cleared only after the awaited call returns or fails (the failure is logged).
            if (this._isExpandedTaskStarted)
            {
                return;
            }
            this._isExpandedTaskStarted = true;
            DialogViewsState.EnableRadBusyIndicator();
            try
            {
                await this.VmProjectMainUi.OnExecuteHandleTreeViewExpanded(sender);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("OnExpanded(1)", ex);
            }

            // The initialized event is published only after the first Loaded handling has
            // finished.
            if (this._mIsUserControlLoaded)
            {
                AppDataContext.Events.PublishChargeTabControlsItemInitialized();
            }

            e.Handled = true;
            this._isExpandedTaskStarted = false;
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// The menu item's DataContext is the project of the tree row. Senders that are not menu
        /// items, and data contexts that are not projects, are ignored.
        /// </summary>
        private void contextMenuCurrentProject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var menuItem = sender as MenuItem;
                if (menuItem == null)
                {
                    return;
                }

                if (menuItem.DataContext is ABrarerixProject selectedProject)
                {
                    this.VmProjectMainUi.ProjectManagerVm.SetProjectAsSelectedCommand.Execute(selectedProject);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("contextMenuCurrentProject(101)", ex);
            }
        }

        /// <summary>
        /// Same pattern as selecting a project, but it runs the delete-project command.
        /// </summary>
        private void ContextMenuDeleteItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var menuItem = sender as MenuItem;
                if (menuItem == null)
                {
                    return;
                }

                if (menuItem.DataContext is ABrarerixProject selectedProject)
                {
                    this.VmProjectMainUi.ProjectManagerVm.DeleteExistingProjectCommand.Execute(selectedProject);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("contextMenuDeleteItem(2)", ex);
            }
        }

        /// <summary>
        /// Same pattern again, but the edit-project command receives the project.
        /// </summary>
        private void ContextMenuEditCmd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var menuItem = sender as MenuItem;
                if (menuItem == null)
                {
                    return;
                }

                var getSelectedItem = menuItem.DataContext as ABrarerixProject;

                if (getSelectedItem != null)
                {
                    this.VmProjectMainUi.ProjectManagerVm.EditExistingProjectCommand.Execute(getSelectedItem);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ContextMenuEditCmd(2)", ex);
            }
        }

        /// <summary>
        /// The commands' CanExecute state is refreshed first. The add-charge command then runs with
        /// a null parameter, so the view model decides where the charge goes.
        /// </summary>
        private void ContextMenuAddNewCharge_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var tabItemMenu = sender as MenuItem;
                if (tabItemMenu == null)
                {
                    return;
                }

                this.VmProjectMainUi.ProjectManagerVm.RaiseCanExecuteChanged();
                this.VmProjectMainUi.ProjectManagerVm.AddNewChargeCommand.Execute(null);

            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ContextMenuEditCmd(2)", ex);
            }
        }

        /// <summary>
        /// Refreshes the command states whenever the project list menu is loaded.
        /// </summary>
        private void menuItemProjectListe_Loaded(object sender, RoutedEventArgs e)
        {
            this.VmProjectMainUi?.RaiseCanExecuteChanged();
        }


        private void MainUIProject_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.InitializeProperty();
        }

        /// <summary>
        /// Example: a tree ActualWidth of 500 gives ActualWidthTreeView = 460 and WidthSubItem =
        /// 0.82 × 460 = 377.2.
        /// </summary>
        private void InitializeProperty()
        {
            ActualWidthTreeView = treeviewBrarerixProjects.ActualWidth * 0.92;
            WidthSubItem = 0.82 * ActualWidthTreeView;

        }

        /// <summary>
        /// One Loaded handler serves four buttons. It puts the matching image path from
        /// ProjectManagerVm into the button's Tag based on the button name, and leaves any other
        /// name untouched.
        /// </summary>
        private void BtnTreeViewProjectItem_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var button = sender as Button;
                if (button != null && this.VmProjectMainUi != null)
                {
                    if (string.Equals(button.Name, "btnCurrentProject"))
                    {
                        button.Tag = this.VmProjectMainUi.ProjectManagerVm.ImagePathCmdCurrent;
                    }
                    else if (string.Equals(button.Name, "btnEditProject"))
                    {
                        button.Tag = this.VmProjectMainUi.ProjectManagerVm.ImagePathCmdEdit;
                    }
                    else if (string.Equals(button.Name, "btnDeleteItemProject"))
                    {
                        button.Tag = this.VmProjectMainUi.ProjectManagerVm.ImagePathCmdDelete;
                    }
                    else if (string.Equals(button.Name, "btnAddNewCharge"))
                    {
                        button.Tag = this.VmProjectMainUi.ProjectManagerVm.ImagePathAddNewCharge;
                    }
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("btnTreeViewProjectItem(2)", ex);
            }
        }

        // The project buttons' tooltips are filled by the project list view model's commands,
        // which take the SimpleToolTip itself (its DataContext is the project).
        private void ToolTipCurrentProject_Loaded(object sender, RoutedEventArgs e) => this.VmProjectMainUi?.ProjectManagerVm?.OnLoadedProjectCurrentToolTip.Execute(sender);

        private void ToolTipEditProject_Loaded(object sender, RoutedEventArgs e) => this.VmProjectMainUi?.ProjectManagerVm?.OnLoadedProjectEditToolTip.Execute(sender);

        private void ToolTipDeleteProject_Loaded(object sender, RoutedEventArgs e) => this.VmProjectMainUi?.ProjectManagerVm?.OnLoadedProjectDeleteToolTip.Execute(sender);

        private void ToolTipAddNewCharge_Loaded(object sender, RoutedEventArgs e) => this.VmProjectMainUi?.ProjectManagerVm?.OnLoadedAddNewChargeToolTip.Execute(sender);

        /// <summary>
        /// Refreshes the state of the charge-related commands each time a charge's context menu
        /// loads.
        /// </summary>
        private void cxtMenuSelectedCharge_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var cxMenu = sender as ContextMenu;
                var tagName = cxMenu.Tag;
                var dataContextName = cxMenu.DataContext;
                this.VmProjectMainUi.RaiseChargesRelatedCommandChanged();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("cxtMenuSelectedCharge(2)", ex);
            }
        }

        /// <summary>
        /// Enables or disables a charge menu item from the CanExecute result of the edit or delete
        /// command, chosen by the item's Tag: "EDIT_CHARGE" or "DELETE_CHARGE". Items with any
        /// other tag are left as they are.
        /// </summary>
        private void ContextMenuEditChargeCmd_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var tabItemMenu = sender as MenuItem;
                var getSelectedItem = tabItemMenu.DataContext as ABrarerixCharge;
                var label = tabItemMenu.Tag as string;

                if (!string.IsNullOrEmpty(label) && string.Equals(label, "EDIT_CHARGE"))
                {
                    tabItemMenu.IsEnabled = this.VmProjectMainUi.ProjectManagerVm.EditExistingChargeCommand.CanExecute(getSelectedItem);
                }
                else if (!string.IsNullOrEmpty(label) && string.Equals(label, "DELETE_CHARGE"))
                {
                    tabItemMenu.IsEnabled = this.VmProjectMainUi.ProjectManagerVm.DeleteExistingChargeCommand.CanExecute(getSelectedItem);
                }

            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ContextMenuEditChargeCmd(2)", ex);
            }
        }

        /// <summary>
        /// The charge comes from the menu item's DataContext. If the sender is not a MenuItem, the
        /// exception is caught and logged.
        /// </summary>
        private void ContextMenuCurrentCharge_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var getSelectedItem = (sender as MenuItem).DataContext as ABrarerixCharge;
                this.VmProjectMainUi.ProjectManagerVm.ContextMenuSetAsSelectedCommand.Execute(getSelectedItem);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("contextMenuCurrentCharge(2)", ex);
            }
        }

        /// <summary>
        /// Runs the delete-charge command with the charge of the clicked menu item.
        /// </summary>
        private void ContextMenuDeleteChargeItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var getSelectedItem = (sender as MenuItem).DataContext as ABrarerixCharge;
                this.VmProjectMainUi.ProjectManagerVm.DeleteExistingChargeCommand.Execute(getSelectedItem);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("contextMenuDeleteChargeItem(2)", ex);
            }
        }

        /// <summary>
        /// Runs the edit-charge command with the charge of the clicked menu item.
        /// </summary>
        private void ContextMenuEditChargeCmd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var getSelectedItem = (sender as MenuItem).DataContext as ABrarerixCharge;
                this.VmProjectMainUi.ProjectManagerVm.EditExistingChargeCommand.Execute(getSelectedItem);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ContextMenuEditChargeCmd(2)", ex);
            }
        }

        /// <summary>
        /// Each display-mode flag has its own toggle, and both toggles resize the same project list
        /// column.
        /// </summary>
        internal void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, nameof(this.ViewModel.IsMainTabItemFullModeDisplay)))
            {
                this.ToggleMainPanelBetweenFullDisplayModeAndNormalMode();
            }
            else if (string.Equals(e.PropertyName, nameof(this.ViewModel.IsTabItemDefaultModeDisplay)))
            {
                this.ToggleMainPanelDefaultMode();
            }
        }

        /// <summary>
        /// The project list column is 700 pixels wide in default mode. A width of 0 hides it.
        /// </summary>
        private void ToggleMainPanelDefaultMode()
        {
            if (this.ViewModel.IsTabItemDefaultModeDisplay)
            {
                this.clmnProjectsList.Width = new GridLength(700);
            }
            else
            {
                this.clmnProjectsList.Width = new GridLength(0);
            }
        }

        /// <summary>
        /// Full display mode uses the same two widths as default mode: 700 pixels or 0.
        /// </summary>
        private void ToggleMainPanelBetweenFullDisplayModeAndNormalMode()
        {
            if (this.ViewModel.IsMainTabItemFullModeDisplay)
            {
                this.clmnProjectsList.Width = new GridLength(700);
            }
            else
            {
                this.clmnProjectsList.Width = new GridLength(0);
            }
        }

        /// <summary>
        /// A double-click on the border updates the measurement system through the settings
        /// service. Single clicks do nothing.
        /// </summary>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                DialogIoc.Instance.Resolve<IDraveLioSettingsService>()
                    .UpdateDialogProMeasurementSystem();
            }
        }

        /// <summary>
        /// The Grid gets BrarerixApp as its DataContext only when it has none, so a context that
        /// was set or inherited is kept.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            var gridView = sender as Grid;

            if (gridView == null || this.ViewModel == null)
                return;

            if (gridView.DataContext == null)
            {
                gridView.DataContext = this.ViewModel.BrarerixApp;
            }
        }

        /// <summary>
        /// Same rule as Grid_Loaded: a Border without a DataContext gets BrarerixApp.
        /// </summary>
        private void Border_Loaded(object sender, RoutedEventArgs e)
        {
            var border = sender as Border;

            if (border == null)
                return;

            if (border.DataContext == null)
            {
                border.DataContext = this.ViewModel.BrarerixApp;
            }
        }

        /// <summary>
        /// When the tooltip opens, its text is set to the charge's formatted data-point count. A
        /// DataContext that is not a charge throws, and the exception is logged.
        /// </summary>
        private void Image_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            try
            {
                var grid = (sender as Grid);
                if (grid == null)
                {
                    return;
                }

                var getTooltipInfo = (grid.DataContext as ABrarerixCharge).FormattedDataPointsCountToolTip;
                grid.ToolTip = getTooltipInfo;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Image_ToolTipOpening(3345QA)", ex);
            }
        }

        /// <summary>
        /// Shows the project-list help text in a dialog, with the title and description taken from
        /// the core resources.
        /// </summary>
        private void BtnProjectList_Click(object sender, RoutedEventArgs e)
        {
            var textProjectListTitle = CoreResources.TextProjectListToolTipTitle;
            var textProjectListDescriptions = CoreResources.TextProjectListToolTipDescription;
            SimpleToolTipWindow.ShowDialogBox(textProjectListTitle, textProjectListDescriptions);
        }

        /// <summary>
        /// The mouse-down position relative to the window, since GetPosition is called with null.
        /// It is the origin for measuring the drag distance.
        /// </summary>
        private Point _startPoint;
        /// <summary>
        /// Set on mouse-down. Cleared when a drag is aborted or has finished.
        /// </summary>
        private bool _isDragDropStarted;


        /// <summary>
        /// A preview mouse-down on the tree shows the project border and arms a possible drag.
        /// </summary>
        private void TreeviewBrarerixProjects_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DialogViewsState.CH17Views.SetProjectBorderUIVisibility(Visibility.Visible);
            this._startPoint = e.GetPosition(null);
            this._isDragDropStarted = true;
        }

        /// <summary>
        /// A drag starts once the left button is held and the mouse has moved more than 20 pixels
        /// on either axis. Example: from (100,100) to (115,125), diff is (-15,-25), and |Y| = 25
        /// &gt; 20, so the drag starts. Only a selected charge can be dragged.
        /// </summary>
        private void List_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this._isDragDropStarted)
            {
                return;
            }

            var mousePosition = e.GetPosition(null);
            var diff = this._startPoint - mousePosition;

            if (e.LeftButton == MouseButtonState.Pressed &&
                (Math.Abs(diff.X) > 20 || Math.Abs(diff.Y) > 20))
            {
                var listView = sender as TreeView;
                if (listView == null)
                {
                    this._isDragDropStarted = false;
                    return;
                }

                var charge = listView.SelectedItem as ABrarerixCharge;
                if (charge == null)
                {
                    this._isDragDropStarted = false;
                    return;
                    // abort dragging for non-existing item
                }

                // The drag source is the tree item that contains the element under the mouse.
                var listViewItem = ModelViewService.FindAnchestor<TreeViewItem>((DependencyObject)e.OriginalSource);

                if (listViewItem == null)
                {
                    this._isDragDropStarted = false;
                    return;
                }

                // The charge is put on the clipboard-style data under the format "SelectedCharge"
                // as a copy. DoDragDrop blocks until the drop ends, and then the flag is cleared.
                var dragData = new DataObject("SelectedCharge", charge, true);
                DragDrop.DoDragDrop(listViewItem, dragData, DragDropEffects.Copy);
                this._isDragDropStarted = false;
            }
        }

        private void ChargeImage_Border_Opened(object sender, RoutedEventArgs e)
        {
            HandleChargeImageIconToolTip(sender);
        }
        private void Border_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            HandleChargeImageIconToolTip(sender);
        }

        /// <summary>
        /// Shared by both border handlers. It picks the singular text when the image count is 1 or
        /// less and the plural text when it is above 1 (for example, 3). It formats the text with
        /// the charge's name and count.
        /// </summary>
        private static void HandleChargeImageIconToolTip(object sender)
        {
            try
            {
                var border = (sender as Border);
                if (border == null)
                {
                    return;
                }

                var currentCharge = border.DataContext as ABrarerixCharge;

                var getTooltipInfo = CoreResources.TextCurrentChargeMediaCount;

                if (currentCharge.CountChargeImage > 1)
                {
                    getTooltipInfo = CoreResources.TextCurrentChargeMediaCountPlural;
                }

                var getProposedTooltip = string.Format(getTooltipInfo, currentCharge?.Name, currentCharge?.CountChargeImage);
                
                border.ToolTip = getProposedTooltip;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Image_ToolTipOpening(3345QA)", ex);
            }
        }


        /// <summary>
        /// The report service sets the visibility first. Both later branches set Visibility again,
        /// so the final state depends on whether the charge has a GRID file: visible and enabled
        /// with it, collapsed and faded without it.
        /// </summary>
        private void ContextMenuAddToReport_Loaded(object sender, RoutedEventArgs e)
        {
            var menu = sender as MenuItem;
            var currentCharge = menu.DataContext as ABrarerixCharge;
            var reportService = DialogIoc.Instance.Resolve<IDraveLioReportService>();
            menu.Visibility = reportService.IsReportFunctionsAvailabe ? Visibility.Visible : Visibility.Hidden;

            if (currentCharge != null && currentCharge.IsGRIDFileExists == true)
            {
                menu.IsEnabled = true;
                menu.Opacity = 1;
                menu.Visibility = Visibility.Visible;
            }
            else
            {
                menu.Opacity = 0.1;
                menu.IsEnabled = false;
                menu.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// A charge that is not in data-grid display mode gets a warning. Otherwise the charge
        /// becomes the current one, the report explorer is opened, and the charge is added to the
        /// selected report. A null charge also takes this second path.
        /// </summary>
        private void ContextMenuAddToReport_Click(object sender, RoutedEventArgs e)
        {
            var menu = sender as MenuItem;
            var currentChargePopupMessage = menu.DataContext as ABrarerixCharge;
            if( currentChargePopupMessage != null && !currentChargePopupMessage.IsDataGridModeDisplayMode())
            {
                var textSelectedGridChargeTitle = CoreResources.TextSelectedGridChargeTitle;
                var textSelectedGridChargeDescription = CoreResources.TextSelectedGridChargeDescription;

                // Show message warning
                MessageBoxExit.ShowWarning(
                    formTitle: textSelectedGridChargeTitle,
                    parent: DialogViewsState.MainWindow,
                    textMessage: textSelectedGridChargeDescription
                );
            }
            else
            {
                (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SetCurrentChargeAsSelected(currentChargePopupMessage);

                var appReportService = DialogIoc.Instance.Resolve<IAppReportService>();

                // open up the Report Explorer for measurement raster if necessary
                appReportService.OpenBerichtsExplorerFürRastermessungen();

                appReportService.OnAddedChargeToSelectedReport(currentChargePopupMessage);
            }
        }

        /// <summary>
        /// Shows the report caption with the charge's name, or an empty name when the DataContext
        /// is not a charge.
        /// </summary>
        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            var textToolTip = sender as TextBlock;
            var currentCharge = (sender as TextBlock)?.DataContext as ABrarerixCharge;
            textToolTip.Text = string.Format(CoreResources.TextReportChargeCurrent, currentCharge?.Name ?? "");
        }

        /// <summary>
        /// Same caption as TextBlock_Loaded, but placed in the menu header.
        /// </summary>
        private void ContextMenuCreateStandardReport_Loaded(object sender, RoutedEventArgs e)
        {
            var menu = sender as MenuItem;
            var currentCharge = (sender as MenuItem)?.DataContext as ABrarerixCharge;
            menu.Header = string.Format(CoreResources.TextReportChargeCurrent, currentCharge?.Name ?? "");
        }

        /// <summary>
        /// Generates the standard report for the current project and the charge of the menu item.
        /// Either argument may be null.
        /// </summary>
        private async void ContextMenuCreateStandardReport_Click(object sender, RoutedEventArgs e)
        {
            var menu = sender as MenuItem;
            var chargePopupMessage = menu?.DataContext as ABrarerixCharge;

            await DialogIoc.Instance.Resolve<IChargeReportService>().DoGenerateChargeReportAsync(
                this.ViewModel?.BrarerixApp?.CurrentProject,
                chargePopupMessage
            );
        }

        /// <summary>
        /// Appends the snapshot-images label to the charge's report image count. A null or empty
        /// count leaves the text as it was.
        /// </summary>
        private void StackPanel_toolTip_Opened(object sender, RoutedEventArgs e)
        {
            var textToolTip = sender as TextBlock;
            if (textToolTip == null)
            {
                return;
            }
            var currentCharge = textToolTip?.DataContext as ABrarerixCharge;
            var tooltipTxt = currentCharge?.CountReportImagesCount == null ? "" : currentCharge.CountReportImagesCount;
            if (string.IsNullOrEmpty(tooltipTxt))
            {
                return;
            }
            textToolTip.Text = tooltipTxt + " " + CoreResources.TextSnapshotImages;
        }
    }
}
