/*
 * Hosts a Telerik line chart in a user control and connects it to a chart view model, an export
 * toolbar service, global axis settings and a charge-selection event. On load it builds the view
 * model, places the resolved toolbar control into the chart's border and subscribes to toolbar,
 * settings and selection changes. Each change is routed by property name to a view-model command,
 * to the grid and zoom setup, or to the trackball that formats hover values per material. Previous
 * and next buttons step the selected charge through its start/end segments and replot it. The
 * control can also be dragged out, and in a window named "EXTERNAL_WINDOWS" the drag, cursor
 * feedback and busy indicator are turned off.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using DraveLio.Model;
using System.ComponentModel;
using Telerik.Charting;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using System.Threading.Tasks;
using DraveLio.Core.Resources;

using DraveLio.Interfaces.V1.ChartModels;
using Telerik.Windows.Controls.Legend;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Extensions;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Charts.Core.Utilities.components;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Controls;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Model;
using DraveLioProViewModel = DraveLio.Extension.ViewModel.DraveLioProViewModel;

namespace DraveLio.Charts.Core.Utilities.views
{
    /// <summary>
    /// Telerik Chart View /Line Chart
    /// </summary>
    public partial class TabItemTelerikLinesChartView : UserControl, IBrarerixRadChartView
    {

        /// <summary>
        /// Backing field of SelectedCharge; the legend double-click handler reads it directly,
        /// without the view model fallback used elsewhere.
        /// </summary>
        Model.ABrarerixCharge selectedCharge;
        private ABrarerixProject currentProject;

        /// <summary>
        /// Backing field of ViewModel; the getter can replace it (see ViewModel).
        /// </summary>
        BrarerixRadChartViewViewModel _TelerikLineChartViewVM = null;

        /// <summary>
        /// Stripe brush sets for the GRID_02 and GRID_03 layouts, built on first use and reused
        /// after that.
        /// </summary>
        private ObservableCollection<Brush> m_YStripeBrushesGrid02;
        private ObservableCollection<Brush> m_YStripeBrushesGrid03;

        public const string VERTICAL_LEFT_AXIS_01 = "Y_VERTICAL_LEFT_AXIS_01";
        public const string VERTICAL_LEFT_AXIS_02 = "Y_VERTICAL_LEFT_AXIS_02";
        public const string VERTICAL_LEFT_AXIS_03 = "Y_VERTICAL_LEFT_AXIS_03";

        public const string VERTICAL_RIGHT_AXIS_01 = "Y_VERTICAL_RIGHT_AXIS_01";
        public const string VERTICAL_RIGHT_AXIS_02 = "Y_VERTICAL_RIGHT_AXIS_02";

        /// <summary>
        /// Cached name of the hosting window, filled by ParentWindowName.
        /// </summary>
        string m_ParentWindowName;
        private string ParentWindowName
        {
            get
            {
                // Only a non-empty name is kept, so while the control has no window, or the window
                // has no name, every read asks Window.GetWindow again.
                if (string.IsNullOrEmpty(m_ParentWindowName))
                {
                    Window window = Window.GetWindow(this);
                    m_ParentWindowName = window?.Name;
                }
                return m_ParentWindowName;
            }
        }


        private bool IsChildOfExternalWindow
        {
            get
            {
                // True only when the hosting window's name is exactly "EXTERNAL_WINDOWS"; the
                // drag, feedback and busy-indicator code uses this to skip its work in that
                // window.
                return "EXTERNAL_WINDOWS".Equals(ParentWindowName)
                    && true  && true;
            }
        }

        /// <summary>
        /// The resolved toolbar service and the same object cast to a UserControl, which is then
        /// shown inside the chart's export border.
        /// </summary>
        ISeriesExportToolBarExportViewService m_ToolBarExportService;
        UserControl m_ToolBarExportControl;
        /// <summary>
        /// Window that hosts the control, set lazily by InitializeWindowsExternalApp; its name
        /// decides whether the selected charge is taken from the main view model.
        /// </summary>
        Window windowApp;
        /// <summary>
        /// Pan and zoom behavior; InitializeChartZoomType replaces it with a new instance on every
        /// call.
        /// </summary>
        ChartPanAndZoomBehavior chartPanAndZoomBehavior = new ChartPanAndZoomBehavior();
        public ChartTrackBallBehavior TrackBallBehavior { get; set; } = new ChartTrackBallBehavior();

        /// <summary>
        /// Extra vertical axes created with the ids from the constants above, so each axis can be
        /// told apart by its id.
        /// </summary>
        public GLinearAxis Y_VERTICAL_LEFT_AXIS_02 { get; set; } = new GLinearAxis(VERTICAL_LEFT_AXIS_02);

        public GLinearAxis Y_VERTICAL_LEFT_AXIS_03 { get; set; } = new GLinearAxis(VERTICAL_LEFT_AXIS_03);


        public GLinearAxis Y_VERTICAL_RIGHT_AXIS_01 { get; set; } = new GLinearAxis(VERTICAL_RIGHT_AXIS_01);

        public GLinearAxis Y_VERTICAL_RIGHT_AXIS_02 { get; set; } = new GLinearAxis(VERTICAL_RIGHT_AXIS_02);

        /// <summary>
        /// Opacity given to the previous and next buttons when they are enabled (1.0) or disabled
        /// (0.3).
        /// </summary>
        private readonly double OPACITY_VALUE_ENABLE = 1.0;
        private readonly double OPACITY_VALUE_DISABLE = 0.3;

        /// <summary>
        /// Cache from material id to its display format string, filled by the trackball handler so
        /// each material is looked up only once.
        /// </summary>
        private Dictionary<int, string> m_dictionaryMaterials = new Dictionary<int, string>();
        /// <summary>
        /// Opacity of the tinted stripe brushes built for GRID_02 and GRID_03.
        /// </summary>
        private double solidColorOpacity = 0.2;
        public TabItemTelerikLinesChartView()
        {
            InitializeComponent();
            this.Loaded += BrarerixRadChartView_Loaded;
            // During construction the control is usually not in a window yet, so windowApp may
            // stay null here; later callers run InitializeWindowsExternalApp again.
            InitializeWindowsExternalApp();

        }

        /// <summary>
        /// Sets windowApp once, and only if Window.GetWindow finds a window; after that the value
        /// is kept.
        /// </summary>
        private void InitializeWindowsExternalApp()
        {
            if (windowApp == null)
            {
                windowApp = Window.GetWindow(this);
            }
        }

        public RadCartesianChart MainCartesianChart
        {
            get { return this.cartesianChart; }
        }

        /// <summary>
        /// Starts a drag-and-drop of the whole control when the left button is held, unless it sits
        /// in the external window.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (IsChildOfExternalWindow)
            {
                return;
            }
            EChartZoomCategory? zoomMode=ViewModel?.BrarerixApp?.AppAxisGlobalSettings?.ChartZoomCategory;
            // In the PLOTING_01/02/03 zoom modes a left-button drag pans or zooms the chart, so no
            // drag-and-drop is started in those modes.
            bool  isPloting01 = ( zoomMode == EChartZoomCategory.PLOTING_01 ||
                zoomMode  == EChartZoomCategory.PLOTING_02 ||
                zoomMode  == EChartZoomCategory.PLOTING_03);

            if (e.LeftButton == MouseButtonState.Pressed && !isPloting01)
            {
                DataObject data = new DataObject();
                // The drag payload is the string "EXTERNAL_WINDOWS", for the drop target to read.
                data.SetData(DataFormats.StringFormat, "EXTERNAL_WINDOWS");
                DragDrop.DoDragDrop(this, data, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }


        /// <summary>
        /// Sets the cursor during a drag: cross for Copy, hand for Move, "no" otherwise; setting
        /// Handled keeps the default cursors from replacing it.
        /// </summary>
        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            if (IsChildOfExternalWindow)
            {
                return;
            }
            base.OnGiveFeedback(e);
            // The drag offers Copy | Move, so Copy is checked first and wins whenever the target
            // allows both.
            if (e.Effects.HasFlag(DragDropEffects.Copy))
            {
                Mouse.SetCursor(Cursors.Cross);
            }
            else if (e.Effects.HasFlag(DragDropEffects.Move))
            {
                Mouse.SetCursor(Cursors.Hand);
            }
            else
            {
                Mouse.SetCursor(Cursors.No);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Dependency property for the legend layout; OnExecuteUpdateLegendPosition sets it from
        /// the global settings.
        /// </summary>
        public static readonly DependencyProperty LegendPositionProperty = DependencyProperty.Register("LegendPosition",
          typeof(LEGEND_ORIENTATION), typeof(TabItemTelerikLinesChartView));

        public LEGEND_ORIENTATION LegendPosition
        {
            get { return (LEGEND_ORIENTATION)GetValue(LegendPositionProperty); }
            set { SetValue(LegendPositionProperty, value); }
        }

        public Border BorderMainChartView
        {
            get { return this.borderChartView; }
        }

        /// <summary>
        /// Runs when the control is loaded: it builds the view model from CurrentProject, makes it
        /// the DataContext, puts the toolbar into the chart and subscribes the handlers. Later
        /// methods depend on this setup.
        /// </summary>
        private void BrarerixRadChartView_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel = new BrarerixRadChartViewViewModel(this, CurrentProject);
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            this.DataContext = ViewModel;
            #region InitializeTelerikChartViewExportService

            m_ToolBarExportService = DialogIoc.Instance.Resolve<ISeriesExportToolBarExportViewService>();
            // The toolbar service gets this view model before its control is shown, so its
            // commands act on this chart.
            m_ToolBarExportService.RadChartViewViewModel = ViewModel;
            m_ToolBarExportControl = m_ToolBarExportService as UserControl;
            this.ViewModel.ChartView.BorderSeriesExportToolBarExportView.Child = m_ToolBarExportControl;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.PropertyChanged += BrarerixApp_PropertyChanged;
            // Copies the view model's trackball state into the toolbar before subscribing, so this
            // first copy raises no handler call here.
            m_ToolBarExportService.ToolBarExportViewModel.IsTrackBallEnable = ViewModel.IsTrackBallEnable;
            m_ToolBarExportService.ToolBarExportViewModel.PropertyChanged += ToolBarExportViewModel_PropertyChanged;
            // When a charge is selected anywhere in the app, the selected charge is reloaded and
            // the paging buttons are updated for it.
            DialogIoc.Instance.Resolve<IDraveLioProGlobalEventsService>().ChargeSelectedEvent += (senderE, args) =>
            {
                InitializeSelectedCharge();
                OnSetButtonVisibility(SelectedCharge);
            };
            #endregion
        }

        /// <summary>
        /// The view model raises "OnLineChartPlotStatusChanged" after plotting; the paging buttons
        /// are then updated, using the view model's charge when SelectedCharge is null.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("OnLineChartPlotStatusChanged"))
            {
                OnSetButtonVisibility(SelectedCharge ?? ViewModel.SelectedCharge);
            }
        }

        /// <summary>
        /// Dispatches toolbar changes by property name to view-model commands. Before that it
        /// refreshes the selected charge and, when still null, uses the charge of the resolved
        /// application view model.
        /// </summary>
        private void ToolBarExportViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            InitializeSelectedCharge();
            InitializeWindowsExternalApp();
            if (SelectedCharge == null)
            {
                var appDialogViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
                SelectedCharge = appDialogViewModel?.SelectedCharge;
            }
            if (e.PropertyName.Equals("LineChartChanged"))
            {
                // A new line chart starts unzoomed: zoom 1×1 and pan (0,0) are set before the
                // replot.
                cartesianChart.Zoom = new Size(1f, 1f);
                cartesianChart.PanOffset = new Point(0.0, 0.0);
                ViewModel.OnPlotingLinesChart.Execute(SelectedCharge);
            }
            else if (e.PropertyName.Equals("IsStripLinesEnable"))
            {
                ViewModel.OnAddingStripLines.Execute(SelectedCharge);
            }
            else if (e.PropertyName.Equals("EnableDisplayStatistics"))
            {
                ViewModel.OnAddingStatistics.Execute(SelectedCharge);
            }
            else if (e.PropertyName.Equals("IsTrackBallEnable"))
            {
                // Copies the toolbar's trackball flag into the view model first, so the command
                // sees the new state.
                if (m_ToolBarExportService.ToolBarExportViewModel != null)
                {
                    ViewModel.IsTrackBallEnable = m_ToolBarExportService.ToolBarExportViewModel.IsTrackBallEnable;
                }
                ViewModel.OnEnablingTrackBallChart.Execute(SelectedCharge);
            }
            else if (e.PropertyName.Equals("ShowLegend"))
            {
                ViewModel.OnEnablingLegendCommand.Execute(SelectedCharge);
            }
        }

        /// <summary>
        /// Loads SelectedCharge from the main view model, on the UI thread. Inside the window named
        /// "EXTERNAL_WINDOWS" or an unnamed one, the current SelectedCharge is left as it is.
        /// </summary>
        void InitializeSelectedCharge(){
            if(AppDataContext.IsThreadNotInMainWindowsThread()){
                // Called from another thread, the work is queued on the UI thread and not awaited,
                // so code right after this call may still see the old SelectedCharge.
                AppDataContext.BeginInvoke(new Action(() => {
                    InitializeWindowsExternalApp();
                    if (!string.IsNullOrEmpty(windowApp?.Name) && (!windowApp.Name.Equals("EXTERNAL_WINDOWS"))){
                        var appDialogViewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
                        SelectedCharge = appDialogViewModel?.SelectedCharge;
                    }

                }));
            }else{
                InitializeWindowsExternalApp();
                if (!string.IsNullOrEmpty(windowApp?.Name) && (!windowApp.Name.Equals("EXTERNAL_WINDOWS")))
                {
                    var appDialogViewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
                    SelectedCharge = appDialogViewModel?.SelectedCharge;
                }
            }
             
        }
        /// <summary>
        /// Reacts to global axis settings: a grid change rebuilds the grid, a zoom change rebuilds
        /// the zoom behavior.
        /// </summary>
        private void BrarerixApp_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ChartGridCategory"))
            {
                InitializeChartGridTypes();
            }
            else if (e.PropertyName.Equals("ChartZoomCategory"))
            {
                UpdateChartZoomCategory();
            }
        }
        /// <summary>
        /// InitializeChartZoomType clears every chart behavior, the trackball included, so the
        /// trackball command runs again afterwards to restore it when enabled.
        /// </summary>
        public void UpdateChartZoomCategory()
        {
            InitializeChartZoomType();
            ViewModel.OnEnablingTrackBallChart.Execute(SelectedCharge);
        }
        /// <summary>
        /// Applies the chosen grid layout to the chart grid and then updates the legend position
        /// and title alignment. Grid values other than the four handled ones leave the grid as it
        /// is.
        /// </summary>
        private void InitializeChartGridTypes()
        {
            EChartGridMenuType displayType = ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartGridCategory;
            if (displayType == EChartGridMenuType.NO_GRID)
            {
                this.brarerixCartesianChartGrid.MajorLinesVisibility = GridLineVisibility.None;
                this.brarerixCartesianChartGrid.Background = Brushes.Transparent;
                this.brarerixCartesianChartGrid.Visibility = Visibility.Hidden;
            }
            else if (displayType == EChartGridMenuType.GRID_01)
            {
                // Make default axis Grid make line visible
                this.brarerixCartesianChartGrid.Visibility = Visibility.Visible;
                // GRID_01 shows only major lines, so stripe brushes left over from GRID_02 or
                // GRID_03 are removed.
                this.brarerixCartesianChartGrid.XStripeBrushes.Clear();
                this.brarerixCartesianChartGrid.YStripeBrushes.Clear();
                this.brarerixCartesianChartGrid.StripLinesVisibility = GridLineVisibility.None;
                this.brarerixCartesianChartGrid.MajorLinesVisibility = GridLineVisibility.XY;
                var majorLineStyle1 = (Style)this.Resources["MajorXLineStyleGrid01"];
                this.brarerixCartesianChartGrid.MajorXLineStyle = majorLineStyle1;
                this.brarerixCartesianChartGrid.MajorYLineStyle = majorLineStyle1;
            }
            else if (displayType == EChartGridMenuType.GRID_02)
            {
                // Make default axis Grid visible
                this.brarerixCartesianChartGrid.MajorLinesVisibility = GridLineVisibility.XY;
                // Initialize strip lines
                AddStripBrushes(this.brarerixCartesianChartGrid, GetGrid02YStripeBrushes());
                // Each grid layout takes its major line style from the control resources by key; a
                // missing key gives a null style here.
                var majorLineStyle2 = (Style)this.Resources["MajorXLineStyleGrid02"];
                this.brarerixCartesianChartGrid.MajorXLineStyle = majorLineStyle2;
                this.brarerixCartesianChartGrid.MajorYLineStyle = majorLineStyle2;
            }
            else if (displayType == EChartGridMenuType.GRID_03)
            {
                // Make default axis Grid visible
                this.brarerixCartesianChartGrid.MajorLinesVisibility = GridLineVisibility.XY;
                // Initialize strip lines
                AddStripBrushes(this.brarerixCartesianChartGrid, GetGrid03YStripeBrushes());
                var majorLine3Style = (Style)this.Resources["MajorXLineStyleGrid03"];
                this.brarerixCartesianChartGrid.MajorXLineStyle = majorLine3Style;
                this.brarerixCartesianChartGrid.MajorYLineStyle = majorLine3Style;
            }
            OnExecuteUpdateLegendPosition();
        }

        /// <summary>
        /// Maps the two settings, horizontal or not and LINKS or RECHTS, to one of four
        /// LEGEND_ORIENTATION values, then aligns the chart title to match. For example, horizontal
        /// with RECHTS gives HORIZONTAL_RECHTS and a right-aligned title.
        /// </summary>
        public void OnExecuteUpdateLegendPosition()
        {
            bool isLegendPositionHorizontally =ViewModel.BrarerixApp.AppAxisGlobalSettings.IsLegendPositionHorizontally;
            var position = ViewModel.BrarerixApp.AppAxisGlobalSettings.LegendOrientation;
            // A LegendOrientation other than LINKS or RECHTS matches no branch, and LegendPosition
            // keeps its earlier value.
            if (isLegendPositionHorizontally && position == ELegendOrientation.LINKS)
            {
                LegendPosition = LEGEND_ORIENTATION.HORIZONTAL_LINKS;
            }
            else if (isLegendPositionHorizontally && position == ELegendOrientation.RECHTS)
            {
                LegendPosition = LEGEND_ORIENTATION.HORIZONTAL_RECHTS;
            }
            else if (!isLegendPositionHorizontally && position == ELegendOrientation.LINKS)
            {
                LegendPosition = LEGEND_ORIENTATION.VERTICAL_LINKS;
            }
            else if (!isLegendPositionHorizontally && position == ELegendOrientation.RECHTS)
            {
                LegendPosition = LEGEND_ORIENTATION.VERTICAL_RECHTS;
            }
            TextBlockChartTitle.HorizontalAlignment = HorizontalAlignment.Left;
            TextBlockChartTitle.TextAlignment = TextAlignment.Left;
            // The title goes to the right edge for both RECHTS layouts and to the left edge for
            // all other layouts.
            if (LegendPosition == LEGEND_ORIENTATION.HORIZONTAL_RECHTS ||
                LegendPosition == LEGEND_ORIENTATION.VERTICAL_RECHTS)
            {
                TextBlockChartTitle.HorizontalAlignment = HorizontalAlignment.Right;
                TextBlockChartTitle.TextAlignment = TextAlignment.Right;
            }
            else
            {
                TextBlockChartTitle.HorizontalAlignment = HorizontalAlignment.Left;
                TextBlockChartTitle.TextAlignment = TextAlignment.Left;
            }
        }

        /// <summary>
        /// Turns on stripes and major lines and replaces both stripe brush lists with the given
        /// brushes. For the GRID_02/03 sets of two brushes (one tint, one transparent), stripes
        /// alternate between tinted and clear.
        /// </summary>
        private void AddStripBrushes(CartesianChartGrid cartesianChartGrid, ObservableCollection<Brush> listGridViews)
        {
            cartesianChartGrid.StripLinesVisibility = GridLineVisibility.XY;
            cartesianChartGrid.MajorLinesVisibility = GridLineVisibility.XY;
            cartesianChartGrid.Visibility = Visibility.Visible;
            // Clearing first means that switching between GRID_02 and GRID_03 does not mix the two
            // brush sets.
            cartesianChartGrid.YStripeBrushes.Clear();
            cartesianChartGrid.XStripeBrushes.Clear();
            foreach (Brush brush in listGridViews)
            {
                cartesianChartGrid.XStripeBrushes.Add(brush);
                cartesianChartGrid.YStripeBrushes.Add(brush);
            }
        }

        /// <summary>
        /// Re-applies the toolbar, grid and zoom state. The toolbar part is skipped until the
        /// Loaded handler has resolved the service.
        /// </summary>
        internal void InitializeView()
        {
            if (m_ToolBarExportService != null)
            {
                m_ToolBarExportService.InitializeView();
            }
            this.InitializeChartGridTypes();
            this.InitializeChartZoomType();
        }
        /// <summary>
        /// Rebuilds the pan/zoom behavior from the ChartZoomCategory setting. Behaviors.Clear also
        /// removes the trackball, so callers that need it run the trackball command afterwards (see
        /// UpdateChartZoomCategory).
        /// </summary>
        public void InitializeChartZoomType()
        {
            chartPanAndZoomBehavior = new ChartPanAndZoomBehavior();
            cartesianChart.Behaviors.Clear();
            cartesianChart.Behaviors.Remove(chartPanAndZoomBehavior);
            cartesianChart.Behaviors.Add(chartPanAndZoomBehavior);

            EChartZoomCategory zoomMode = ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory;
            // In DEFAULT mode the behavior just added is taken off again, so the chart has no pan
            // or zoom.
            if (zoomMode == EChartZoomCategory.DEFAULT)
            {
                chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.None;
                cartesianChart.Behaviors.Remove(chartPanAndZoomBehavior);
            }
            else if (zoomMode == EChartZoomCategory.PLOTING_02)
            {
                chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Both;
            }
            else if (zoomMode == EChartZoomCategory.PLOTING_01)
            {
                chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Horizontal;
            }
            else if (zoomMode == EChartZoomCategory.PLOTING_03)
            {
                chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Vertical;
            }
            else if (zoomMode == EChartZoomCategory.ORIGINAL_COLOR_ASSIGN)
            {
                // Resets zoom to 1×1 and pan to (0,0), then leaves the chart without pan/zoom.
                cartesianChart.Zoom = new Size(1f, 1f);
                cartesianChart.PanOffset = new Point(0.0, 0.0);
                chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.None;
                cartesianChart.Behaviors.Remove(chartPanAndZoomBehavior);
            }
            else if (zoomMode == EChartZoomCategory.ORIGINAL_PLOTING_02)
            {
                cartesianChart.Zoom = new Size(1f, 1f);
                cartesianChart.PanOffset = new Point(0.0, 0.0);
                chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.None;
                cartesianChart.Behaviors.Remove(chartPanAndZoomBehavior);
                // Like the previous case, but also sets the setting back to DEFAULT and moves the
                // toolbar zoom menu to its first entry. If the settings object raises a change for
                // this, BrarerixApp_PropertyChanged calls this method again and it takes the
                // DEFAULT branch.
                ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory = EChartZoomCategory.DEFAULT;
                // Uses the toolbar service resolved in the Loaded handler.
                m_ToolBarExportService.SetZoomMenuViewIndex(0);
            }

        }

        /// <summary>
        /// Returns the chart view model. A new one, built from the project of the resolved
        /// application view model, is created whenever none exists yet or CurrentProject is null.
        /// </summary>
        public BrarerixRadChartViewViewModel ViewModel
        {
            get
            {
                if (_TelerikLineChartViewVM == null || CurrentProject == null)
                {
                    var appDialogViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
                    _TelerikLineChartViewVM = new BrarerixRadChartViewViewModel(this, appDialogViewModel?.CurrentProject);
                }
                return _TelerikLineChartViewVM;
            }
            private set
            {
                _TelerikLineChartViewVM = value;
            }
        }


        /// <summary>
        /// Adds the trackball behavior unless it is already on the chart. Any other trackball
        /// behavior is removed first, so at most one is active.
        /// </summary>
        internal void AddChartTrackBall()
        {
            if (this.cartesianChart.Behaviors.Contains(this.TrackBallBehavior))
            {
                return;
            }
            RemoveChartTrackBall();
            this.TrackBallBehavior.ShowTrackInfo = true;
            // Snaps to the closest point of every series and may show several points per series;
            // TrackBallBehavior_TrackInfoUpdated then keeps only the first entry per series name.
            this.TrackBallBehavior.SnapMode = TrackBallSnapMode.AllClosestPoints;
            this.TrackBallBehavior.ShowIntersectionPoints = true;
            this.TrackBallBehavior.SnapSinglePointPerSeries = false;
            // Detaching before attaching keeps the handler subscribed only once, however often
            // this method runs.
            this.TrackBallBehavior.TrackInfoUpdated -= TrackBallBehavior_TrackInfoUpdated;
            this.TrackBallBehavior.TrackInfoUpdated += TrackBallBehavior_TrackInfoUpdated;
            this.cartesianChart.Behaviors.Add(this.TrackBallBehavior);
        }

        /// <summary>
        /// Builds the trackball popup. The header is the charge name. The first series entry gets a
        /// line with the category, or the 1-based point index for serial-port projects, and then
        /// its own value text; each further series gets only its value text.
        /// </summary>
        private void TrackBallBehavior_TrackInfoUpdated(object sender, TrackBallInfoEventArgs e)
        {
            int counter = 0;
            string info = "";
            string seriesNames = "";
            e.Header = string.IsNullOrEmpty(SelectedCharge?.Name) ? "" : SelectedCharge.Name;

            if (e.Context.DataPointInfos.Count > 0)
            {
                CategoricalDataPoint m_dataPoint = e.Context.DataPointInfos[0].DataPoint as CategoricalDataPoint;

                // Serial-port projects show the point position: Index 0 is shown as 1 because of
                // the pre-increment.
                if (currentProject is ABrarerixSerialPortProject)
                {
                    var index = m_dataPoint.Index;
                    info = string.Format(DraveLio.Core.Resources.Resources.TextMeasurementDataIndex + ": {0}", ++index).ToString() + "\n";
                }
                else
                {
                    info = string.Format(DraveLio.Core.Resources.Resources.TextDataGridColumnHeaderDateTime + ": {0}", m_dataPoint.Category).ToString() + "\n";
                }
                foreach (DataPointInfo i in e.Context.DataPointInfos)
                {
                    var lineSeries = i.Series as CategoricalStrokedSeries;
                    if (lineSeries != null)
                    {
                        var seriesName = lineSeries.Name;
                        // A series is shown only once: its name must not already be in the " /
                        // "-joined name list, which is checked with a substring match.
                        if (!string.IsNullOrEmpty(seriesName) &&
                            (!seriesNames.Contains(seriesName)) &&
                            counter < e.Context.DataPointInfos.Count)
                        {
                            String measurementFormat = "0";
                            string legendTitle = lineSeries.LegendSettings.Title;
                            // The material id is read from the legend title; -1 means none was
                            // found, and the format stays "0".
                            var materialCode = ABrarerixMaterial.FindBrarerixMaterialIdFromString(legendTitle);
                            if (materialCode != -1)
                            {
                                if (!m_dictionaryMaterials.ContainsKey(materialCode))
                                {
                                    BrarerixMaterial so_far_sn_material = BrarerixHolzListe.GetMaterialObjectByMaterialId((int)materialCode);
                                    if (so_far_sn_material != null)
                                    {
                                        m_dictionaryMaterials.Add(materialCode, so_far_sn_material.GetDatatableExcelFormatted());
                                        var sa = so_far_sn_material.GetNachkommaStellen();
                                    }
                                }
                            }
                            // TryGetValue sets the out value to null on a miss, so "0" is set
                            // again here, which prints the value as a whole number.
                            if (!m_dictionaryMaterials.TryGetValue(materialCode, out measurementFormat))
                            {
                                measurementFormat = "0";
                            }
                            // The value is parsed from the point label text, not from the numeric
                            // value of the point.
                            float value = float.Parse(i.DataPoint.Label.ToString());
                            float tempValue = value;
                            legendTitle = FormatMeasuredDataPoint(legendTitle, measurementFormat, tempValue);

                            info = info + legendTitle;
                            seriesNames = seriesNames + seriesName + " / ";
                            // The first shown series carries the header line plus its value; the
                            // others carry only their own value, so the category line appears
                            // once.
                            if (counter == 0)
                            {
                                i.DisplayContent = info;
                            }
                            else
                            {
                                i.DisplayContent = legendTitle;
                            }
                            counter++;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends the localized value header and the formatted value to the title. For a format
        /// with one '.', the digits after the dot become optional '#' digits. For example, "0.00"
        /// gives "0.##", so 3.5 shows as "3.5" and 3.456 as "3.46".
        /// </summary>
        private String FormatMeasuredDataPoint(string title,string measurementFormat, float dataPointValue)
        {
            string[] strings = measurementFormat.Split('.');
            String valueHeader = DraveLio.Core.Resources.Resources.TextValueHeader;
            valueHeader = " / "+ valueHeader + "=";
            if (strings.Length == 2)
            {
                string hashMake = "";
                string hashMakeSource = strings[1];
                for (int i = 0; i < hashMakeSource.Length; i++)
                {
                    hashMake += "#";
                }
                hashMake = "0." + hashMake;
                String converted = dataPointValue.ToString(hashMake);
                converted = valueHeader + converted;
                title = string.Format("{0} {1}", title, converted);
            }
            else
            {
                // Any other format is used directly as a numeric format string; with "0", 3.6 is
                // shown as 4. Because valueHeader begins with a space, there are two spaces before
                // the '/' here.
                title = string.Format("{0} {1} {2:"+ measurementFormat +"}", title, valueHeader, dataPointValue);
            }

            return title;
        }
        /// <summary>
        /// Removes every trackball behavior from the chart. The behaviors are copied to a list
        /// first, because removing items from a collection while enumerating it throws.
        /// </summary>
        internal void RemoveChartTrackBall()
        {
            var itemsToRemove = this.cartesianChart.Behaviors.ToList();
            foreach (ChartBehavior behavior in itemsToRemove)
            {
                ChartTrackBallBehavior behaviorBall = behavior as ChartTrackBallBehavior;
                if (behaviorBall != null)
                {
                    this.cartesianChart.Behaviors.Remove(behavior);
                }
            }
            this.TrackBallBehavior.ShowTrackInfo = false;
        }

        public ABrarerixCharge SelectedCharge
        {
            get
            {
                return selectedCharge;
            }
            set
            {
                selectedCharge = value;
            }
        }

        public ABrarerixProject CurrentProject
        {
            get
            {
                return currentProject;
            }
            set
            {
                currentProject = value;
            }
        }

        /// <summary>
        /// Builds the GRID_02 stripe brushes once: a tint at solidColorOpacity and a transparent
        /// brush. Later calls return the same collection.
        /// </summary>
        private ObservableCollection<Brush> GetGrid02YStripeBrushes()
        {
            if (this.m_YStripeBrushesGrid02 == null)
            {
                this.m_YStripeBrushesGrid02 = new ObservableCollection<Brush>();
                var yBrush = new SolidColorBrush
                {
                    Color = System.Windows.Media.Color.FromArgb(0xFF, 0xD7, 0xD7, 0xD7),
                    Opacity = solidColorOpacity,
                };
                this.m_YStripeBrushesGrid02.Add(yBrush);
                this.m_YStripeBrushesGrid02.Add(Brushes.Transparent);
            }
            return this.m_YStripeBrushesGrid02;
        }

        /// <summary>
        /// Same as GetGrid02YStripeBrushes with a different tint, for GRID_03.
        /// </summary>
        private ObservableCollection<Brush> GetGrid03YStripeBrushes()
        {
            if (this.m_YStripeBrushesGrid03 == null)
            {
                this.m_YStripeBrushesGrid03 = new ObservableCollection<Brush>();
                var yBrush = new SolidColorBrush
                {
                    Color = System.Windows.Media.Color.FromArgb(0xFF, 0xD5, 0xFE, 0xB0),
                    Opacity = solidColorOpacity,
                };
                this.m_YStripeBrushesGrid03.Add(yBrush);
                this.m_YStripeBrushesGrid03.Add(Brushes.Transparent);
            }
            return this.m_YStripeBrushesGrid03;
        }

        private void BtnLineChartToolTip_Click(object sender, RoutedEventArgs e)
        {
            SimpleToolTipWindow.ShowDialogBox(DraveLio.Core.Resources.Resources.TextLineChartToolTipTitle,
                DraveLio.Core.Resources.Resources.TextLineChartToolTipHelperDescription);
        }

        /// <summary>
        /// Steps to the previous segment with the busy indicator shown. The 50 ms delay gives the
        /// dispatcher time before the step runs on the UI thread.
        /// </summary>
        private async void BtnPreviousListArrow_Click(object sender, RoutedEventArgs e)
        {
            EnableBusyIndicator();
            await System.Threading.Tasks.Task.Delay(50);
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
               await AppDataContext.BeginInvoke(new Action(async () =>
                {
                    await HandlePreviewListArrowSelectedAsync();
                }));
            }
            else
            {
                await HandlePreviewListArrowSelectedAsync();
            }

            // Awaiting a completed task returns at once; the indicator is then turned off.
            await Task.CompletedTask;
            DisableBusyIndicator();
        }

        /// <summary>
        /// Steps to the next segment, marshalled to the UI thread when needed, with the busy
        /// indicator shown during the step.
        /// </summary>
        private async void BtnNextListArrow_Click(object sender, RoutedEventArgs e)
        {

            EnableBusyIndicator();
            await Task.Delay(50);
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                await AppDataContext.BeginInvoke(new Action(() =>
                {
                    HandleNextArrowCommand();
                }));
            }
            else
            {
                HandleNextArrowCommand();
            }
            DisableBusyIndicator();
        }

        /// <summary>
        /// The busy indicator is shown and hidden only outside the external window.
        /// </summary>
        private void DisableBusyIndicator()
        {
            if (!IsChildOfExternalWindow)
            {
                DraveLio.UIs.Interfaces.DialogViewsState.DisableRadBusyIndicator();
            }
        }

        private void EnableBusyIndicator()
        {
            if (!IsChildOfExternalWindow)
            {   
                DraveLio.UIs.Interfaces.DialogViewsState.EnableRadBusyIndicator();
            }
        }

        /// <summary>
        /// Sets the paging buttons when the next button is loaded, using the view model's charge if
        /// none is selected yet.
        /// </summary>
        private void BtnNextListArrow_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeSelectedCharge();
            OnSetButtonVisibility(SelectedCharge ?? ViewModel.SelectedCharge);
        }
        private Task HandleNextArrowCommandAsync()
        {
            return Task.Run(() => {
                HandleNextArrowCommand();
            });
        }
        /// <summary>
        /// Moves the charge to the next start/end segment and replots it. With 3 segments and index
        /// 2, the new index 3 is not below 3, so nothing is replotted and only the buttons are
        /// updated.
        /// </summary>
        private void HandleNextArrowCommand()
        {
            InitializeSelectedCharge();
            // Falls back to the view model's charge; a charge with a null ChargeFileCsvData throws
            // here.
            var selectCharge = SelectedCharge ?? ViewModel.SelectedCharge;
            var startEndPoints = selectCharge.ChargeFileCsvData.StartEndPoints;
            var selectedStartEndIndex = selectCharge.ChargeFileCsvData.SelectedStartEndIndex + 1;
            if (selectedStartEndIndex < selectCharge.ChargeFileCsvData.StartEndPoints.Count)
            {
                selectCharge.ChargeFileCsvData.SelectedStartEndIndex = selectedStartEndIndex;
                ViewModel.OnPlotingLinesChart.Execute(selectCharge);
            }
            OnSetButtonVisibility(selectCharge);
        }
        /// <summary>
        /// Runs the backward step on the calling thread.
        /// </summary>
        private Task HandlePreviewListArrowSelectedAsync()
        {
            HandlePreviewListArrowSelected();
            return Task.CompletedTask;
        }
        /// <summary>
        /// Moves the charge one segment back, updates the buttons and then replots, which also
        /// happens when the index did not change.
        /// </summary>
        private void HandlePreviewListArrowSelected()
        {
            InitializeSelectedCharge();
            var selectCharge = SelectedCharge ?? ViewModel.SelectedCharge;
            var startEndPoints = selectCharge.ChargeFileCsvData.StartEndPoints;
            var selectedStartEndIndex = selectCharge.ChargeFileCsvData.SelectedStartEndIndex - 1;
            // At index 0 the new index is -1: the previous button is disabled and the index stays
            // 0.
            if (selectedStartEndIndex < 0)
            {
                this.btnPreviousListArrow.IsEnabled = false;
                this.btnPreviousListArrow.Opacity = OPACITY_VALUE_DISABLE;
            }
            if (selectedStartEndIndex < selectCharge.ChargeFileCsvData.StartEndPoints.Count && selectedStartEndIndex >= 0)
            {
                selectCharge.ChargeFileCsvData.SelectedStartEndIndex = selectedStartEndIndex;
            }
            OnSetButtonVisibility(selectCharge);
            ViewModel.OnPlotingLinesChart.Execute(selectCharge);
        }

        /// <summary>
        /// Updates the paging controls on the UI thread, queueing the work when called from another
        /// thread.
        /// </summary>
        private void OnSetButtonVisibility(ABrarerixCharge charge)
        {
            if(AppDataContext.IsThreadNotInMainWindowsThread()){
                AppDataContext.BeginInvoke(new Action(() => { 
                    OnSetButtonVisibilityFnc(charge);
                }));
            }else{
                OnSetButtonVisibilityFnc(charge);
            }
        }

        /// <summary>
        /// Shows or hides the paging controls and enables each arrow by position. With 3 segments:
        /// index 0 disables previous and enables next; index 2 enables previous and disables next.
        /// Errors are logged, not thrown.
        /// </summary>
        private void OnSetButtonVisibilityFnc(ABrarerixCharge charge)
        {
            void RefreshButtonsVisibility(ABrarerixCharge selectCharge) {
                // here we check if it is not a reset
                if ((selectCharge != null ? selectCharge.ChargeFileCsvData : null) == null) {
                    SetButtonsAndViewsInVisible();

                }else {
                    // Charges flagged MessDataPointsLess hide the paging controls, but their
                    // button states are still set below.
                    if (selectCharge.ChargeFileCsvData.MessDataPointsLess)
                    {
                        SetButtonsAndViewsInVisible();
                    }
                    else
                    {
                        SetButtonsAndViewsVisible();
                    }

                    // start or end page. 
                    if (selectCharge.ChargeFileCsvData.SelectedStartEndIndex <= 0)
                    {
                        // start page
                        this.btnPreviousListArrow.IsEnabled = false;
                        this.btnPreviousListArrow.Opacity = OPACITY_VALUE_DISABLE;
                    }
                    else if ((selectCharge.ChargeFileCsvData.SelectedStartEndIndex < selectCharge.ChargeFileCsvData.StartEndPoints.Count))
                    {
                        // intermediate pages
                        this.btnPreviousListArrow.IsEnabled = true;
                        this.btnPreviousListArrow.Opacity = OPACITY_VALUE_ENABLE;
                    }
                    //--------------------------------------------------------
                    if (selectCharge.ChargeFileCsvData.SelectedStartEndIndex == selectCharge.ChargeFileCsvData.StartEndPoints.Count - 1)
                    {
                        // end page
                        this.btnNextListArrow.IsEnabled = false;
                        this.btnNextListArrow.Opacity = OPACITY_VALUE_DISABLE;

                    }
                    else if ((selectCharge.ChargeFileCsvData.SelectedStartEndIndex < selectCharge.ChargeFileCsvData.StartEndPoints.Count))
                    {
                        // intermediate pages
                        this.btnNextListArrow.IsEnabled = true;
                        this.btnNextListArrow.Opacity = OPACITY_VALUE_ENABLE;
                    }
                    else
                    {
                        // if there is no data at all or corrupted file, prevent to use next button.
                        this.btnNextListArrow.IsEnabled = false;
                        this.btnNextListArrow.Opacity = OPACITY_VALUE_DISABLE;
                    }
                    // Force to update UI, in other words not Propertychange....!!!!
                    selectCharge.ChargeFileCsvData.CurrentPage = "force to refresh";
                    textBlockCurrentPage.Text = selectCharge.ChargeFileCsvData.CurrentPage;
                }
            }
            try {
                RefreshButtonsVisibility(charge);
            }
            catch (Exception e) {
                AppDataContext.LogBook.LogEntry("RefreshButtonsVisibility(344RRTZT)",e);
            }
        }
        /// <summary>
        /// Shows the paging controls on the UI thread, queueing the call from other threads;
        /// SetButtonsAndViewsInVisible assumes it already runs on the UI thread.
        /// </summary>
        private void SetButtonsAndViewsVisible() {
            if(AppDataContext.IsThreadNotInMainWindowsThread()){
                AppDataContext.BeginInvoke(new Action(()=> {
                    SetButonsVisibility();
                }));
            }
            else{
                SetButonsVisibility();
            }
        }

        private void SetButonsVisibility()
        {
            try
            {
                this.btnNextListArrow.Visibility = Visibility.Visible;
                this.btnPreviousListArrow.Visibility = Visibility.Visible;
                textBlockCurrentPage.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("OnSetButonsVisibility",ex);
            }
        }
        private void SetButtonsAndViewsInVisible()
        {
            this.btnNextListArrow.Visibility = Visibility.Collapsed;
            this.btnPreviousListArrow.Visibility = Visibility.Collapsed;
            textBlockCurrentPage.Visibility = Visibility.Collapsed;

        }
        /// <summary>
        /// Fills the page tooltip text block when it loads, from the selected charge or the view
        /// model's charge.
        /// </summary>
        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            var selectCharge = SelectedCharge ?? ViewModel.SelectedCharge;
            textBlock.Text = selectCharge.ChargeFileCsvData.TooltipCurrentPage;
        }

        /// <summary>
        /// Double-clicking a legend entry shows or hides the matching series. The material id from
        /// the entry title is compared with each series' sensor material id; only the first match
        /// is toggled, and the chart is replotted only if a match was found.
        /// </summary>
        private void MainRadLegende_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            bool isPerformUpdate = false;
            var originalTextBlock = e.OriginalSource as System.Windows.Controls.TextBlock;
            // Only a click on the entry's text block works: its DataContext must be a LegendItem
            // with a non-empty title.
            var dataContext = originalTextBlock?.DataContext;
            LegendItem legendItem = dataContext as LegendItem;
            string legendItemName = legendItem?.Title;
            if (string.IsNullOrEmpty(legendItemName))
            {
                return;
            }
            var selectedCharge = this.selectedCharge;
            var listMessSeries = selectedCharge?.ChargeFileCsvData?.ListeMessReihen;
            if (listMessSeries == null)
            {
                return;
            }
            foreach (var messSer in listMessSeries)
            {
                if (ABrarerixMaterial.findMaterialId(legendItemName) == messSer.Sensor.Material.Id)
                {
                    messSer.IsVisible = !messSer.IsVisible;
                    isPerformUpdate = true;
                    break;
                }
            }
            if (isPerformUpdate)
            {
                ViewModel.OnPlotingLinesChart.Execute(selectedCharge);
            }
        }
    }
}
