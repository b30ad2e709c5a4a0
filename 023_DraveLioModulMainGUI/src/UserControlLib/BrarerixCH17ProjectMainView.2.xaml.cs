/*
 * Code-behind for a WPF user control that shows the project and charge tree and keeps it in step
 * with the application view models. The constructor resolves two view models from DialogIoc, makes
 * the project content view model the DataContext, and registers the control and its named children
 * with DialogViewsState. On Loaded it sets the tree widths, hooks the logbook, loads measurement
 * data and subscribes to change events. After that, changes to the current project, the selected
 * tab or the display mode update child visibility, command state and the projects column width.
 * Tree, context-menu, drag and tooltip handlers take the project or charge from the sender's
 * DataContext and pass it to ProjectManagerVM commands or report services, showing and hiding the
 * busy indicator around slow work.
 */
using DraveLio.Core.Resources;
using DraveLio.Extension.Annotations;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.VM;
using DraveLio.Model;
using DraveLio.Modul.MainGUI.utils;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Controls;
using DraveLio.UIs.Interfaces.Services;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DraveLio.Extension.Utilities;
using Telerik.Windows.Controls;
using CoreResources = DraveLio.Core.Resources.Resources;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    public partial class BrarerixCH17ProjectMainView : UserControl
    {
        /// <summary>
        /// Holds 92% of the tree view's actual width, as set by InitializeProperty. It is
        /// registered without metadata, so it reads 0.0 until the first assignment.
        /// </summary>
        public static readonly DependencyProperty ActualWidthTreeViewProperty = DependencyProperty.Register(
            "ActualWidthTreeView", typeof(double), typeof(BrarerixCH17ProjectMainView));

        /// <summary>
        /// Registered under the name "WidthSubItem", which is also the name of the CLR wrapper, so
        /// XAML bindings must use WidthSubItem rather than the field's longer name.
        /// </summary>
        public static readonly DependencyProperty WidthSubItemTreeViewProperty = DependencyProperty.Register(
            "WidthSubItem", typeof(double), typeof(BrarerixCH17ProjectMainView));

        #region MemberVars

        /// <summary>
        /// Re-entrancy guard for clearing measurements when CurrentUsedMeasurementSystem changes. A
        /// nested change raised during the clear is ignored.
        /// </summary>
        private bool IsCurrentlyRunning;
        /// <summary>
        /// Created eagerly, and also recreated by StartingOptions whenever it is null.
        /// </summary>
        private StartingOption _startingOption = new StartingOption();
        /// <summary>
        /// Set only after the whole Loaded sequence has run. OnExpanded publishes its event only
        /// once this is true.
        /// </summary>
        private bool m_isUserControlLoaded;
        /// <summary>
        /// Drives the delayed busy-indicator shutdown that starts after a tree selection. Its
        /// Counter counts ticks up to five.
        /// </summary>
        private readonly BrarerixDispatcherTimer dispatcherTimer = new BrarerixDispatcherTimer();
        /// <summary>
        /// True while OnExpanded is awaiting the view model. Further Expanded events are dropped
        /// during that time.
        /// </summary>
        private bool isExpandedTaskStarted;

        /// <summary>
        /// Mouse position relative to the window at the left-button press. List_MouseMove measures
        /// drag distance from this point.
        /// </summary>
        private Point startPoint;
        private bool isDragDropStarted = false;

        #endregion MemberVars

        #region Properties

        /// <summary>
        /// Never returns null, because the field is rebuilt on demand.
        /// </summary>
        internal StartingOption StartingOptions
        {
            get
            {
                if (_startingOption == null)
                {
                    _startingOption = new StartingOption();
                }
                return _startingOption;
            }
        }

        /// <summary>
        /// Null when the resolved IDraveLioProViewModel is not a DraveLioProViewModel. In that case
        /// the Loaded helper returns at once.
        /// </summary>
        private DraveLioProViewModel ViewModel { get; set; }
        /// <summary>
        /// Becomes the control's DataContext in InitializeViews, so XAML bindings resolve against
        /// it.
        /// </summary>
        public BrarerixProjectMainContentViewModel VMProjectMainUI { get; private set; }

        #endregion Properties

        #region Constructor

        public BrarerixCH17ProjectMainView()
        {
            // Must run before InitializeViews, because the named elements registered there only
            // exist after the XAML is loaded.
            InitializeComponent();
            InitializeViews();
        }

        /// <summary>
        /// Any exception is logged and the rest of the setup is skipped. A failure in the resolves
        /// can therefore leave DataContext unset and the elements unregistered.
        /// </summary>
        private void InitializeViews()
        {
            try
            {
                ViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
                VMProjectMainUI = DialogIoc.Instance.Resolve<IBrarerixProjectMainContentViewModel>() as BrarerixProjectMainContentViewModel;
                DataContext = VMProjectMainUI;

            
                // Registers this control and its busy indicator, tree and group box, so other code
                // can reach them through DialogViewsState.
                DialogViewsState.CH17Views.SetProjectMainContentUI(this);
				DialogViewsState.SetBrarerixIndicator(radBusyIndicator);
				DialogViewsState.CH17Views.SetProjectsTreeView(treeviewBrarerixProjects);
				DialogViewsState.CH17Views.SetProjectsViewGroupBox(groupBoxSubMenu);
			
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry("ProjectMainContent(RT566ZU)", me); }
        }

        /// <summary>
        /// Drop work is done by AppUtils. Setting Handled stops the routed Drop event from bubbling
        /// to parent elements.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);

            AppUtils.OnExecuteDropAction(e);

            e.Handled = true;
        }

        public double ActualWidthTreeView
        {
            get { return (double)GetValue(ActualWidthTreeViewProperty); }
            set
            {
                SetValue(ActualWidthTreeViewProperty, value);
            }
        }

        /// <summary>
        /// Resolved from the container on every read; the value is not cached here.
        /// </summary>
        public ICloseableTabItemService CloseableTabItemService
        {
            get { return DialogIoc.Instance.Resolve<ICloseableTabItemService>(); }
        }

        public double WidthSubItem
        {
            get { return (double)GetValue(WidthSubItemTreeViewProperty); }
            set
            {
                SetValue(WidthSubItemTreeViewProperty, value);
            }
        }

        #endregion Constructor

        #region Loaded

        /// <summary>
        /// The order matters: the LoadedCommand runs first, then the helper is awaited, and its
        /// exceptions are logged. Only after that is the loaded flag set, ChargeSelectionHandled
        /// subscribed and the charge details shown.
        /// </summary>
        private async void MainUIProject_Loaded(object sender, RoutedEventArgs e)
        {
            VMProjectMainUI.LoadedCommand.Execute(null);

            try
            {
                await onUserControlLoadedHelperFcnAsync();
            }
            catch (Exception me1)
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixProjectMainContent(1)", me1);
            }

            m_isUserControlLoaded = true;

            DialogIoc.Instance.Resolve<IDraveLioState>().ChargeSelectionHandled += BrarerixProjectMainContent_ChargeSelectionHandled;

            DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>().ShowSelectedChargeMessdatenDetails();
        }

        private void BrarerixProjectMainContent_ChargeSelectionHandled(object sender, ChargeSelectionHandledEventArgs e)
        {
            // Runs InitializeUserControlsVisibility directly, without the background-thread check
            // done by SetVisibilityCurrentUserControl.
            InitializeUserControlsVisibility();
        }

        /// <summary>
        /// Does nothing when the view model could not be resolved as DraveLioProViewModel. The steps
        /// after that are each wrapped in try/catch on their own, so one failing step does not stop
        /// the next.
        /// </summary>
        private async Task onUserControlLoadedHelperFcnAsync()
        {
            // The early return also skips the closing DisableRadBusyIndicator call, so in this
            // case the indicator keeps whatever state it had.
            if (ViewModel == null)
            {
                return;
            }

            try
            {
                // Computes the tree widths before the logbook hook's 10 ms delay.
                InitializeProperty();

                await HookProjectMainContentLoadedAsync();
            }
            catch (Exception me101)
            {
                BrarerixLogger.LogBook.LogEntry("UserControl(101)", me101);
            }
           
            try
            {
                // Passes the application and its current project. The null-conditional gives a
                // null project when BrarerixApp itself is null.
                await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().LoadMeasurementDataAndUpdateChargeAsync(this.ViewModel.BrarerixApp, this.ViewModel.BrarerixApp?.CurrentProject);
            }
            catch (Exception me101)
            {
                BrarerixLogger.LogBook.LogEntry("oadMeasurementDataAndUpda(230)", me101);
            }

            try
            {
                SetVisibilityCurrentUserControl();
                // Each handler is removed before it is added, so running this helper again does
                // not attach a second copy.
                ViewModel.BrarerixApp.BrarerixProjects.CollectionChanged -= BrarerixProjects_CollectionChanged;
                ViewModel.BrarerixApp.BrarerixProjects.CollectionChanged += BrarerixProjects_CollectionChanged;
                ViewModel.BrarerixApp.PropertyChanged -= BrarerixApp_PropertyChanged;
                // One handler serves both the application and the view model, so property names
                // raised by either object go through the same name checks.
                ViewModel.PropertyChanged -= BrarerixApp_PropertyChanged;
                ViewModel.BrarerixApp.PropertyChanged += BrarerixApp_PropertyChanged;
                ViewModel.PropertyChanged += BrarerixApp_PropertyChanged;
            }
            catch (Exception me101)
            {
                BrarerixLogger.LogBook.LogEntry(" Loaded(1)", me101);
            }

			//Project Control
			try
			{   
				// Routes the display-mode property changes to the projects column width toggles.
				ViewModel.PropertyChanged += ViewModel_PropertyChanged;
			}
			catch (Exception me)
			{
				BrarerixLogger.LogBook.LogEntry("projects-CollectionChanged(1)", me);
			}

			//end of region Project Control

			DialogViewsState.DisableRadBusyIndicator();           
        }

        /// <summary>
        /// Called from a background thread, the update is queued on the UI thread with BeginInvoke
        /// and runs later. On the UI thread it runs at once.
        /// </summary>
        private void SetVisibilityCurrentUserControl()
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    InitializeUserControlsVisibility();
                }));
            }
            else
            {
                InitializeUserControlsVisibility();
            }
        }

        #endregion Loaded

        internal void BrarerixApp_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both CurrentProject and TabItemCloseableSelected recompute visibility.
            // CurrentProject also refreshes command CanExecute state below.
            if (e.PropertyName.Equals("CurrentProject") || e.PropertyName.Equals("TabItemCloseableSelected"))
            {
                SetVisibilityCurrentUserControl();
            }

            if (e.PropertyName.Equals("CurrentProject"))
            {
                VMProjectMainUI?.RaiseCanExecuteChanged();
            }
            else if (e.PropertyName.Equals("CurrentUsedMeasurementSystem"))
            {
                // Prevents a property change raised while ClearAllMeasurements runs from starting
                // a second clear.
                if (IsCurrentlyRunning)
                {
                    return;
                }

                IsCurrentlyRunning = true;

                try
                {
                    ViewModel.BrarerixApp.ClearAllMeasurements();
                }
                catch (Exception me)
                {
                    BrarerixLogger.LogBook.LogEntry("reload(2020(CAC40)", me);
                }

                // Reset after the try/catch, so a failed clear does not leave the guard set.
                IsCurrentlyRunning = false;
            }
        }

        internal void BrarerixProjects_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the projects collection, whether add, remove or reset, recomputes
            // visibility and command state.
            SetVisibilityCurrentUserControl();

            VMProjectMainUI?.RaiseCanExecuteChanged();
        }

        private async Task HookProjectMainContentLoadedAsync()
        {
            // Waits 10 ms through DialogViewsState before touching the logbook.
            await DialogViewsState.DelayTimerMilliSecondsAsync(10);

            try
            {
                // The logbook is cast through BrarerixLogBook to ALogBook. If it is not a
                // BrarerixLogBook, the cast yields null, the subscription throws, and the error is
                // logged.
                if (DialogUIState.BrarerixApp?.Logbook != null)
                {
                    ((DialogUIState.BrarerixApp.Logbook as Model.LogBook.BrarerixLogBook) as Model.LogBook.ALogBook).PropertyChanged += logBook_PropertyChanged;
                }
            }
            catch (Exception me332X)
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixProjectMainContent.logbook(332X)", me332X);
            }
        }

        /// <summary>
        /// Has no body, so logbook property changes are received and ignored.
        /// </summary>
        internal void logBook_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void TreeviewBrarerixProjects_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // The busy indicator is shown only when the selected charge is displayed as
                // GRIDBoxChart, before the selection command runs.
                if (ViewModel?.SelectedCharge?.DataDisplayMode == EDataDisplayMode.GRIDBoxChart)
                {
                    DialogViewsState.EnableRadBusyIndicator(true);
                }

                ViewModel?.VMProjectMainUI?.OnTreeViewSelectionChanged.Execute((sender as TreeView)?.SelectedItem);
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry(" TreeviewBrarerixProject(15-03-2019)", me); }

            // Runs whether or not the selection command failed.
            DialogViewsState.DisableRadBusyIndicator();

            e.Handled = true;

            #region starter

            // Starts the 4-second timer only when it is not already running. The Tick handler is
            // attached with each start and detached when the timer stops, so one run has one
            // handler.
            if (!dispatcherTimer.IsTimerAlreadyStarted)
            {
                dispatcherTimer.Counter = 0;
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 4000);
                dispatcherTimer.Start();
                dispatcherTimer.Tick += StopRadBusyWaiter_Tick;
            }

            #endregion starter
        }

        private void InitializeUserControlsVisibility()
        {
            try
            {
                // The converter maps the selected tab item to a Visibility and is called with null
                // target type, parameter and culture. A null ViewModel throws here, and the error
                // is logged.
                var visibility = (Visibility)new ConverterChargeMessModeToVisibility03().Convert(
                    this.ViewModel.TabItemCloseableSelected, null, null, null);
               
                #region Charge Properties

                ChargePropertiesUI.Visibility = visibility;
               
                #endregion

                #region ChargeListeData View

                // The list and raster child controls work out their own visibility rather than
                // using the converter's result.
                chargeListDataUI.UpdateVisibility();

                #endregion

                #region ChargeRasterMessung 

                chargeRasterMessungUI.UpdateVisibility();

                #endregion }

            }
            catch (Exception me)
            {
                BrarerixLogger.LogBook.LogEntry("projects-CollectionChanged(1)", me);
            }
        }

		internal void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            // The property name picks which toggle runs. Both toggles write the same column, so
            // whichever property changed last decides its width.
            if (e.PropertyName.Equals("IsMainTabItemFullModeDisplay"))
			{
				ToggleMainPanelBetweenFullDisplayModeAndNormalMode();
			}
			else if (e.PropertyName.Equals("IsTabItemDefaultModeDisplay"))
			{
				ToggleMainPanelDefaultMode();
			}
		}
		/// <summary>
		/// 700 pixels shows the projects column; 0 pixels hides it.
		/// </summary>
		private void ToggleMainPanelDefaultMode()
		{
			if (ViewModel.IsTabItemDefaultModeDisplay)
			{
				clmnProjectsList.Width = new GridLength(700);
			}
			else
			{
				clmnProjectsList.Width = new GridLength(0);
			}
		}

		private void ToggleMainPanelBetweenFullDisplayModeAndNormalMode()
        {
            if (ViewModel.IsMainTabItemFullModeDisplay)
            {
                clmnProjectsList.Width = new GridLength(700);
            }
            else
            {
                clmnProjectsList.Width = new GridLength(0);
            }
        }

        #region TreeView

        /// <summary>
        /// At a 4000 ms interval, ticks come at about 4, 8, 12, 16 and 20 seconds. The fifth tick
        /// makes Counter 5, stops the timer and detaches this handler. Every tick, including the
        /// last, hides the busy indicator.
        /// </summary>
        private void StopRadBusyWaiter_Tick(object sender, EventArgs e)
        {
            dispatcherTimer.Counter++;
            if (dispatcherTimer.Counter >= 5)
            {
                dispatcherTimer.Stop();
                dispatcherTimer.Tick -= StopRadBusyWaiter_Tick;
            }
            DialogViewsState.DisableRadBusyIndicator();
        }

        private async void OnExpanded(object sender, RoutedEventArgs e)
        {
            // Expanded events raised before the control is loaded, for example while the tree is
            // first built, are ignored.
            if (!this.IsLoaded)
            {
                return;
            }

            // Only one expansion is handled at a time. Expanded events arriving while the view
            // model is still awaiting are dropped, and the flag is cleared once the await
            // finishes or fails (the failure is logged).
            if (isExpandedTaskStarted)
            {
                return;
            }

            isExpandedTaskStarted = true;
            DialogViewsState.EnableRadBusyIndicator();
            try
            {
                await VMProjectMainUI.OnExecuteHandleTreeViewExpanded(sender);
            }
            catch (Exception me)
            {
                BrarerixLogger.LogBook.LogEntry("OnExpanded(1)", me);
            }


            // Tab-control initialization is published only after the Loaded sequence has finished.
            if (m_isUserControlLoaded)
            {
                AppDataContext.Events.PublishChargeTabControlsItemInitialized();
            }
            e.Handled = true;
            // Cleared after the await, whether it succeeded or failed, so the next expansion is
            // handled.
            isExpandedTaskStarted = false;

            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// The project comes from the menu item's DataContext. Senders that are not menu items, and
        /// DataContexts that are not projects, are ignored.
        /// </summary>
        void contextMenuCurrentProject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as MenuItem;
                if (item == null)
                {
                    return;
                }

                var tagEvidece = item.DataContext as ABrarerixProject;
                if (tagEvidece != null)
                {
                    VMProjectMainUI.ProjectManagerVM.SetProjectAsSelectedCommand.Execute(tagEvidece);
                }
            }
            catch (Exception me101)
            {
                BrarerixLogger.LogBook.LogEntry("contextMenuCurrentProject(101)", me101);
            }
        }

        /// <summary>
        /// Same pattern as the current-project handler, but runs the delete command for the
        /// project.
        /// </summary>
        private void ContextMenuDeleteItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as MenuItem;
                if (item == null)
                {
                    return;
                }

                var tagEvidece = item.DataContext as ABrarerixProject;
                if (tagEvidece != null)
                {
                    VMProjectMainUI.ProjectManagerVM.DeleteExistingProjectCommand.Execute(tagEvidece);
                }
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry("contextMenuDeleteItem(2)", me); }
        }

        /// <summary>
        /// Same pattern, but runs the edit command for the project.
        /// </summary>
        private void ContextMenuEditCmd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as MenuItem;
                if (item == null)
                {
                    return;
                }

                var tagEvidece = item.DataContext as ABrarerixProject;
                if (tagEvidece != null)
                {
                    VMProjectMainUI.ProjectManagerVM.EditExistingProjectCommand.Execute(tagEvidece);
                }
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry("ContextMenuEditCmd(2)", me); }
        }

        /// <summary>
        /// Does not use the DataContext. Command state is refreshed before AddNewChargeCommand runs
        /// with a null parameter.
        /// </summary>
        private void ContextMenuAddNewCharge_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as MenuItem;
                if (item == null)
                {
                    return;
                }

                VMProjectMainUI.ProjectManagerVM.RaiseCanExecuteChanged();
                VMProjectMainUI.ProjectManagerVM.AddNewChargeCommand.Execute(null);
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry("ContextMenuEditCmd(2)", me); }
        }

        #endregion TreeView

        #region ContextMenu events

        private void menuItemProjectListe_Loaded(object sender, RoutedEventArgs e)
        {
            VMProjectMainUI?.RaiseCanExecuteChanged();
        }

        private void MainUIProject_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Recomputes the bound widths each time the control is resized.
            InitializeProperty();
        }

        private void InitializeProperty()
        {
            // For a 500-pixel tree: 500 × 0.92 = 460, and WidthSubItem = 0.82 × 460 = 377.2.
            // Before layout, ActualWidth is 0, so both become 0.
            ActualWidthTreeView = treeviewBrarerixProjects.ActualWidth * 0.92;
            WidthSubItem = 0.82 * this.ActualWidthTreeView;
        }

        /// <summary>
        /// Puts an image path in Tag, chosen by the button's Name. Buttons with other names are
        /// left unchanged.
        /// </summary>
        void BtnTreeViewProjectItem_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as Button;
                if (btn != null && VMProjectMainUI != null)
                {
                    if (btn.Name.Equals("btnCurrentProject"))
                    {
                        btn.Tag = VMProjectMainUI.ProjectManagerVM.ImagePathCmdCurrent;
                    }
                    else if (btn.Name.Equals("btnEditProject"))
                    {
                        btn.Tag = VMProjectMainUI.ProjectManagerVM.ImagePathCmdEdit;
                    }
                    else if (btn.Name.Equals("btnDeleteItemProject"))
                    {
                        btn.Tag = VMProjectMainUI.ProjectManagerVM.ImagePathCmdDelete;
                    }
                    else if (btn.Name.Equals("btnAddNewCharge"))
                    {
                        btn.Tag = VMProjectMainUI.ProjectManagerVM.ImagePathAddNewCharge;
                    }
                }
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry("btnTreeViewProjectItem(2)", me); }
        }

        /// <summary>
        /// The only lasting effect is refreshing the charge-related command state. If the sender is
        /// not a ContextMenu, reading Tag throws, the error is logged, and the refresh is skipped.
        /// </summary>
        private void cxtMenuSelectedCharge_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as ContextMenu;
                var chargeName = item.Tag;
                var tagEvidece = item.DataContext;

                VMProjectMainUI.RaiseChargesRelatedCommandChanged();
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry("cxtMenuSelectedCharge(2)", me); }
        }

        /// <summary>
        /// The menu item's Tag string picks the command whose CanExecute sets IsEnabled. Tags other
        /// than EDIT_CHARGE and DELETE_CHARGE leave IsEnabled unchanged.
        /// </summary>
        private void ContextMenuEditChargeCmd_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as MenuItem;
                var tagEvidece = item.DataContext as ABrarerixCharge;
                var menuItemName = item.Tag as String;

                if (!string.IsNullOrEmpty(menuItemName) && menuItemName.Equals("EDIT_CHARGE"))
                {
                    item.IsEnabled = VMProjectMainUI.ProjectManagerVM.EditExistingChargeCommand.CanExecute(tagEvidece);
                    return;
                }
                if (!string.IsNullOrEmpty(menuItemName) && menuItemName.Equals("DELETE_CHARGE"))
                {
                    item.IsEnabled = this.VMProjectMainUI.ProjectManagerVM.DeleteExistingChargeCommand.CanExecute(tagEvidece);
                }
            }
            catch (Exception me)
            {
                BrarerixLogger.LogBook.LogEntry("ContextMenuEditChargeCmd(2)", me);
            }
        }

        /// <summary>
        /// Unlike the project handlers, the charge handlers pass the DataContext on even when the
        /// "as" cast gives null.
        /// </summary>
        void ContextMenuCurrentCharge_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as MenuItem;
                var tagEvidece = item.DataContext as ABrarerixCharge;
                VMProjectMainUI.ProjectManagerVM.ContextMenuSetAsSelectedCommand.Execute(tagEvidece);
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry("contextMenuCurrentCharge(2)", me); }
        }

        private void ContextMenuDeleteChargeItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as MenuItem;
                var tagEvidece = item.DataContext as ABrarerixCharge;

                VMProjectMainUI.ProjectManagerVM.DeleteExistingChargeCommand.Execute(tagEvidece);
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry("contextMenuDeleteChargeItem(2)", me); }
        }

        private void ContextMenuEditChargeCmd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as MenuItem;

                var tagEvidece = item.DataContext as ABrarerixCharge;
                VMProjectMainUI.ProjectManagerVM.EditExistingChargeCommand.Execute(tagEvidece);
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry("ContextMenuEditChargeCmd(2)", me); }
        }

        #endregion ContextMenu events

        #region Ui For BrarerixProject

        /// <summary>
        /// Only a double click, where ClickCount is 2, triggers the measurement-system settings
        /// update.
        /// </summary>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                DialogIoc.Instance.Resolve<IDraveLioSettingsService>().UpdateDialogProMeasurementSystem();
            }
        }

        /// <summary>
        /// Gives the grid the application object as DataContext only when it has none, for example
        /// when nothing was inherited.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            var mainGrid = sender as Grid;
            if (mainGrid == null || this.ViewModel == null)
            {
                return;
            }

            var dataContext = mainGrid.DataContext;

            if (dataContext == null)
            {
                mainGrid.DataContext = this.ViewModel.BrarerixApp;
            }
        }

        /// <summary>
        /// Applies the same DataContext fallback as Grid_Loaded, for a Border.
        /// </summary>
        private void Border_Loaded(object sender, RoutedEventArgs e)
        {
            var mainBorder = sender as Border;
            if (mainBorder == null)
            {
                return;
            }

            var dataContext = mainBorder.DataContext;

            if (dataContext == null)
            {
                mainBorder.DataContext = this.ViewModel.BrarerixApp;
            }
        }

        private void Image_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            try
            {
                // The sender is expected to be a Grid. The tooltip text comes from the charge's
                // formatted data-point count.
                var image = sender as Grid;
                if (image == null) { return; }

                var tagEvidece = image.DataContext as ABrarerixCharge;
                var to = tagEvidece.FormattedDataPointsCountToolTip;

                image.ToolTip = to;
            }
            catch (Exception me) { BrarerixLogger.LogBook.LogEntry("Image_ToolTipOpening(3345QA)", me); }
        }

        #endregion Ui For BrarerixProject

        #region DragAndDrop

        private void BtnProjectList_Click(object sender, RoutedEventArgs e)
        {
            SimpleToolTipWindow.ShowDialogBox(CoreResources.TextProjectListToolTipTitle, CoreResources.TextProjectListToolTipDescription);
        }

        /// <summary>
        /// Shows the project border, then records the press position and arms the drag check in
        /// List_MouseMove.
        /// </summary>
        private void TreeviewBrarerixProjects_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        { 
            DialogViewsState.CH17Views.SetProjectBorderUIVisibility(Visibility.Visible);

            startPoint = e.GetPosition(null);
            isDragDropStarted = true;
        }

        private void List_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragDropStarted)
            {
                return;
            }

            Point mousePos = e.GetPosition(null);
            Vector diff = startPoint - mousePos;

            // A drag starts only with the left button held and a move of more than 20 pixels on
            // either axis. For example, a press at (100,100) and a move to (115,125) gives diff
            // (-15,-25), and 25 > 20 starts it.
            if (e.LeftButton == MouseButtonState.Pressed && (Math.Abs(diff.X) > 20 || Math.Abs(diff.Y) > 20))
            {
                // Each exit path disarms the drag, so a new press is needed before another
                // attempt.
                TreeView listView = sender as TreeView;
                if (listView == null)
                {
                    isDragDropStarted = false;
                    return;
                }
                ABrarerixCharge charge =
                    listView.SelectedItem as ABrarerixCharge;
                if (charge == null)
                {
                    isDragDropStarted = false;
                    return;
                }

                TreeViewItem mFCollectionView = ModelViewService.FindAnchestor<TreeViewItem>
                    ((DependencyObject)e.OriginalSource);
                if (mFCollectionView == null)
                {
                    isDragDropStarted = false;
                    return;
                }

                // Initialize the drag & drop operation.
                DataObject dragData = new DataObject("SelectedCharge", charge, true);
                // DoDragDrop blocks until the drop finishes or is cancelled. The drag is disarmed
                // afterwards.
                DragDrop.DoDragDrop(
                    mFCollectionView, dragData, DragDropEffects.Copy);

                isDragDropStarted = false;
            }
        }

        #endregion DragAndDrop

        #region ToolTip

        private void ChargeImage_Border_Opened(object sender, RoutedEventArgs e)
        {
            // Both tooltip events share one helper, so opening and tooltip-opening produce the
            // same text.
            HandleChargeImageIconToolTip(sender);
        }

        private void Border_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            HandleChargeImageIconToolTip(sender);
        }

        private static void HandleChargeImageIconToolTip(object sender)
        {
            try
            {
                var item = sender as Border;
                if ((item == null))
                {
                    return;
                }

                var charge = item.DataContext as ABrarerixCharge;
                string textChargeMessungProjectMainView = CoreResources.TextCurrentChargeMediaCount;

                // Counts of 0 or 1 use the singular resource; only counts above 1 use the plural.
                // The format receives the charge name as {0} and the count as {1}.
                if (charge.CountChargeImage > 1)
                {
                    textChargeMessungProjectMainView = CoreResources.TextCurrentChargeMediaCountPlural;
                }

                string toolTip = string.Format(textChargeMessungProjectMainView,charge?.Name, charge?.CountChargeImage);
                item.ToolTip = toolTip;
            }
            catch (Exception me)
            {
                BrarerixLogger.LogBook.LogEntry("Image_ToolTipOpening(3345QA)", me);
            }
        }

        #endregion ToolTip

        #region Report

        private void ContextMenuAddToReport_Loaded(object sender, RoutedEventArgs e)
        {
            var item = sender as MenuItem;
            var tagEvidece = item.DataContext as ABrarerixCharge;

            var draveLioReportService = DialogIoc.Instance.Resolve<IDraveLioReportService>();
            // This visibility is overwritten by the GRID-file check below, so the final state
            // depends only on whether that file exists.
            item.Visibility = !draveLioReportService.IsReportFunctionsAvailabe ? Visibility.Hidden : Visibility.Visible;

            #region Standard Metadata

            if (tagEvidece != null && tagEvidece.IsGRIDFileExists)
            {
                item.IsEnabled = true;
                item.Opacity = 1.0;
                item.Visibility = Visibility.Visible;
            }
            else
            {
                item.Opacity = 0.1;
                item.IsEnabled = false;
                item.Visibility = Visibility.Collapsed;
            }

            #endregion Standard Metadata
        }

        private void ContextMenuAddToReport_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as MenuItem;
            if (item == null) { return; }

            var currentCharge = item.DataContext as ABrarerixCharge;
            // Charges not shown in data-grid mode get a warning and nothing else. A null charge
            // skips the warning and continues.
            if (currentCharge != null && !currentCharge.IsDataGridModeDisplayMode())
            {
                var title = CoreResources.TextSelectedGridChargeTitle;
                var description = CoreResources.TextSelectedGridChargeDescription;

                

                DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(
                    title,
                    DialogViewsState.MainWindow,
                    description,
                    "",
                    MessageBoxImage.Asterisk,
                    false,
                    MessageBoxOptions.None
                );
                return;
            }

            (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SetCurrentChargeAsSelected(currentCharge);
            var appReportService = DialogIoc.Instance.Resolve<IAppReportService>();
            appReportService.OpenBerichtsExplorerFürRastermessungen();

            appReportService.OnAddedChargeToSelectedReport(currentCharge);
        }

        /// <summary>
        /// Shows the charge name in the report label, or an empty name when the DataContext is not
        /// a charge.
        /// </summary>
        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            var item = sender as TextBlock;
            var charge = item?.DataContext as ABrarerixCharge;
            string chargeName = charge?.Name ?? "";
            textBlock.Text = string.Format(CoreResources.TextReportChargeCurrent, chargeName);
        }

        private void ContextMenuCreateStandardReport_Loaded(object sender, RoutedEventArgs e)
        {
            var item = (MenuItem)sender;
            var charge = item?.DataContext as ABrarerixCharge;
            string chargeName = charge?.Name ?? "";
            item.Header = string.Format(CoreResources.TextReportChargeCurrent, chargeName);
        }

        /// <summary>
        /// Generates a report for the current project and the charge from the menu item's
        /// DataContext. The handler is async void, so it returns to WPF at the first await.
        /// </summary>
        private async void ContextMenuCreateStandardReport_Click(object sender, RoutedEventArgs e)
        {
            var item = ((MenuItem)sender)?.DataContext as ABrarerixCharge;
            var generator =
                DialogIoc.Instance.Resolve<IChargeReportService>();
            await generator.DoGenerateChargeReportAsync(ViewModel?.BrarerixApp?.CurrentProject, item);
        }

        #endregion Report

        #region Touch Events

        private void StackPanel_toolTip_Opened(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            if (textBlock == null) { return; }
            var tagEvidece = textBlock?.DataContext as ABrarerixCharge;
            // A null or empty count leaves the text unchanged. Otherwise the count is followed by
            // the snapshot-images label.
            var snapShotImageCount = tagEvidece?.CountReportImagesCount == null ? "" : tagEvidece.CountReportImagesCount;

            if (string.IsNullOrEmpty(snapShotImageCount)) { return; }

            textBlock.Text = snapShotImageCount + " " + CoreResources.TextSnapshotImages;
        }

        #endregion Touch Events
    }
}
