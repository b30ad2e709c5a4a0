/*
 * Code-behind for a view that lists archived solutions in a tree and shows the configuration of
 * the selected solution in a tab. The view model is created lazily by InitViewModel, which runs
 * from both Loaded handlers and from tree expansion; whichever runs first builds it and sets it as
 * DataContext, and later calls reuse it. Expanding a tree item marks its solution as selected and
 * runs the view model's expand command. When the view model reports a "SelectedItemChanged"
 * property change, the control rebuilds the charge configuration tab. Several Loaded handlers fill
 * SimpleToolTip controls from their DataContext, and tree size changes recompute two width
 * dependency properties.
 */
using DraveLio.Core.UserControls.Library.ChargeViews;
using DraveLio.Extension.Utilities.Formular;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using Telerik.Windows.Controls;
using DraveLio.UIs.Interfaces.Controls;
using Resources = DraveLio.Core.Resources.Resources;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.ProjectControls
{
    /// <summary>
    /// Interaction logic for ArchiveAllProjectsUI.xaml
    /// </summary>
    public partial class ArchiveAllProjectsUI : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the value is 0.0 until the tree first reports a size
        /// change.
        /// </summary>
        public static readonly DependencyProperty ActualWidthTreeViewProperty =
          DependencyProperty.Register("ActualWidthTreeView", typeof(double), typeof(ArchiveAllProjectsUI));
        public double ActualWidthTreeView
        {
            get { return (double)GetValue(ActualWidthTreeViewProperty); }
            set { SetValue(ActualWidthTreeViewProperty, value); }
        }

        /// <summary>
        /// The field name differs from the registered name "WidthSubItem"; that registered name is
        /// the one that matches the CLR wrapper below.
        /// </summary>
        public static readonly DependencyProperty WidthSubItemTreeViewProperty =
             DependencyProperty.Register("WidthSubItem", typeof(double), typeof(ArchiveAllProjectsUI));
        public double WidthSubItem
        {
            get { return (double)GetValue(WidthSubItemTreeViewProperty); }
            set { SetValue(WidthSubItemTreeViewProperty, value); }
        }

        /// <summary>
        /// Replaced with a new instance each time LoadTabItemView runs. ViewModel_PropertyChanged
        /// uses it without a check, so the tab control's Loaded handler must have run before a
        /// selection change arrives.
        /// </summary>
        private TabPageProjectChargeView chargeConfigView;
        private ArchiveAllProjectsUIViewModel ViewModel;

        /// <summary>
        /// Resolved from the container on every access rather than cached; solutionIcon_Loaded
        /// reads it up to four times.
        /// </summary>
        private IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        public ArchiveAllProjectsUI()
        {
            InitializeComponent();

            // A second Loaded handler, archiveProjecstUI_Loaded, also calls InitViewModel; the
            // null check there makes the repeated call reuse the existing model.
            this.Loaded += ArchiveAllProjectsUI_Loaded;
        }

        private void ArchiveAllProjectsUI_Loaded(object sender, RoutedEventArgs e)
        {
            InitViewModel();
        }

        private void archiveProjecstUI_Loaded(object sender, RoutedEventArgs e)
        {
            InitViewModel();
            if (ViewModel == null) return;
            // Selects the archived solution at index 0, so the first entry is active after
            // loading.
            ViewModel.UnzippedBrarerixApp.SetCurrentArchiveBrarerixAppAsSelected(selectedIndex: 0);
        }

        private void InitializeProperty()
        {
            // Example: a tree 500 wide gives ActualWidthTreeView 450 and WidthSubItem 360, which
            // is 0.72 of the tree width.
            ActualWidthTreeView = treeViewArchiveSolution.ActualWidth * 0.9;
            WidthSubItem = 0.8 * this.ActualWidthTreeView;
        }

        private void ChargeImage_Border_Opened(object sender, RoutedEventArgs e)
        {
            HandleChargeImageIconToolTipHelper(sender);
        }

        /// <summary>
        /// Lädt im Formular den aktuellen Solutionbaum mit anzeigen ausgewählter Charge
        /// </summary>
        private void LoadTabItemView()
        {
            // This assumes the main view model is a DraveLioProViewModel. Any other type
            // gives null and a NullReferenceException on the next line.
            var mainViewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            mainViewModel.BrarerixApp.IsProjectFolderInWorkSpace = true;
            chargeConfigView = new TabPageProjectChargeView(mainViewModel, ViewModel.SelectedSolution as ABrarerixApplication);
            TabItemBrarerixAppConfigHeader.Content = null;
            TabItemBrarerixAppConfigHeader.Content = chargeConfigView;
            // Runs the new view's load command with a null parameter once it sits in the tab.
            chargeConfigView.TabPageViewModel.OnLoaded.Execute(null);
        }

        #region tooltip

        private void projectIcon_Loaded(object sender, RoutedEventArgs e)
        {
            var toolTip = sender as SimpleToolTip;
            var projectInfo = toolTip.DataContext as ABrarerixProject;

            if (projectInfo != null)
            {
                var title = projectInfo.ToolTipAsSelectedProjectTitle;
                var description = projectInfo.ToolTipAsSelectedProjectDescription;
                var imagePath = "";
                SetToolTipProperties(toolTip, imagePath, title, description);
            }
        }

        private void simpleSolToolTipCurrentProject_Loaded(object sender, RoutedEventArgs e)
        {
            var toolTip = sender as SimpleToolTip;
            var brarerixApp = toolTip.DataContext as ABrarerixApplication;

            if (brarerixApp != null)
            {
                var title = DraveLio.Core.Resources.Resources.TextToolTipExpand;
                var description = String.Format(DraveLio.Core.Resources.Resources.TextToolTipExpandDescription, brarerixApp.NameSolution);
                var imagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/current-selected-24x24.png";
                // Marks the expand and delete tooltips as actions. The project and solution info
                // tooltips leave this flag untouched.
                toolTip.IsAction = true;
                SetToolTipProperties(toolTip, imagePath, title, description);
            }
        }

        private void simpleSolToolTipDeleteProject_Loaded(object sender, RoutedEventArgs e)
        {
            var toolTip = sender as SimpleToolTip;
            var brarerixApp = toolTip.DataContext as ABrarerixApplication;

            if (brarerixApp != null)
            {
                var title = DraveLio.Core.Resources.Resources.TextToolTipDelete;
                var description = String.Format(DraveLio.Core.Resources.Resources.TextToolTipDeleteDescription, brarerixApp.NameSolution);
                var imagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/cancel2-24x24.png";
                toolTip.IsAction = true;
                SetToolTipProperties(toolTip, imagePath, title, description);
            }
        }

        private void solutionIcon_Loaded(object sender, RoutedEventArgs e)
        {
            var toolTip = sender as SimpleToolTip;
            var brarerixApp = toolTip.DataContext as ABrarerixApplication;

            if (brarerixApp != null)
            {
                // Falls back to " - " when no device is set or the serial number is null or empty;
                // the custom name below follows the same rule.
                var serialNumber = !string.IsNullOrEmpty(Service.CurrentDeviceUsedForSolution?.DeviceSerialNumber) ? Service.CurrentDeviceUsedForSolution.DeviceSerialNumber : " - ";
                var name = !string.IsNullOrEmpty(Service.CurrentDeviceUsedForSolution?.CustomName) ? Service.CurrentDeviceUsedForSolution.CustomName : " - ";
                var countProjects = brarerixApp.CountProjects;

                var title = DraveLio.Core.Resources.Resources.TextToolTipArchiveSolutionTitle;
                // Six arguments are passed in this order: solution name, archive date, author,
                // project count, serial number and device name. The resource text must use
                // placeholders no higher than {5}, or String.Format throws.
                var description = String.Format(DraveLio.Core.Resources.Resources.TextToolTipArchiveSolutionDescription, brarerixApp.NameSolution, brarerixApp.DateTimeArchive, AppDataContext.MainViewModel.Autor, countProjects, serialNumber, name);
                var imagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/s-48x48-icon.png";
                SetToolTipProperties(toolTip, imagePath, title, description);
            }
        }

        private void SetToolTipProperties(SimpleToolTip tolTip, string imagePath, string titleToolTip, string description)
        {
            tolTip.ImagePath = imagePath;
            tolTip.TitleToolTip = titleToolTip;
            tolTip.DescriptionToolTip = description;
        }

        #endregion tooltip

        #region treeviewstyle

        /// <summary>
        /// Ein Treeview creiert für jede Solution eine Unterknoten in neuen Formen erstellt werden.
        /// Der Eventhandler wird zurkürgesetzt bis die Unterknotenformen tatsächliche initialisiert
        /// sind. Erst dann wird dieser von hier aus aufgerufen und aktuelle Charge raussucht 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExpanded(object sender, RoutedEventArgs e)
        {
            HelperSetSolutionAsSelected(sender as TreeViewItem);
            // Expanded bubbles up through parent TreeViewItems. Marking it handled keeps ancestor
            // items from re-running the selection for the same expansion.
            e.Handled = true;
        }

        /// <summary>
        /// mark named solution as a selected one
        /// </summary>
        /// <param name="treeviewItem"></param>
        private void HelperSetSolutionAsSelected(TreeViewItem treeviewItem)
        {
            InitViewModel();
            if (ViewModel == null) return;
            if (treeviewItem == null) return;
            var brarerixApp = (treeviewItem?.Header as ABrarerixApplication);
            if (brarerixApp != null)
            {
                // Selection only happens when the header is an application. The expand command
                // below still runs with whatever header the item has.
                ViewModel?.UnzippedBrarerixApp?.SetCurrentArchiveBrarerixAppAsSelected(brarerixApp);
            }
            ViewModel.ExpandSolutionItemsCmd.Execute(treeviewItem.Header);
        }

        #endregion treeviewstyle

        private void InitViewModel()
        {
            if (ViewModel == null)
            {
                var srv = DialogIoc.Instance.Resolve<IBrarerixAppArchiveService>();
                var draveLio = AppDataContext.MainViewModel as DraveLioProViewModel;
                // The view model keeps the BrarerixApp the main view model holds at this moment;
                // the model is built only once per control.
                ViewModel = new ArchiveAllProjectsUIViewModel(srv, draveLio.BrarerixApp);
                this.DataContext = ViewModel;
                ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        #region tooltip image

        /// <summary>
        /// Static because it only touches the sender. Any exception is written to the log instead
        /// of propagating, so a failing tooltip does not disturb the UI.
        /// </summary>
        private static void HandleChargeImageIconToolTipHelper(object sender)
        {
            try
            {
                var border = sender as Border;
                if (border is null) return;
                var charge = border?.DataContext as ABrarerixCharge;
                string chargeMediaText = DraveLio.Core.Resources.Resources.TextCurrentChargeMediaCount;
                // A count of 1 or 0 keeps the singular text; 2 or more switches to the plural
                // text.
                if (charge.CountChargeImage > 1) chargeMediaText = DraveLio.Core.Resources.Resources.TextCurrentChargeMediaCountPlural;
                string s = string.Format(chargeMediaText, charge?.Name, charge?.CountChargeImage);
                border.ToolTip = s;
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("Image_ToolTipOpening(3345QA)", e, "");
            }
        }

        #endregion tooltip image

        private void tabControlArchiveSolution_Loaded(object sender, RoutedEventArgs e)
        {
            LoadTabItemView();
        }

        /// <summary>
        /// Reagiert auf Änderung auf der aktuell ausgewähltem Charge. Lädt Formularkonfig für diesen Charge
        /// und aktualisiert dessen Sensorarrays
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only this property name triggers a reload; every other change notification from the
            // view model is ignored.
            if (e.PropertyName.Equals("SelectedItemChanged"))
            {
                var brarerixApp = ViewModel.SelectedSolution as ABrarerixApplication;
                // Assigned even when the selection is not an application, in which case the view
                // receives null.
                chargeConfigView.BrarerixApp = brarerixApp;
                var actCharge = brarerixApp?.CurrentProject?.SelectedCharge;
                if (actCharge != null)
                {
                    // The tab is rebuilt and sensor lists are loaded only when the new solution's
                    // current project has a selected charge.
                    LoadTabItemView();
                    // Lade die Sensoreinstellungen
                    actCharge.LoadSensorListOnFirstAndSecondMeasuringChannels(false);
                }
                // Built on every selection change and placed into the current chargeConfigView. If
                // LoadTabItemView ran just above, that is the freshly created view.
                var uiMess = new UIMessModusSettings(ViewModel.SelectedSolution as ABrarerixApplication);
                chargeConfigView.mainBorder.Child = uiMess;
            }
        }

        private void treeViewArchiveSolution_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Recomputes both widths on every size change of the tree, so they follow resizing of
            // the window.
            InitializeProperty();
        }
    }
}
