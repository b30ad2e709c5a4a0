/*
 * Hosts a Telerik cartesian line chart for one charge and binds it to a
 * TelerikLinesChartViewViewModel, which does the plotting through its commands. The application's
 * global axis settings set the grid, the pan-and-zoom behavior and the legend position. Changes to
 * those settings, to the export toolbar's view model and to the global charge selection arrive as
 * events, replot the charge and update the matching part of the view. Previous and next arrows
 * step through the charge's start-end ranges and keep the button state in step with the selected
 * index. When the control sits in the window named EXTERNAL_WINDOWS, drag-out, custom cursor
 * feedback and the busy indicator are skipped, and many entry points re-queue themselves onto the
 * UI thread when called from a background thread.
 */
using DraveLio.Charts.Core.Utilities.components;
using DraveLio.Charts.Core.Utilities.models;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.Projects.BlueDevices;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Charting;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Controls.Legend;

namespace DraveLio.Charts.Core.Utilities.views;

/// <summary>
/// Interaction logic for TelerikLinesChartView.xaml
/// </summary>
public partial class TelerikLinesChartView : UserControl, IBrarerixRadChartView
{
    /// <summary>
    /// Opacity given to a previous or next arrow button when it is disabled; OPACITY_VALUE_ENABLE
    /// restores it when the button is enabled again.
    /// </summary>
    private readonly double OPACITY_VALUE_DISABLE = 0.3;
    private readonly double OPACITY_VALUE_ENABLE = 1d;
    private TelerikLinesChartViewViewModel _ViewModel;
    /// <summary>
    /// Backing field for CurrentProject; the trackball handler reads it directly to choose between
    /// an index header and a timestamp header.
    /// </summary>
    private ABrarerixProject currentProject;
    private string m_ParentWindowName;
    private UserControl m_ToolBarExportControl;
    private ISeriesExportToolBarExportViewService m_ToolBarExportService;
    private ObservableCollection<System.Windows.Media.Brush> m_YStripeBrushesGrid02;
    private ObservableCollection<System.Windows.Media.Brush> m_YStripeBrushesGrid03;
    /// <summary>
    /// Backing field for SelectedCharge; the legend double-click handler reads this field directly
    /// instead of going through the property.
    /// </summary>
    private ABrarerixCharge selectedCharge;
    /// <summary>
    /// Host window captured by InitializeWindowsExternalApp; it stays null until the control is
    /// part of a window's tree.
    /// </summary>
    private Window windowApp;
    /// <summary>
    /// InitializeChartZoomType replaces this with a fresh instance on every call, so the chart
    /// never keeps the instance created here.
    /// </summary>
    private ChartPanAndZoomBehavior chartPanAndZoomBehavior = new ChartPanAndZoomBehavior();
    /// <summary>
    /// Caches each material id's numeric display format and is filled lazily by the trackball
    /// handler; entries are never removed, and id -1 is never added.
    /// </summary>
    private Dictionary<int, string> _dictionaryMaterials = new Dictionary<int, string>();
    /// <summary>
    /// Opacity of the tinted stripe brush in both striped grid styles; the Transparent stripe that
    /// follows it is unaffected.
    /// </summary>
    private double solidColorOpacity = 0.2;

    /// <summary>
    /// A single trackball instance is reused across add and remove cycles, so its TrackInfoUpdated
    /// subscription can be kept to exactly one handler.
    /// </summary>
    public ChartTrackBallBehavior TrackBallBehavior { get; set; } = new();

    #region Property Vertikale-Left-Achsen

    public const string VERTICAL_LEFT_AXIS_01 = "Y_VERTICAL_LEFT_AXIS_01";
    public const string VERTICAL_LEFT_AXIS_02 = "Y_VERTICAL_LEFT_AXIS_02";
    public const string VERTICAL_LEFT_AXIS_03 = "Y_VERTICAL_LEFT_AXIS_03";
    /// <summary>
    /// OnExecuteUpdateLegendPosition sets this property from the global settings.
    /// </summary>
    public static readonly DependencyProperty LegendPositionProperty = DependencyProperty.Register("LegendPosition", typeof(LEGEND_ORIENTATION), typeof(TelerikLinesChartView));

    /// <summary>
    /// </summary>
    public GLinearAxis Y_VERTICAL_LEFT_AXIS_02 { get; set; } = new(VERTICAL_LEFT_AXIS_02);

    /// <summary>
    /// </summary>
    public GLinearAxis Y_VERTICAL_LEFT_AXIS_03 { get; set; } = new(VERTICAL_LEFT_AXIS_03);

    #endregion Property Vertikale-Left-Achsen

    #region Property Vertikale-Rechts-Achsen

    public const string VERTICAL_RIGHT_AXIS_01 = "Y_VERTICAL_RIGHT_AXIS_01";
    public const string VERTICAL_RIGHT_AXIS_02 = "Y_VERTICAL_RIGHT_AXIS_02";

    /// <summary>
    /// </summary>
    public GLinearAxis Y_VERTICAL_RIGHT_AXIS_01 { get; set; } = new(VERTICAL_RIGHT_AXIS_01);

    /// <summary>
    /// </summary>
    public GLinearAxis Y_VERTICAL_RIGHT_AXIS_02 { get; set; } = new(VERTICAL_RIGHT_AXIS_02);

    #endregion Property Vertikale-Rechts-Achsen

    /// <summary>
    /// </summary>
    /// <param name="app"></param>
    /// <param name="project"></param>
    public TelerikLinesChartView(IBrarerixApplication app, IBrarerixProject project, IBrarerixCharge charge)
    {
        InitializeComponent();
        var brarerixApp = app as ABrarerixApplication;
        CurrentProject = project as ABrarerixProject;
        SelectedCharge = charge as ABrarerixCharge;
        // An explicitly passed ABrarerixProject wins; if project is not one, the view model gets
        // the application's current project instead.
        ViewModel = new TelerikLinesChartViewViewModel(this, CurrentProject ?? brarerixApp?.CurrentProject);
        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        DataContext = ViewModel;

        // Loaded resolves the toolbar and attaches the global handlers, and Unloaded detaches them
        // again.
        Loaded += BrarerixRadChartView_Loaded;
        Unloaded += BrarerixRadChartView_Unloaded;
        // At construction the control has no parent window yet, so windowApp is normally null
        // here; CheckWinExt_InitSelectCharge reads the window again later.
        InitializeWindowsExternalApp();
    }

    public Border BorderMainChartView => borderChartView;

    public ABrarerixProject CurrentProject
    {
        get => currentProject;
        private set => currentProject = value;
    }

    public LEGEND_ORIENTATION LegendPosition
    {
        get => (LEGEND_ORIENTATION)GetValue(LegendPositionProperty);
        set { SetValue(LegendPositionProperty, value); }
    }

    public RadCartesianChart MainCartesianChart => cartesianChart;

    public ABrarerixCharge SelectedCharge
    {
        get => selectedCharge;
        private set => selectedCharge = value;
    }

    public TelerikLinesChartViewViewModel ViewModel
    {
        get => _ViewModel;
        private set => _ViewModel = value;
    }

    /// <summary>
    /// ParentWindowName queries the current host window on every read, so this reflects where the
    /// control is hosted right now.
    /// </summary>
    private bool IsChildOfExternalWindow => ParentWindowName?.Equals("EXTERNAL_WINDOWS") == true;

    private string ParentWindowName
    {
        get
        {
            m_ParentWindowName = Window.GetWindow(this)?.Name;
            return m_ParentWindowName;
        }
    }

    public void InitializeChartZoomType()
    {
        chartPanAndZoomBehavior = new ChartPanAndZoomBehavior();

        // Clearing the collection drops every behavior, the trackball included, before the new
        // pan-and-zoom behavior is added; UpdateChartZoom runs the trackball command afterwards
        // for that reason.
        cartesianChart.Behaviors.Clear();
        cartesianChart.Behaviors.Remove(chartPanAndZoomBehavior);
        cartesianChart.Behaviors.Add(chartPanAndZoomBehavior);
        // Kein, AllLinesChartOnly and Default take the behavior out again, so no pan or zoom is
        // possible; only the horizontal, vertical and both categories keep it attached with the
        // matching ZoomMode.
        if (ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory == EChartZoomCategory.Kein)
        {
            chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.None;
            cartesianChart.Behaviors.Remove(chartPanAndZoomBehavior);
        }//END IF
        else if (ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory == EChartZoomCategory.ZoomHorizontal)
        {
            chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Horizontal;
        }
        else if (ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory == EChartZoomCategory.ZoomVertikal)
        {
            chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Vertical;
        }//END IF
        else if (ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory == EChartZoomCategory.ZoomBeide)
        {
            chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.Both;
        }
        else if (ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory == EChartZoomCategory.AllLinesChartOnly)
        {
            // Resetting zoom to 1x1 and pan to the origin shows the whole plot again after any
            // earlier zooming.
            cartesianChart.Zoom = new Size(1, 1);
            cartesianChart.PanOffset = new Point(0, 0);
            chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.None;
            cartesianChart.Behaviors.Remove(chartPanAndZoomBehavior);
        }//END IF
        else if (ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory == EChartZoomCategory.Default)
        {
            cartesianChart.Zoom = new Size(1, 1);
            cartesianChart.PanOffset = new Point(0, 0);
            chartPanAndZoomBehavior.ZoomMode = ChartPanZoomMode.None;
            cartesianChart.Behaviors.Remove(chartPanAndZoomBehavior);
            // Default is stored back as Kein and the toolbar's zoom menu moves to its first entry;
            // m_ToolBarExportService is used here without a check, so this branch needs the Loaded
            // handler to have resolved it.
            ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory = EChartZoomCategory.Kein;
            m_ToolBarExportService.SetZoomMenuViewIndex(0);
        }//END IF
    }

    public void OnExecuteUpdateLegendPosition()
    {
        var isLegendPositionHorizontally = ViewModel.BrarerixApp.AppAxisGlobalSettings.IsLegendPositionHorizontally;
        var legendOrientation = ViewModel.BrarerixApp.AppAxisGlobalSettings.LegendOrientation;
        // Horizontal or vertical combined with LEFT or RIGHT picks one of four positions; if
        // LegendOrientation is neither LEFT nor RIGHT, LegendPosition keeps its previous value.
        if (isLegendPositionHorizontally && legendOrientation == ELegendOrientation.LEFT)
        {
            LegendPosition = LEGEND_ORIENTATION.HORIZONTAL_LINKS;
        }
        else if (isLegendPositionHorizontally && legendOrientation == ELegendOrientation.RIGHT)
        {
            LegendPosition = LEGEND_ORIENTATION.HORIZONTAL_RECHTS;
        }
        else if (isLegendPositionHorizontally == false && legendOrientation == ELegendOrientation.LEFT)
        {
            LegendPosition = LEGEND_ORIENTATION.VERTICAL_LINKS;
        }
        else if (isLegendPositionHorizontally == false && legendOrientation == ELegendOrientation.RIGHT)
        {
            LegendPosition = LEGEND_ORIENTATION.VERTICAL_RECHTS;
        }

        TextBlockChartTitle.HorizontalAlignment = HorizontalAlignment.Left;
        TextBlockChartTitle.TextAlignment = TextAlignment.Left;

        // The title follows the legend's side: it is right-aligned for the two RECHTS positions
        // and left-aligned for all others.
        if (LegendPosition == LEGEND_ORIENTATION.HORIZONTAL_RECHTS || LegendPosition == LEGEND_ORIENTATION.VERTICAL_RECHTS)
        {
            TextBlockChartTitle.HorizontalAlignment = HorizontalAlignment.Right;
            TextBlockChartTitle.TextAlignment = TextAlignment.Right;
            return;
        }//END IF

        TextBlockChartTitle.HorizontalAlignment = HorizontalAlignment.Left;
        TextBlockChartTitle.TextAlignment = TextAlignment.Left;

        return;
    }

    public void UpdateChartZoomCategory()
    {
        // BeginInvoke only queues the work, so from a background thread the zoom update runs after
        // this method has already returned.
        if (AppDataContext.IsCallingThreadInBackGround())
        {
            AppDataContext.BeginInvoke(() =>
            {
                UpdateChartZoom();
            });
            return;
        }//END IF

        UpdateChartZoom();
    }

    internal void AddChartTrackBall()
    {
        // If this trackball is already attached, nothing is reconfigured and nothing is added
        // twice.
        if (cartesianChart.Behaviors.Contains(TrackBallBehavior))
        {
            return;
        }//END IF

        // Removes any other ChartTrackBallBehavior instances first, so only one trackball is
        // active at a time.
        RemoveChartTrackBall();

        TrackBallBehavior.ShowTrackInfo = true;
        TrackBallBehavior.SnapMode = TrackBallSnapMode.AllClosestPoints;
        TrackBallBehavior.ShowIntersectionPoints = true;
        TrackBallBehavior.SnapSinglePointPerSeries = false;
        // Unsubscribing before subscribing keeps exactly one TrackInfoUpdated handler, however
        // often the trackball is added.
        TrackBallBehavior.TrackInfoUpdated -= TrackBallBehavior_TrackInfoUpdated;

        TrackBallBehavior.TrackInfoUpdated += TrackBallBehavior_TrackInfoUpdated;
        cartesianChart.Behaviors.Add(TrackBallBehavior);
    }

    internal void InitializeView()
    {
        // The toolbar service is only assigned in the Loaded handler, hence the null-conditional
        // call; grid setup runs before zoom setup.
        m_ToolBarExportService?.InitializeView();
        InitializeChartGridTypes();
        InitializeChartZoomType();
    }

    internal void RemoveChartTrackBall()
    {
        // The loop iterates a ToList snapshot because it removes items from the collection it
        // walks.
        foreach (var behavior in cartesianChart.Behaviors.ToList())
        {
            if (behavior is ChartTrackBallBehavior)
            {
                cartesianChart.Behaviors.Remove(behavior);
            }//END IF
        }//END FOREACH

        // AddChartTrackBall turns ShowTrackInfo back on when it reattaches the same instance.
        TrackBallBehavior.ShowTrackInfo = false;
    }

    protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
    {
        // In the external window this returns before calling base and without setting Handled, so
        // none of the custom cursors below apply there.
        if (IsChildOfExternalWindow)
        {
            return;
        }//END IF

        base.OnGiveFeedback(e);
        // Copy is tested first, so when the effects contain both Copy and Move the cursor is
        // Cross.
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

        // Marking the event handled stops WPF from replacing the chosen cursor with its default
        // drag cursors.
        e.Handled = true;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        if (IsChildOfExternalWindow)
        {
            return;
        }//END IF

        var source = e.Source;
        var chartZoomCategory = ViewModel?.BrarerixApp?.AppAxisGlobalSettings?.ChartZoomCategory;
        // This is true for horizontal, vertical and both-axes zoom alike; drag-out only starts
        // when none of them is active, so a left-button drag zooms instead.
        var isChartZoomHorizontal = chartZoomCategory == EChartZoomCategory.ZoomHorizontal || chartZoomCategory == EChartZoomCategory.ZoomBeide || chartZoomCategory == EChartZoomCategory.ZoomVertikal;

        if (e.LeftButton == MouseButtonState.Pressed && !isChartZoomHorizontal)
        {
            var data = new DataObject();
            // The payload text matches the window name that IsChildOfExternalWindow tests;
            // DoDragDrop blocks until the drag operation ends.
            data.SetData(DataFormats.StringFormat, "EXTERNAL_WINDOWS");
            DragDrop.DoDragDrop(this, data, DragDropEffects.Copy | DragDropEffects.Move);
        }//END IF
    }

    private void AddStripBrushes(CartesianChartGrid cartesianChartGrid, ObservableCollection<System.Windows.Media.Brush> listGridViews)
    {
        // Both axes receive the same brush list, and the stripe collections are cleared first so
        // repeated calls do not pile up brushes.
        cartesianChartGrid.StripLinesVisibility = GridLineVisibility.XY;
        cartesianChartGrid.MajorLinesVisibility = GridLineVisibility.XY;
        cartesianChartGrid.Visibility = Visibility.Visible;
        cartesianChartGrid.YStripeBrushes.Clear();
        cartesianChartGrid.XStripeBrushes.Clear();

        //ADD BRUSHES
        foreach (var brush in listGridViews)
        {
            cartesianChartGrid.XStripeBrushes.Add(brush);
            cartesianChartGrid.YStripeBrushes.Add(brush);
        }
    }

    private void BtnLineChartToolTip_Click(object sender, RoutedEventArgs e)
    {
        SimpleToolTipWindow.ShowDialogBox(DraveLio.Core.Resources.Resources.TextLineChartToolTipTitle, DraveLio.Core.Resources.Resources.TextLineChartToolTipHelperDescription);
    }

    private async void BtnNextListArrow_Click(object sender, RoutedEventArgs e)
    {
        // The busy indicator wraps the step, and the await lets the dispatcher handle pending
        // work, such as showing the indicator, before the step runs.
        EnableBusyIndicator();
        //to prevent a race condition
        await Task.Delay(50);

        // After the await the method resumes on the captured context, normally the UI thread, so
        // the direct call is the usual path.
        if (AppDataContext.IsCallingThreadInBackGround())
        {
            await AppDataContext.BeginInvoke(() =>
            {
                HandleNextArrowCommand();
            });
        }
        else
        {
            HandleNextArrowCommand();
        }//END IF
        DisableBusyIndicator();
    }

    private void BtnNextListArrow_Loaded(object sender, RoutedEventArgs e)
    {
        InitializeSelectedCharge();
        // The constructor's charge is preferred and the view model's charge is the fallback, the
        // same choice the other handlers make.
        OnSetButtonVisibility(SelectedCharge == null ? ViewModel.SelectedCharge : SelectedCharge);
    }

    private async void BtnPreviousListArrow_Click(object sender, RoutedEventArgs e)
    {
        EnableBusyIndicator();
        //to prevent a race condition
        await Task.Delay(10);

        if (AppDataContext.IsCallingThreadInBackGround())
        {
            await AppDataContext.BeginInvoke(async () =>
            {
                await HandlePreviewListArrowSelectedAsync();
            });
        }
        else
        {
            await HandlePreviewListArrowSelectedAsync();
        }//END IF
        DisableBusyIndicator();
    }

    private void CheckWinExt_InitSelectCharge()
    {
        InitializeWindowsExternalApp();
        // Only a named window other than EXTERNAL_WINDOWS takes the main view model's charge; in
        // the external window, or with no window or an unnamed one, the charge from construction
        // is kept.
        if (!string.IsNullOrEmpty(windowApp?.Name) && !windowApp.Name.Equals("EXTERNAL_WINDOWS"))
        {
            SelectedCharge = (AppDataContext.MainViewModel as DraveLioProViewModel)?.SelectedCharge;
        }//END IF
    }

    private void DisableBusyIndicator()
    {
        // The busy indicator is shared dialog state, so it is left untouched while this control is
        // hosted in the external window.
        if (!IsChildOfExternalWindow)
        {
            DialogViewsState.DisableRadBusyIndicator();
        }
    }

    private void EnableBusyIndicator()
    {
        if (!IsChildOfExternalWindow)
        {
            DialogViewsState.EnableRadBusyIndicator();
        }
    }

    private string FormatMeasuredDataPoint(string title, string measurementFormat, float dataPointValue)
    {
        var splits = measurementFormat.Split('.');
        var text1 = DraveLio.Core.Resources.Resources.TextValueHeader;
        text1 = " / " + text1 + "=";
        // With exactly one dot the digits after it set the maximum decimals: "0.00" splits into
        // "0" and "00", which gives "0.##", so 3.14159 prints as 3.14 and 2.50 as 2.5. The title
        // then gets " / ", the value header and "=" in front of the value.
        if (splits.Length == 2)
        {
            var dezimalsFormat = "";
            var splitWerte1 = splits[1];

            for (var idx2 = 0; idx2 < splitWerte1.Length; idx2++)
            {
                dezimalsFormat += "#";
            }//END FOR

            dezimalsFormat = "0." + dezimalsFormat;
            var dPointValue = dataPointValue.ToString(dezimalsFormat);
            dPointValue = text1 + dPointValue;
            title = $"{title} {dPointValue}";
        }
        else
        {
            // Formats without exactly one dot, such as the trackball's default "0", are used
            // directly as the value's format specifier; "0" prints 2.6 as 3.
            title = string.Format("{0} {1} {2:" + measurementFormat + "}", title, text1, dataPointValue);
        }

        return title;
    }

    private void BrarerixApp_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Both handled properties replot the current charge before reapplying the grid or the
        // zoom; all other property names are ignored.
        if (e.PropertyName.Equals("ChartGridCategory"))//no highCode here!
        {
            ViewModel.OnPlotingLinesChart.Execute(SelectedCharge);//no HighCode here!
            InitializeChartGridTypes();
            return;
        }//END IF
        else if (e.PropertyName.Equals("ChartZoomCategory"))//no HighCode here!
        {
            ViewModel.OnPlotingLinesChart.Execute(SelectedCharge);//no HighCode here!
            UpdateChartZoomCategory();
            return;
        }//END IF
    }

    /// <summary>
    /// RemoveGlobalHandlers runs first because Loaded can fire more than once for the same control,
    /// and without it each load would add another subscription.
    /// </summary>
    private void BrarerixRadChartView_Loaded(object sender, RoutedEventArgs e)
    {
        //Adding ExportToolBar on RadChartView LeftBottom Corner
        RemoveGlobalHandlers();
        // The resolved toolbar gets this chart's view model and is placed in the chart view's
        // export border; a service that is not a UserControl leaves that border empty.
        m_ToolBarExportService = DialogIoc.Instance.Resolve<ISeriesExportToolBarExportViewService>();
        m_ToolBarExportService.RadChartViewViewModel = ViewModel;
        m_ToolBarExportControl = m_ToolBarExportService as UserControl;
        ViewModel.ChartView.BorderSeriesExportToolBarExportView.Child = m_ToolBarExportControl;
        //add BrarerixApp.AppAxisGlobalSettings.PropertyChanged to update ChartGridCategory using the context menu
        ViewModel.BrarerixApp.AppAxisGlobalSettings.PropertyChanged += BrarerixApp_PropertyChanged;
        // The trackball flag is copied before this handler subscribes, so this assignment does not
        // raise ToolBarExportViewModel_PropertyChanged here.
        m_ToolBarExportService.ToolBarExportViewModel.IsTrackBallEnable = ViewModel.IsTrackBallEnable;
        m_ToolBarExportService.ToolBarExportViewModel.PropertyChanged += ToolBarExportViewModel_PropertyChanged;
        //Service for updating the SelectedCharge
        DialogIoc.Instance.Resolve<IDraveLioProGlobalEventsService>().ChargeSelectedEvent += GlobalEvents_ChargeSelectedEvent;
    }

    private void GlobalEvents_ChargeSelectedEvent(object senderE, ChargeSelectedEventArgs args)
    {
        // Reloads the charge, possibly queued onto the UI thread, and then refreshes the arrow
        // state; the event arguments are not used.
        InitializeSelectedCharge();
        OnSetButtonVisibility(SelectedCharge);
    }

    private void BrarerixRadChartView_Unloaded(object sender, RoutedEventArgs e)
    {
        // Detaching here stops the global settings, the event service and the toolbar view model
        // from keeping this view alive through their event lists.
        RemoveGlobalHandlers();
    }

    private void RemoveGlobalHandlers()
    {
        ViewModel.BrarerixApp.AppAxisGlobalSettings.PropertyChanged -= BrarerixApp_PropertyChanged;
        DialogIoc.Instance.Resolve<IDraveLioProGlobalEventsService>().ChargeSelectedEvent -= GlobalEvents_ChargeSelectedEvent;
        // The toolbar service and its view model only exist once Loaded has run.
        if (m_ToolBarExportService?.ToolBarExportViewModel != null)
        {
            m_ToolBarExportService.ToolBarExportViewModel.PropertyChanged -= ToolBarExportViewModel_PropertyChanged;
        }//END IF
    }

    private ObservableCollection<System.Windows.Media.Brush> GetGrid02YStripeBrushes()
    {
        // Built once and cached: a tinted brush at solidColorOpacity followed by Transparent, so
        // the stripes alternate between tint and no fill.
        if (m_YStripeBrushesGrid02 == null)
        {
            m_YStripeBrushesGrid02 = [];
            var opacitySolidColorBrush = new System.Windows.Media.SolidColorBrush
            {
                Color = System.Windows.Media.Color.FromArgb(255, 215, 215, 215),
                Opacity = solidColorOpacity
            };
            m_YStripeBrushesGrid02.Add(opacitySolidColorBrush);
            m_YStripeBrushesGrid02.Add(System.Windows.Media.Brushes.Transparent);
        }//END IF

        return m_YStripeBrushesGrid02;
    }

    private ObservableCollection<System.Windows.Media.Brush> GetGrid03YStripeBrushes()
    {
        // Same alternating tint-then-Transparent pattern as Grid02, with its own tint colour.
        if (m_YStripeBrushesGrid03 == null)
        {
            m_YStripeBrushesGrid03 = [];
            var opacitySolidColorBrush = new System.Windows.Media.SolidColorBrush
            {
                Color = System.Windows.Media.Color.FromArgb(255, 213, 254, 176),
                Opacity = solidColorOpacity
            };
            m_YStripeBrushesGrid03.Add(opacitySolidColorBrush);
            m_YStripeBrushesGrid03.Add(System.Windows.Media.Brushes.Transparent);
        }//END IF

        return m_YStripeBrushesGrid03;
    }

    private void HandleNextArrowCommand()
    {
        InitializeSelectedCharge();
        // The chosen charge and its ChargeFileCsvData must be non-null, because both are
        // dereferenced without a check.
        var charge = SelectedCharge == null ? ViewModel.SelectedCharge : SelectedCharge;
        var startEndPoints = charge.ChargeFileCsvData.StartEndPoints;
        var nextIdx = charge.ChargeFileCsvData.SelectedStartEndIndex + 1;
        // Example: with three ranges and index 2, the next index 3 is not below 3, so nothing
        // changes and no replot happens, but the buttons are still refreshed.
        if (nextIdx < charge.ChargeFileCsvData.StartEndPoints.Count)
        {
            charge.ChargeFileCsvData.SelectedStartEndIndex = nextIdx;
            ViewModel.OnPlotingLinesChart.Execute(charge);
        }//END IF
        OnSetButtonVisibility(charge);
    }

    private Task HandleNextArrowCommandAsync()
    {
        return Task.Run(() => HandleNextArrowCommand());
    }

    private void HandlePreviewListArrowSelected()
    {
        InitializeSelectedCharge();
        var charge = SelectedCharge == null ? ViewModel.SelectedCharge : SelectedCharge;
        var startEndPoints = charge.ChargeFileCsvData.StartEndPoints;
        var nextIdx = charge.ChargeFileCsvData.SelectedStartEndIndex - 1;
        // Example: index 0 gives -1, which disables the button and leaves the index as it is;
        // unlike the next step, the chart is replotted even when the index did not move.
        if (nextIdx < 0)
        {
            btnPreviousListArrow.IsEnabled = false;
            btnPreviousListArrow.Opacity = OPACITY_VALUE_DISABLE;
        }//END IF
        if (nextIdx < charge.ChargeFileCsvData.StartEndPoints.Count && nextIdx >= 0)
        {
            charge.ChargeFileCsvData.SelectedStartEndIndex = nextIdx;
        }//END IF
        OnSetButtonVisibility(charge);
        ViewModel.OnPlotingLinesChart.Execute(charge);
    }

    /// <summary>
    /// Runs the backward step on the calling thread.
    /// </summary>
    private Task HandlePreviewListArrowSelectedAsync()
    {
        HandlePreviewListArrowSelected();
        return Task.CompletedTask;
    }

    private void InitChartGridTypes()
    {
        string parentWindowName = Window.GetWindow(this)?.Name;
        var majorGridType = ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartGridCategory;
        // Default hides the grid completely, VerticalGrid shows major lines on both axes without
        // stripes, and Grid02 and Grid03 add stripes with their own brushes and line styles from
        // this control's resources.
        if (majorGridType == EChartGridMenuType.Default)
        {
            brarerixCartesianChartGrid.MajorLinesVisibility = GridLineVisibility.None;
            brarerixCartesianChartGrid.Background = System.Windows.Media.Brushes.Transparent;
            brarerixCartesianChartGrid.Visibility = Visibility.Hidden;
        }
        else if (majorGridType == EChartGridMenuType.VerticalGrid)
        {
            brarerixCartesianChartGrid.Visibility = Visibility.Visible;
            brarerixCartesianChartGrid.XStripeBrushes.Clear();
            brarerixCartesianChartGrid.YStripeBrushes.Clear();
            brarerixCartesianChartGrid.StripLinesVisibility = GridLineVisibility.None;
            brarerixCartesianChartGrid.MajorLinesVisibility = GridLineVisibility.XY;
            var majorLineStyleGrid01 = (Style)Resources["MajorXLineStyleGrid01"];
            brarerixCartesianChartGrid.MajorXLineStyle = majorLineStyleGrid01;
            brarerixCartesianChartGrid.MajorYLineStyle = majorLineStyleGrid01;
        }
        else if (majorGridType == EChartGridMenuType.Grid02)
        {
            brarerixCartesianChartGrid.MajorLinesVisibility = GridLineVisibility.XY;
            AddStripBrushes(brarerixCartesianChartGrid, GetGrid02YStripeBrushes());
            var majorLineStyleGrid02 = (Style)Resources["MajorXLineStyleGrid02"];
            brarerixCartesianChartGrid.MajorXLineStyle = majorLineStyleGrid02;
            brarerixCartesianChartGrid.MajorYLineStyle = majorLineStyleGrid02;
        }
        else if (majorGridType == EChartGridMenuType.Grid03)
        {
            brarerixCartesianChartGrid.MajorLinesVisibility = GridLineVisibility.XY;
            AddStripBrushes(brarerixCartesianChartGrid, GetGrid03YStripeBrushes());
            var majorLineStyleGrid03 = (Style)Resources["MajorXLineStyleGrid03"];
            brarerixCartesianChartGrid.MajorXLineStyle = majorLineStyleGrid03;
            brarerixCartesianChartGrid.MajorYLineStyle = majorLineStyleGrid03;
        }//END IF

        // Every grid change also reapplies the legend position and the title alignment.
        OnExecuteUpdateLegendPosition();
        return;
    }

    private void InitializeChartGridTypes()
    {
        // Same pattern as UpdateChartZoomCategory: work from a background thread is queued onto
        // the UI thread and runs later.
        if (AppDataContext.IsCallingThreadInBackGround())
        {
            AppDataContext.BeginInvoke(() =>
             {
                 InitChartGridTypes();
             });
            return;
        }//END IF

        InitChartGridTypes();
    }

    private void InitializeSelectedCharge()
    {
        // When the work is queued, SelectedCharge changes later, so a caller on a background
        // thread that reads it right after this call still sees the previous value.
        if (AppDataContext.IsCallingThreadInBackGround())
        {
            AppDataContext.BeginInvoke(() =>
             {
                 CheckWinExt_InitSelectCharge();
             });
            return;
        }//END IF

        CheckWinExt_InitSelectCharge();
    }

    private void InitializeWindowsExternalApp()
    {
        windowApp = Window.GetWindow(this);
    }

    private void MainRadLegende_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        var changed = false;
        // Takes the title of the legend item whose TextBlock was double-clicked; a click anywhere
        // else gives null and returns.
        var legendTitle = ((e.OriginalSource as TextBlock)?.DataContext as LegendItem)?.Title;
        if (string.IsNullOrEmpty(legendTitle))
        {
            return;//get out here
        }//END IF
        var messReihenList = selectedCharge?.ChargeFileCsvData?.ListeMessReihen;
        if (messReihenList == null)
        {
            return;
        }//END IF
        // Only the first series whose sensor material id matches the id taken from the legend
        // title is toggled; the loop stops there, so each click changes at most one series.
        foreach (var messReihe in messReihenList)
        {
            if (ABrarerixMaterial.findMaterialId(legendTitle) == messReihe.Sensor.Material.Id)
            {
                messReihe.IsVisible = !messReihe.IsVisible;
                changed = true;
                break;
            }//END IF
        }//END FOREACH

        if (changed)
        {
            // The chart is replotted only when a series was actually toggled.
            ViewModel.OnPlotingLinesChart.Execute(selectedCharge);
        }//END IF
    }

    private void OnSetButtonVisibility(ABrarerixCharge charge)
    {
        if (AppDataContext.IsCallingThreadInBackGround())
        {
            AppDataContext.BeginInvoke(() =>
                {
                    OnSetButtonVisibilityFnc(charge);
                }
            );
            return;
        }//END IF

        OnSetButtonVisibilityFnc(charge);
    }

    private void OnSetButtonVisibilityFnc(ABrarerixCharge charge)
    {
        try
        {
            // Exceptions are logged and swallowed, so a failed refresh never reaches the event
            // handler or dispatcher callback that asked for it.
            RefreshButtonsVisibility(charge);
        }
        catch (Exception e)
        {
            BrarerixLogger.LogBook.LogEntry("RefreshButtonsVisibility(344RRTZT)", e);
        }//END TRY

        void RefreshButtonsVisibility(ABrarerixCharge selectCharge)
        {
            if (selectCharge?.ChargeFileCsvData is null)
            {
                SetButtonsAndViewsInVisible();
                return;
            }//END IF

            // Too few data points hides the arrows and the page text, but the enable states below
            // are still computed.
            if (selectCharge.ChargeFileCsvData.MessDataPointsLess)
            {
                SetButtonsAndViewsInVisible();
            }
            else
            {
                SetButtonsAndViewsVisible();
            }//END IF

            // Example with three ranges: index 0 disables previous and enables next, index 1
            // enables both, and index 2 enables previous and disables next. With no ranges, index
            // 0 disables both, and an index at or past the count leaves the previous button
            // unchanged.
            if (selectCharge.ChargeFileCsvData.SelectedStartEndIndex <= 0)
            {
                btnPreviousListArrow.IsEnabled = false;
                btnPreviousListArrow.Opacity = OPACITY_VALUE_DISABLE;
            }//END IF
            else if (selectCharge.ChargeFileCsvData.SelectedStartEndIndex < selectCharge.ChargeFileCsvData.StartEndPoints.Count)
            {
                btnPreviousListArrow.IsEnabled = true;
                btnPreviousListArrow.Opacity = OPACITY_VALUE_ENABLE;
            }//END IF

            if (selectCharge.ChargeFileCsvData.SelectedStartEndIndex == selectCharge.ChargeFileCsvData.StartEndPoints.Count - 1)
            {
                btnNextListArrow.IsEnabled = false;
                btnNextListArrow.Opacity = OPACITY_VALUE_DISABLE;
            }//END IF
            else if (selectCharge.ChargeFileCsvData.SelectedStartEndIndex < selectCharge.ChargeFileCsvData.StartEndPoints.Count)
            {
                btnNextListArrow.IsEnabled = true;
                btnNextListArrow.Opacity = OPACITY_VALUE_ENABLE;
            }
            else
            {
                btnNextListArrow.IsEnabled = false;
                btnNextListArrow.Opacity = OPACITY_VALUE_DISABLE;
            }//END IF

            // CurrentPage is written and then read back, so the text block shows whatever the
            // getter returns after that write, not necessarily the text assigned.
            selectCharge.ChargeFileCsvData.CurrentPage = "force to refresh";
            textBlockCurrentPage.Text = selectCharge.ChargeFileCsvData.CurrentPage;//update UI with MeassData
        }//END FNC RefreshButtonsVisibility
    }

    private void SetButonsVisibility()
    {
        try
        {
            btnNextListArrow.Visibility = Visibility.Visible;
            btnPreviousListArrow.Visibility = Visibility.Visible;
            textBlockCurrentPage.Visibility = Visibility.Visible;
        }
        catch (Exception e)
        {
            BrarerixLogger.LogBook.LogEntry("OnSetButonsVisibility", e);
        }//END TRY
    }

    private void SetButtonsAndViewsInVisible()
    {
        btnNextListArrow.Visibility = Visibility.Collapsed;
        btnPreviousListArrow.Visibility = Visibility.Collapsed;
        textBlockCurrentPage.Visibility = Visibility.Collapsed;
    }

    private void SetButtonsAndViewsVisible()
    {
        // Visibility changes are queued onto the UI thread when called from a background thread.
        if (AppDataContext.IsCallingThreadInBackGround())
        {
            AppDataContext.BeginInvoke(() =>
                {
                    SetButonsVisibility();
                }
            );
            return;
        }//END IF

        SetButonsVisibility();
    }

    private void TextBlock_Loaded(object sender, RoutedEventArgs e)
    {
        var gTextBlock = (sender as TextBlock);
        // Shows the tooltip page text of the constructor's charge, or of the view model's charge
        // when there is none; a charge without ChargeFileCsvData throws here.
        var charge = SelectedCharge == null ? ViewModel.SelectedCharge : SelectedCharge;
        gTextBlock.Text = charge.ChargeFileCsvData.TooltipCurrentPage;
    }

    /// <summary>
    /// Add events
    /// </summary>
    private void ToolBarExportViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        InitializeSelectedCharge();
        if (SelectedCharge == null)
        {
            // When no charge is set yet, the fallback is the main view model resolved from the
            // container.
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            SelectedCharge = viewModel?.SelectedCharge;
        }//END IF

        if (e.PropertyName.Equals("LineChartChanged"))//no highCode here!
        {
            // A line chart change resets zoom and pan before replotting, so the new lines are
            // first shown unzoomed.
            cartesianChart.Zoom = new Size(1, 1);
            cartesianChart.PanOffset = new Point(0, 0);
            ViewModel.OnPlotingLinesChart.Execute(SelectedCharge);//no HighCode here!
            return;
        }//END IF

        if (e.PropertyName.Equals("IsStripLinesEnable"))//no highCode here
        {
            ViewModel.OnAddingStripLines.Execute(SelectedCharge);
            return;
        }//END IF

        if (e.PropertyName.Equals("IsTrackBallEnable"))//no highCode here!
        {
            if (m_ToolBarExportService.ToolBarExportViewModel != null)
            {
                // The toolbar's flag is copied into the chart's view model before the command
                // runs, so the command sees the current toggle state.
                ViewModel.IsTrackBallEnable = m_ToolBarExportService.ToolBarExportViewModel.IsTrackBallEnable;
            }//END IF
            ViewModel.OnEnablingTrackBallChart.Execute(SelectedCharge);//no HighCode here!
            return;
        }//END IF

        if (e.PropertyName.Equals("ShowLegend"))//no highCode here
        {
            ViewModel.OnEnablingLegendCommand.Execute(SelectedCharge);
            return;
        }
    }

    private void TrackBallBehavior_TrackInfoUpdated(object sender, TrackBallInfoEventArgs e)
    {
        var index = 0;
        var strTooltipContent = "";
        var materialWerteBeenden = "";

        // The header is the charge name, or empty when there is no charge or the charge has no
        // name.
        e.Header = string.IsNullOrEmpty(SelectedCharge?.Name) ? "" : SelectedCharge.Name;

        if (e.Context.DataPointInfos.Count <= 0)
        {
            return;
        }//FND IF

        var dataInfo = e.Context?.DataPointInfos[0].DataPoint as CategoricalDataPoint;
        if (currentProject is ABlueSeriesProject)
        {
            // For blue series projects the first point's header line shows a 1-based measurement
            // index, so Index 0 appears as 1; other projects show the point's category under the
            // date-time column header.
            var messIndex = dataInfo.Index;
            messIndex++;
            strTooltipContent = string.Format(DraveLio.Core.Resources.Resources.TextMeasurementDataIndex + ": {0}", messIndex) + "\n";
        }//END IF
        else
        {
            strTooltipContent = string.Format(DraveLio.Core.Resources.Resources.TextDataGridColumnHeaderDateTime + ": {0}", dataInfo.Category) + "\n";
        }//END IF

        foreach (var dataPointInfo in e.Context.DataPointInfos)
        {
            if (dataPointInfo.Series is CategoricalStrokedSeries brarerixSeries)
            {
                var messReiheMaterialId = brarerixSeries.Name;
                // materialWerteBeenden collects handled series names joined by " / ", and a series
                // whose name already appears there is skipped, so each series adds at most one
                // line.
                if (string.IsNullOrEmpty(messReiheMaterialId) || materialWerteBeenden.Contains(messReiheMaterialId))
                {
                    continue;//get out here
                }//END IF
                if (index < e.Context.DataPointInfos.Count)
                {
                    var nachKommaStellen = "0";
                    var materialname = brarerixSeries.LegendSettings.Title;
                    var materialId = ABrarerixMaterial.FindBrarerixMaterialIdFromString(materialname);
                    // Each material's format is looked up once and cached; id -1, or an id without
                    // a default material, gets no entry and keeps the "0" format.
                    if (materialId != -1 && !_dictionaryMaterials.ContainsKey(materialId))
                    {
                        var defaultMaterial = BrarerixHolzListe.GetMaterialObjectByMaterialId(materialId);
                        if (defaultMaterial != null)
                        {
                            _dictionaryMaterials.Add(materialId, defaultMaterial.GetDatatableExcelFormatted(AppDataContext.BrarerixApp.AppAxisGlobalSettings));
                            defaultMaterial.GetNachkommaStellen(AppDataContext.BrarerixApp.AppAxisGlobalSettings);
                        }//END IF
                    }//END IF

                    if (_dictionaryMaterials.TryGetValue(materialId, out var materialFormat))
                    {
                        nachKommaStellen = materialFormat;
                    }//END IF
                    // The point's label text is parsed with float.Parse under the current culture
                    // and then reformatted with the material's format.
                    var dPointValue = float.Parse(dataPointInfo.DataPoint.Label.ToString());
                    materialname = FormatMeasuredDataPoint(materialname, nachKommaStellen, dPointValue);

                    strTooltipContent += materialname;
                    materialWerteBeenden = materialWerteBeenden + messReiheMaterialId + " / ";
                    // The first handled point carries the header line plus its own value, and
                    // every later point shows only its own value, so the combined tooltip has a
                    // single header.
                    if (index == 0)
                    {
                        dataPointInfo.DisplayContent = strTooltipContent;
                    }
                    else
                    {
                        dataPointInfo.DisplayContent = materialname;
                    }//END IF
                    index++;
                }//END IF
            }//END IF
        }//END FOREACH
    }

    private void UpdateChartZoom()
    {
        // Rebuilding the zoom behavior clears every chart behavior, so the trackball command runs
        // right afterwards.
        InitializeChartZoomType();
        ViewModel.OnEnablingTrackBallChart.Execute(SelectedCharge);
    }

    private void ViewModel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Each plot status change refreshes the arrow buttons and the page text for the active
        // charge.
        if (e.PropertyName.Equals("OnLineChartPlotStatusChanged"))
        {
            OnSetButtonVisibility(SelectedCharge == null ? ViewModel.SelectedCharge : SelectedCharge);
        }//END IF
    }
}
