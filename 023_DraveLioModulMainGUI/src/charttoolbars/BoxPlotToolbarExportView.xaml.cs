/*
 * Backs the box-plot chart toolbar: copying the chart area to the clipboard, saving it as an
 * image, printing it, opening the axis-settings and help dialogs, and choosing the box-plot combo
 * entry. The host passes in the chart area, the charge and the project through the Set methods.
 * Each of these first creates the view model on demand, so they work before or after Loaded.
 * Unloaded drops the view model, and the next Set call or Loaded builds a new one with empty
 * state. Combo changes are written to the project only after the toolbar's loaded command has run,
 * and each write publishes a charge-details update.
 */
using DraveLio.Charts.Models.Utils;
using DraveLio.Core.UserControls.Library.BoxPlots;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.Utilities;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model.MessDaten;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using ToastNotification = DraveLio.UIs.Interfaces.NotificationUI.ToastNotification;

namespace DraveLio.Modul.MainGUI.charttoolbars
{
    /// <summary>
    /// Interaction logic for BoxPlotToolbarExportView.xaml
    /// </summary>
    public partial class BoxPlotToolbarExportView : UserControl, IBoxPlotToolbarExportView
    {
        # region Fields (1) 

        /// <summary>
        /// Created by InitializeViewModel and set as the DataContext. It is null until the first
        /// Set call or Loaded, and null again after Unloaded.
        /// </summary>
        internal BoxPlotToolbarExportViewViewModel ViewModel;

        # endregion Fields 

        # region Constructors (1) 

        public BoxPlotToolbarExportView()
        {
            InitializeComponent();

            // Loaded and Unloaded work as a pair, so a control that is removed and added again
            // gets a new view model instead of keeping the old one.
            Loaded += BoxPlotToolbarExportView_Loaded;
            Unloaded += BoxPlotToolbarExportView_Unloaded;
        }

        # endregion Constructors 

        # region Properties (2) 

        /// <summary>
        /// Keeps the object last passed to SetBoxPlotChartArea. The view model gets it cast to
        /// Border, so any other type reaches the view model as null.
        /// </summary>
        public object BoxPlotChartArea { get; private set; }

        /// <summary>
        /// Resolved from the container on every read; the result is null if the registered instance
        /// is not an DraveLioProViewModel.
        /// </summary>
        public DraveLioProViewModel MainViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

        # endregion Properties 

        # region Methods (8) 

        // Public Methods (4) 

        public void InitializeSelectedComboBoxItem()
        {
            // Needs the view model and its Project, which SetCurrentProject sets. A stored index
            // of 2 selects the third entry, and this assignment raises ComboBox_SelectionChanged.
            comboBoxSelectedItems.SelectedIndex = ViewModel.Project.SelectedBoxPlotComboBoxIndex;
        }

        public void SetBoxPlotChartArea(object boxPlotChartArea)
        {
            // Each Set method creates the view model first, so the value has somewhere to go even
            // when it arrives before Loaded.
            InitializeViewModel();
            BoxPlotChartArea = boxPlotChartArea;
            ViewModel?.SetBoxPlotChartArea(BoxPlotChartArea as Border);
        }

        public void SetCurrentCharge(IBrarerixCharge charge)
        {
            InitializeViewModel();
            ViewModel?.SetCurrentCharge(charge);
          
        }

        public void SetCurrentProject(IBrarerixProject project)
        {
            InitializeViewModel();
            // SetCurrentProject on the view model runs the project's combo-item initialisation,
            // and that must happen before the items are read on the following line.
            ViewModel?.SetCurrentProject(project);
            // The combo items are taken only from an ABrarerixProject; any other project type, or
            // null, leaves the combo with no items.
            ViewModel.BoxPlotComboItems = project as ABrarerixProject ==null ? null:((ABrarerixProject)project).BoxPlotComboItems;
        }

        // Private Methods (4) 

        private void BoxPlotToolbarExportView_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeViewModel();

            // This control only ever sets the flag to true, so only the first load changes it.
            if (!MainViewModel.IsBoxPlotDisplayForFirstTime)
            {
                MainViewModel.IsBoxPlotDisplayForFirstTime = true;
            }
        }

        private void BoxPlotToolbarExportView_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewModel = null;
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The handler does nothing until a view model exists and its loaded command has set
            // the flag. Selection changes raised before that neither overwrite the project's
            // stored index nor publish an update.
            if (ViewModel == null)
                return;

            if (!ViewModel.IsBoxPloToolBarViewFirstLoaded)
                return;
            
            // A SelectedIndex of -1, meaning no selection, is never stored on the project.
            if (ViewModel?.Project != null && comboBoxSelectedItems.SelectedIndex >= 0)
            {
                ViewModel.Project.SelectedBoxPlotComboBoxIndex = comboBoxSelectedItems.SelectedIndex;
                AppDataContext.Events.PublishChargeDetailsUpdating(ViewModel.Project?.SelectedCharge);
            }
        }

        /// <summary>
        /// Idempotent: only the first call after construction or after Unloaded creates a view
        /// model and makes it the DataContext.
        /// </summary>
        private void InitializeViewModel()
        {
            if (ViewModel == null)
            {
                ViewModel = new BoxPlotToolbarExportViewViewModel();
                DataContext = ViewModel;
            }
        }

        # endregion Methods 
    }

    /// <summary>
    /// Holds the toolbar commands, the current project and charge, and the Border that the copy,
    /// save and print commands work on.
    /// </summary>
    public class BoxPlotToolbarExportViewViewModel : BindableBase
    {
        # region Fields (2) 

        private ObservableCollection<BoxPlotComboItem> _mBoxPlotComboItems =
            new ObservableCollection<BoxPlotComboItem>();

        /// <summary>
        /// One timer per view model. It delays the clipboard copy and is started again on each copy
        /// command.
        /// </summary>
        private readonly System.Windows.Threading.DispatcherTimer _mDispatcherTimer = new System.Windows.Threading.DispatcherTimer();

        # endregion Fields 

        # region Constructors (1) 

        /// <summary>
        /// Every command is built with a can-execute predicate that returns true, so the buttons
        /// are never disabled by the commands.
        /// </summary>
        public BoxPlotToolbarExportViewViewModel()
        {
            OnAddAdditionalMaterialsCommand =
                new BrarerixDelegateCommand(OnExecuteOnAddAdditionalMaterials, p => true);

            OnCopyingToClipBoardCommand =
                new BrarerixDelegateCommand(OnExecuteOnCopyingToClipBoardCommand, p => true);

            OnSaveChartDiagramToImageCommand =
                new BrarerixDelegateCommand(OnExecuteOnSaveChartDiagramToImageCommand, p => true);

            BoxPlotAxisSettingsCommand =
                new BrarerixDelegateCommand(OnExecuteBoxPlotAxisSettingsCommand, p => true);

            BoxPlotHelpMenuCommand = 
                new BrarerixDelegateCommand(OnExecuteBoxPlotHelpMenuCommand, p => true);

            BoxPlotToolbarExportLoadedCommand =
                new BrarerixDelegateCommand(OnExecuteBoxPlotToolbarExportLoadedCommand, p => true);
            PrintChartViewCommand=
                new BrarerixDelegateCommand(ExecutePrintChartViewCommand, p => true);
        }

        # endregion Constructors 

        # region Properties (13) 

        public BrarerixDelegateCommand BoxPlotAxisSettingsCommand { get; private set; }

        public Border BoxPlotChartArea { get; private set; }

        public ObservableCollection<BoxPlotComboItem> BoxPlotComboItems
        {
            get { return _mBoxPlotComboItems; }
            set { SetProperty(ref _mBoxPlotComboItems, value); }
        }

        public BrarerixDelegateCommand BoxPlotHelpMenuCommand { get; }

        public BrarerixDelegateCommand BoxPlotToolbarExportLoadedCommand { get; private set; }

        public ABrarerixCharge Charge { get; private set; }

        /// <summary>
        /// Set to true by BoxPlotToolbarExportLoadedCommand and never cleared. The view's combo
        /// handler checks this flag.
        /// </summary>
        public bool IsBoxPloToolBarViewFirstLoaded { get; private set; }

        public DraveLioProViewModel MainViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

        public BrarerixDelegateCommand OnAddAdditionalMaterialsCommand { get; }

        public BrarerixDelegateCommand OnCopyingToClipBoardCommand { get; private set; }

        public BrarerixDelegateCommand OnSaveChartDiagramToImageCommand { get; private set; }

        public BrarerixDelegateCommand PrintChartViewCommand { get; }

        public ABrarerixProject Project { get; private set; }

        # endregion Properties 

        # region Methods (11) 

        // Public Methods (2) 

        public void SetCurrentCharge(IBrarerixCharge charge)
        {
            // Any charge that is not an ABrarerixCharge, and null, leave Charge null.
            Charge = charge as ABrarerixCharge;
        }

        public void SetCurrentProject(IBrarerixProject project)
        {
            // A null project, or one that is not an ABrarerixProject, clears Project and skips the
            // combo-item initialisation.
            Project = project as ABrarerixProject;

            if (Project != null)
            {
                Project?.InitCalculateBoxPlotsComboItems();
            }
        }

        // Internal Methods (1) 

        internal void SetBoxPlotChartArea(Border chartArea)
        {
            BoxPlotChartArea = chartArea;
        }

        // Private Methods (8) 

        private void dispatcherMainDispachter_Tick(object sender, EventArgs e)
        {
            // The handler detaches itself and stops the timer, so each copy command leads to one
            // copy.
            _mDispatcherTimer.Tick -= dispatcherMainDispachter_Tick;
            _mDispatcherTimer.Stop();

            if (BoxPlotChartArea != null)
            {
                // All toast notifications are removed before the chart area is captured.
                ToastNotification.ViewModelToastNotification.Instance.RemoveAllToastCommand.Execute(null);

                var tabCtrlMain =DialogViewsState.CH17Views.TabControlMainUI;
                object mainTabControl = tabCtrlMain.SelectedItem;

                // Before the copy, the border is made black with a thickness of 1, so the copied
                // image shows a frame. Afterwards only the brush goes back to white, and the
                // thickness stays 1.
                BoxPlotChartArea.BorderBrush = Brushes.Black;
                BoxPlotChartArea.BorderThickness = new Thickness(1);

                var window = Window.GetWindow(BoxPlotChartArea);
                ChartRadViewUtils.CopyUIElementToClipboard(BoxPlotChartArea, window);

                BoxPlotChartArea.BorderBrush = Brushes.White;
            }
        }
        private void ExecutePrintChartViewCommand(object obj)
        {
                 var tabCtrlMain =DialogViewsState.CH17Views.TabControlMainUI;
            object mainTabControl = tabCtrlMain.SelectedItem;
            var mainTab = mainTabControl as TabItem;
            var contet = mainTab.Content;

            // Prints the Border last passed in through SetBoxPlotChartArea.
            PrinterUtilities.SendToPrinter(this.BoxPlotChartArea); 
       
        }

        private void OnExecuteBoxPlotAxisSettingsCommand(object obj)
        {
            // The dialog gets the main view model's current project, belongs to the main window
            // and opens centred on it.
            var wnd = new WindowBoxPlotSettings(MainViewModel?.CurrentProject) { Owner = DialogViewsState.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            bool? boxPlotUpdate = wnd.ShowDialog();

            // Changes are applied and published only when ShowDialog returns true. Otherwise
            // nothing happens here.
            if (boxPlotUpdate == true)
            {
                var vm = wnd.DataContext as WindowBoxPlotSettingsViewModel;
                vm?.SetChangedBoxPlotProperties();
                // The update is published for the selected charge of the app's current project,
                // not for this view model's Project.
                AppDataContext.Events.PublishChargeDetailsUpdating(MainViewModel.BrarerixApp?.CurrentProject?.SelectedCharge);
            }
        }

        private void OnExecuteBoxPlotHelpMenuCommand(object obj)
        {
            var wnd = new WindowBoxPlotDescription { Owner = DialogViewsState.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            wnd.ShowDialog();
        }

        private void OnExecuteBoxPlotToolbarExportLoadedCommand(object obj)
        {
            IsBoxPloToolBarViewFirstLoaded = true;
        }

        private async void OnExecuteOnAddAdditionalMaterials(object obj)
        {
            var service = DialogIoc.Instance.Resolve<IAddAdditionalSensorValuesService>();
            // The service is resolved from the container on every execution.
            await service.DoExecuteOnAddNewSensorValues();
        }

        private void OnExecuteOnCopyingToClipBoardCommand(object obj)
        {
            //  DispatcherTimer setup
            _mDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
            // The copy does not run here. It runs in the tick handler 200 ms later, and the
            // handler added on this line is removed again inside the tick.
            _mDispatcherTimer.Tick += dispatcherMainDispachter_Tick;
            _mDispatcherTimer.Start();
        }

        private void OnExecuteOnSaveChartDiagramToImageCommand(object obj)
        {
            ToastNotification.ViewModelToastNotification.Instance.RemoveAllToastCommand.Execute(null);

            // For example, a project named "P1" gives "P1_" followed by the title resource. A null
            // Project gives "_" followed by the title, because string concatenation treats null as
            // empty.
            var name = Project?.Name + "_" + Resources.TextBoxPlotChartTitle;
            ChartRadViewUtils.ExportChartAreaToImage(MainViewModel, BoxPlotChartArea, name);
        }

        # endregion Methods 
    }
}
