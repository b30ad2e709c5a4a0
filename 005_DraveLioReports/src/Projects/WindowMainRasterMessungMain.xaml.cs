/*
 * Hosts the raster measurement report window and wires it to a view model built from its named
 * controls, plus the report and charge services resolved from DialogIoc. Charges reach the window
 * in two ways, by drag-and-drop or through the service's ChargeToSelectedReportAdded event, and
 * both go through OnAddedChargeToSelectedReport. That method's _isAdding flag lets only one add
 * run at a time. The window hides its treeview, toolbar and combo box row when a raster
 * measurement starts and restores them when it finishes, using the toolbar height it recorded on
 * load. Treeview widths are pushed into two dependency properties on load and on every resize.
 */
namespace DraveLio.Reports.Projects
{
    using System;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;

    using static DraveLio.Interfaces.V1.AppDataContext;
    using DraveLio.Interfaces.V1.Events;
    using LogBook = DraveLio.Interfaces.V1.BrarerixLogger.LogBook;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.Ninjects;
    using DraveLio.Interfaces.V1.Services;
    using DraveLio.Model;
    using DraveLio.Reports.Models;
    using DraveLio.Reports.Projects.Views;
    using DraveLio.UIs.Interfaces;
    using DraveLio.UIs.Interfaces.Events;
    using DraveLio.UIs.Interfaces.MsgBoxUI;
    using DraveLio.UIs.Interfaces.Services;

    /// <summary>
    /// The main raster measurement window.
    /// </summary>
    public partial class WindowMainRasterMessung : Window
    {
        /// <summary>
        /// Bound through the WidthSubItem wrapper below; it is 85% of ActualWidthTreeView and is
        /// recomputed on load and on each treeview resize.
        /// </summary>
        public static readonly DependencyProperty WidthSubItemTreeViewProperty =
            DependencyProperty.Register("WidthSubItem", typeof(double), typeof(WindowMainRasterMessung));

        /// <summary>
        /// Holds 90% of the treeview's rendered width and is the base that WidthSubItem is derived
        /// from.
        /// </summary>
        public static readonly DependencyProperty ActualWidthTreeViewProperty =
            DependencyProperty.Register("ActualWidthTreeView", typeof(double), typeof(WindowMainRasterMessung));

        /// <summary>
        /// Toolbar height captured in Loaded; it stays 0 until then, which makes
        /// RasterMessungFinished fall back to a fixed height.
        /// </summary>
        private double heightDefault = 0;

        /// <summary>
        /// Set while an add is in progress so that a second charge arriving during the awaited
        /// dialog is dropped, not queued.
        /// </summary>
        private bool _isAdding;

        public WindowMainRasterMessung()
        {
            this.InitializeComponent();

            // Hook failures are logged rather than thrown, so the window still constructs;
            // ViewModel may then be null, which the null-conditional accesses below tolerate.
            try
            {
                this.InitializeComponentHook();
            }
            catch (Exception ex4)
            {
                LogBook.LogEntry("InitializeComponentHook(4040WER)", ex4);
            }
        }

        private void InitializeComponentHook()
        {
            // The view model receives the combo box and report views themselves so it can drive
            // them directly.
            this.ViewModel = new WindowMainRasterMessungVM(
                this.radComboBoxSelection,
                rasterMessReportView,
                rasterMessReportViewSummary,
                RasterMessungBarChartView,
                rasterMessungImages);

            // Material IDs are initialized before DataContext is set, so bindings first see the
            // prepared list.
            this.ViewModel?.ProjectReport?.InitializeListeSelectedMaterialIds();

            this.DataContext = this.ViewModel;

            this.treeviewReport.SizeChanged += this.WindowsReportProjectFolder_SizeChanged;

            this.Loaded += (sender, args) =>
                {
                    // Example: a treeview 500 wide gives ActualWidthTreeView 450 and WidthSubItem
                    // 382.5; the same arithmetic runs in the SizeChanged handler.
                    this.ActualWidthTreeView = this.treeviewReport.ActualWidth * 0.9;
                    this.WidthSubItem = 0.85 * this.ActualWidthTreeView;
                    this.ViewModel?.ReportProjectFolder?.SelectedReportProject?.UpdateDefaultMaterialMinimumMaximum();

                    // Read after layout, because ActualHeight is 0 before the window is loaded.
                    this.heightDefault = gridToolbar.ActualHeight;

                    BrarerixApp.IsReportViewOpened = true;
                    
                    // Added in Loaded and removed on Closed, this handler routes charges added
                    // elsewhere through the same guarded path as a drop.
                    DialogIoc.Instance.Resolve<IReportCommonService>().ChargeToSelectedReportAdded -= this.OnChargeToSelectedReportAdded;
                    // Unsubscribing first keeps the handler attached only once if Loaded is raised
                    // more than once.
                    DialogIoc.Instance.Resolve<IReportCommonService>().ChargeToSelectedReportAdded += this.OnChargeToSelectedReportAdded;
                };

            this.Closed += (sender, args) =>
                {
                    // Closing this window makes the main window visible again and clears the
                    // app-wide flag set in Loaded.
                    DialogViewsState.MainWindow.Visibility = Visibility.Visible;
                    BrarerixApp.IsReportViewOpened = false;
                    DialogIoc.Instance.Resolve<IReportCommonService>().ChargeToSelectedReportAdded -= this.OnChargeToSelectedReportAdded;
                };

            // While a measurement runs, the treeview column, toolbar and combo box row are
            // collapsed to zero size.
            DialogIoc.Instance.Resolve<IChargeReportService>().RasterMessungStarting +=
                (sender, args) =>
                    {
                        this.columnTreeviewReport.Width = new GridLength(0);
                        this.treeviewReport.Width = 0;
                        this.gridToolbar.Height = 0;
                        this.rowDefinitionComboBox.Height = new GridLength(0);
                    };

            DialogIoc.Instance.Resolve<IChargeReportService>().RasterMessungFinished +=
                (sender, args) =>
                    {
                        // Restores a fixed 450 treeview width and auto-sized rows and columns, not
                        // the sizes present before the measurement.
                        this.treeviewReport.Width = 450;
                        this.rowDefinitionComboBox.Height = GridLength.Auto;
                        this.columnTreeviewReport.Width = GridLength.Auto;

                        // Example: if Loaded measured a 120 toolbar, it is restored to 120; if
                        // nothing was recorded, 90 is used.
                        if (this.heightDefault > 0)
                        {
                            this.gridToolbar.Height = this.heightDefault;
                        }
                        else
                        {
                            this.gridToolbar.Height = 90;
                        }
                    };
        }

        /// <summary>
        /// WindowsReportProjectFolder_SizeChanged
        /// </summary>
        private void WindowsReportProjectFolder_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.ActualWidthTreeView = this.treeviewReport.ActualWidth * 0.9;
            this.WidthSubItem = 0.85 * this.ActualWidthTreeView;
        }

        /// <summary>
        /// DropList_DragEnter
        /// </summary>
        private void DropList_DragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("SelectedCharge") || sender == e.Source)
            {
                e.Effects = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// DropList_Drop
        /// </summary>
        private async void DropList_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("SelectedCharge"))
            {
                // The as cast yields null when the payload is not an ABrarerixCharge; that value
                // is still passed on.
                var source = e.Data.GetData("SelectedCharge") as ABrarerixCharge;

                await this.OnAddedChargeToSelectedReport(source);
            }
        }

        /// <summary>
        /// async void adapter so the service event can await the same guarded add as a drop.
        /// </summary>
        private async void OnChargeToSelectedReportAdded(object sender, ChargeAddedToReportEventArgs args) =>
            await this.OnAddedChargeToSelectedReport(args.Charge);

        public async Task OnAddedChargeToSelectedReport(IBrarerixCharge refCharge)
        {
            // Reentrancy guard: while one add awaits its dialog, a further call returns at once
            // and its charge is ignored.
            if (this._isAdding)
            {
                return;
            }

            this._isAdding = true;

            try
            {
                await this.AddToReport(refCharge);
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("AddToReport", ex);
            }

            // Reset after the catch, so a failing add still leaves later adds possible.
            this._isAdding = false;
        }

        private async Task AddToReport(IBrarerixCharge refCharge)
        {
            var ladung = refCharge as ABrarerixCharge;

            // Only charges in data grid display mode are accepted; any other charge gets a warning
            // owned by this window and nothing is added.
            if (!ladung.IsDataGridModeDisplayMode())
            {
                string noDataChargeTitle = Core.Resources.Resources.TextSelectedGridChargeTitle;
                string noDataChargeMessageDescription = Core.Resources.Resources.TextSelectedGridChargeDescription;

                MessageBoxExit.ShowWarning(
                    noDataChargeTitle,
                    this,
                    noDataChargeMessageDescription);

                return;
            }

            // If ViewModel or the folder is null, the comparison is null == 0, which is false, so
            // no project is created.
            if (this.ViewModel?.ReportProjectFolder?.ListReportProjects.Count == 0)
            {
                // When the folder has no projects, a new report project is created from this
                // charge before the confirmation dialog.
                this.ViewModel.AddNewReportProjectCommand.Execute(ladung);
            }

            await this.ViewModel.ShowMessageDialogReportChargeAddedAsync(ladung);

            // Returns keyboard focus to this window after the dialog closes.
            this.Focus();
        }

        /// <summary>
        /// OnExpanded
        /// </summary>
        private void OnExpanded(object sender, RoutedEventArgs e)
        {
            // sender contains hierarchical representation of the item you want to expand. e.OriginalSource will return actual expanded item ...
            System.Windows.Controls.TreeViewItem item = sender as System.Windows.Controls.TreeViewItem;
            // A header that is not a ProjectReport is passed on as null.
            this.ViewModel.HandleSelectedTreeviewItem(this.treeviewReport, item?.Header as ProjectReport);
        }

        /// <summary>
        /// RadComboBoxSelection_Loaded
        /// </summary>
        private void RadComboBoxSelection_Loaded(object sender, RoutedEventArgs e)
        {
            // Reads the view model back from DataContext, which InitializeComponentHook set to the
            // same object as ViewModel.
            var vm = this.DataContext as WindowMainRasterMessungVM;
            var reportViewModel = vm?.RasterDetailsViewVM;

            if (this.ViewModel?.ListUniqueMaterials == null || vm?.ProjectReport == null)
            {
                return;
            }

            // Selects the first material whose Id matches the report's SelectedMaterialId; with no
            // match, the combo box selection is left unchanged.
            for (var i = 0; i < this.ViewModel.ListUniqueMaterials.Count; i++)
            {
                if (this.ViewModel.ListUniqueMaterials[i].Id == vm.ProjectReport.SelectedMaterialId)
                {
                    this.radComboBoxSelection.SelectedIndex = i;
                    
                    // Without a details view model, only the combo box index is set and nothing is
                    // published.
                    if (reportViewModel == null)
                    {
                        break;
                    }

                    reportViewModel.AddSelectedMaterial(this.ViewModel.ListUniqueMaterials[i]);

                    // Publishing after AddSelectedMaterial lets listeners see the newly added
                    // material.
                    reportViewModel.ReportService?.PublishMaterialSelectionChanged();

                    return;
                }
            }
        }

        /// <summary>
        /// TabControlRasterMessung_SelectionChanged
        /// </summary>
        private void TabControlRasterMessung_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsLoaded skips selection changes raised during startup; AddedItems can be empty when
            // a selection is only cleared.
            if (this.IsLoaded && e.AddedItems.Count > 0)
            {
                // update chart on tab switch
                if (!(e.AddedItems[0] is TabItem item))
                {
                    return;
                }

                if (item.Content is FrameworkElement element)
                {
                    // Measures and arranges the new tab's content at its current size, so its
                    // layout is updated before the view model gets the index.
                    element.Measure(new Size(element.ActualWidth, element.ActualHeight));
                    element.Arrange(new Rect(0, 0, element.ActualWidth, element.ActualHeight));

                    this.ViewModel.TabSelectionChangedCommand.Execute(this.tabControlRasterMessung.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Gets TabControlRaster.
        /// </summary>
        public TabControl TabControlRaster => this.tabControlRasterMessung;

        /// <summary>
        /// Exposes named controls so code outside this window can reach them.
        /// </summary>
        public ComboBox ComboBoxRaster => this.radComboBoxSelection;

        public ComboBox ComboBoxGridCellView => this.RasterMessungBarChartView.radComboBoxRowColumn;

        public double WidthSubItem
        {
            get { return (double)this.GetValue(WidthSubItemTreeViewProperty); }
            set { this.SetValue(WidthSubItemTreeViewProperty, value); }
        }

        public double ActualWidthTreeView
        {
            get { return (double)this.GetValue(ActualWidthTreeViewProperty); }
            set { this.SetValue(ActualWidthTreeViewProperty, value); }
        }

        public WindowMainRasterMessungVM ViewModel { get; private set; }
    }
}
