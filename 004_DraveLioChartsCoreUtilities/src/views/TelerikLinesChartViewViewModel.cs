/*
 * Drives a Telerik cartesian line chart for one measurement charge: it turns each measurement
 * series' data-table rows into time- or counter-indexed points, builds one stroked series per
 * visible series and puts each on one of five vertical axes. A plot runs through
 * ExecutePlotLineCharts. It clears the chart and resets the per-axis flags, places sensors on
 * default axes, and converts rows, inserting valueless points across long sampling gaps. It then
 * binds the series and applies the strip-line band, legend, statistics grid and trackball. Legend,
 * trackball and strip-line settings are written into the shared BrarerixApp object, the statistics
 * flag is read and written there, and changes come back through PropertyChanged handlers. When
 * started from a background thread, the plot is re-queued through AppDataContext.BeginInvoke.
 */
using DraveLio.Charts.Core.Utilities.components;
using DraveLio.Charts.Core.Utilities.models;
using DraveLio.Charts.Core.Utilities.Utils;
using DraveLio.Charts.Models.Utils;
using DraveLio.Core.UserControls.Library.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.Utilities;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.NotificationUI.ToastNotification;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Validations;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Telerik.Windows.Controls.ChartView;
using DraveLio.Charts.Models;
using DraveLio.Charts.Core.Utilities.views;

namespace DraveLio.Charts.Core.Utilities.views
{
    public class TelerikLinesChartViewViewModel : BindableBase, IBrarerixRadChartViewViewModel
    {
        /// <summary>
        /// Label format of the DateTime horizontal axis: day, month and two-digit year on one line
        /// and the time of day on a second line.
        /// </summary>
        const string DATETIME_LABEL_FORMAT = "dd.MM.yy\n HH:mm:ss";
        /// <summary>
        /// Property names the series bind to on ChartDataObject; the Value binding is always used,
        /// and the category binding uses DateTime or Index depending on the project's X-axis plot
        /// type.
        /// </summary>
        const string PROPERTY_BINDING_VALUE = nameof(ChartDataObject.Value);
        const string PROPERTY_BINDING_DATETIME = nameof(ChartDataObject.DateTime);
        const string PROPERTY_BINDING_INDEX = nameof(ChartDataObject.Index);

        #region privates
        /// <summary>
        /// Rebuilt on every plot from the newly selected charge, and the chart's ContextMenu is
        /// reassigned from it each time.
        /// </summary>
        ChartContextMenuViewModel m_ChartContextMenuViewModel;
        /// <summary>
        /// One-shot timer that delays the clipboard copy by 100 ms; its tick handler detaches
        /// itself and stops the timer.
        /// </summary>
        DispatcherTimer m_dispatcherTimer = new DispatcherTimer();
        bool m_OnLineChartPlotted;
        /// <summary>
        /// Its tick handler closes the chart context menu and then stops and detaches itself in the
        /// same one-shot way.
        /// </summary>
        DispatcherTimer m_timerOpenContextMenu = new DispatcherTimer();
        bool m_IsTrackBallEnable;
        bool m_IsMeasurementsListEmpty;
        bool m_ShowLegend;
        bool m_IsStripLinesEnable;
        /// <summary>
        /// The single strip-line band shared by every plot; it is added to the chart annotations at
        /// most once, and it is added again after ClearAllLineSeries wipes the annotations.
        /// </summary>
        CartesianPlotBandAnnotation plotBandAnnotation = new CartesianPlotBandAnnotation();
        /// <summary>
        /// Backing value for CurrentSelectedChartPalette; it starts as the Material palette but
        /// reaches the chart only when the property is set.
        /// </summary>
        ChartPalette currentChartPalette = ChartPalettes.Material;
        /// <summary>
        /// Fills the statistics grid when statistics display is enabled.
        /// </summary>
        TelerikBrarerixChartUtilities m_TelerikBrarerixChartUtilities = new TelerikBrarerixChartUtilities();

        #endregion privates

        #region public properties
        /// <summary>
        /// Resolved from DialogIoc in the constructor; plotting reads the series type, the X-axis
        /// plot type and the axis settings from its CurrentProject and BrarerixApp rather than from
        /// this class's CurrentProject.
        /// </summary>
        public DraveLioProViewModel MainViewModel { get; private set; }
        public TelerikLinesChartView ChartView { get; private set; }
        /// <summary>
        /// Set from the Clone result of the constructor's project argument; it is handed to the
        /// external chart window, while the plot reads its project settings from MainViewModel
        /// instead.
        /// </summary>
        public ABrarerixProject CurrentProject { get; set; }
        public ABrarerixApplication BrarerixApp { get; private set; }

        public BrarerixDelegateCommand OpenExternalChartWindowsCommand { get; private set; }
        public BrarerixDelegateCommand ShowAllMeasurmeentsCommand { get; }
        public BrarerixDelegateCommand OnPlotingLinesChart { get; private set; }
        public BrarerixDelegateCommand OnEnablingLegendCommand { get; private set; }
        public BrarerixDelegateCommand OnDrawStripLines { get; private set; }
        /// <summary>
        /// The charge being plotted; ExecutePlotLineCharts replaces it with its parameter, while
        /// the statistics command replaces it only when given a charge.
        /// </summary>
        public ABrarerixCharge SelectedCharge { get; set; }

        public BrarerixDelegateCommand OnEnablingTrackBallChart { get; private set; }
        public BrarerixDelegateCommand OnAddingStripLines { get; private set; }
        public BrarerixDelegateCommand OnAddingStatistics { get; private set; }
        public BrarerixDelegateCommand OnAddAdditionalMaterials { get; private set; }
        public BrarerixDelegateCommand OnImageExportLoaded { get; private set; }
        public BrarerixDelegateCommand OnCopyImageToClipBoard { get; private set; }
        public BrarerixDelegateCommand OnPClearChartCommand { get; private set; }
        public BrarerixDelegateCommand PrintChartViewCommand { get; }



        #endregion public properties

        #region Constructor
        public TelerikLinesChartViewViewModel(TelerikLinesChartView radChartView, ABrarerixProject project)
        {
            // Both values come from Clone results, and the null-conditional chain leaves them null
            // when no project or no selected charge is given.
            this.CurrentProject = project?.Clone() as ABrarerixProject;
            this.SelectedCharge = this.CurrentProject?.SelectedCharge?.Clone() as ABrarerixCharge;

            // Constructor
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            this.MainViewModel = viewModel;
            this.BrarerixApp = MainViewModel?.BrarerixApp;
            // Statistics and legend start from the application-wide settings;
            // EnableDisplayStatistics writes back only when the value differs, so assigning the
            // stored value changes nothing.
            if (this.BrarerixApp != null) {
                this.EnableDisplayStatistics = this.BrarerixApp.EnableDisplayStatistics;
                // ShowLegend is set before ChartView is assigned and before the PropertyChanged
                // handler is attached, so no legend update runs here.
                this.ShowLegend = this.BrarerixApp.ShowLegend;
            }

            this.ChartView = radChartView;
            // The context menu model is built from the charge taken above and attached to the
            // chart; each plot replaces both.
            m_ChartContextMenuViewModel = new ChartContextMenuViewModel(this, SelectedCharge);
            ChartView.cartesianChart.ContextMenu = m_ChartContextMenuViewModel.MainContextMenu;

            // Commands
            OnPClearChartCommand = new BrarerixDelegateCommand(ExecuteOnPClearChartCommand, (obj) => true);
            // Every command except OpenExternalChartWindowsCommand can always execute.
            OnPlotingLinesChart = new BrarerixDelegateCommand(ExecuteOnPlotingLinesChart, (obj) => true);
            OnDrawStripLines = new BrarerixDelegateCommand(ExecuteCommandOnDrawStripLines, (obj) => true);
            OnEnablingTrackBallChart = new BrarerixDelegateCommand(ExecuteCommandOnEnablingTrackBallChart, (obj) => true);
            OnEnablingLegendCommand = new BrarerixDelegateCommand(ExecuteCommandOnEnablingLegend, (obj) => true);
            ShowAllMeasurmeentsCommand = new BrarerixDelegateCommand(ExecuteShowAllMeasurmeentsCommand, (obj) => true);
            OnAddingStripLines = new BrarerixDelegateCommand(ExecuteCommandOnAddingStripLines, (obj) => true);
            OnAddingStatistics = new BrarerixDelegateCommand(ExecuteCommandOnAddingStatistics, (obj) => true);
            OnAddAdditionalMaterials = new BrarerixDelegateCommand(DoExecuteOnAddAdditionalMaterials, (obj) => true);
            OnImageExportLoaded = new BrarerixDelegateCommand(DoExecuteOnExportChartDiagramToImage, (obj) => true);
            OnCopyImageToClipBoard = new BrarerixDelegateCommand(DoExecuteOnCopyImageToClipBoard, (obj) => true);
            // Enabled only while the chart sits in a named window other than the one named
            // EXTERNAL_WINDOWS.
            OpenExternalChartWindowsCommand = new BrarerixDelegateCommand(ExecuteOpenExternalChartWindowsCommand, CanExecuteOpenExternalChartWindowsCommand);
            PrintChartViewCommand = new BrarerixDelegateCommand(ExecutePrintProjectMeasurementDataCommand, (p) => true);

            // Others
            IsTrackBallEnable = MainViewModel.BrarerixApp.IsTrackBallEnable;
            // The handler is attached after ChartView and the trackball state are set, so the
            // initial IsTrackBallEnable assignment neither adds nor removes the trackball; later
            // changes to ShowLegend and IsTrackBallEnable reach the chart through it.
            PropertyChanged += BrarerixRadChartViewViewModel_PropertyChanged;

            // Whenever statistics display is toggled on the shared application object, the
            // statistics command runs with a null parameter, which keeps SelectedCharge and only
            // refreshes the grid.
            if (BrarerixApp != null)
                BrarerixApp.PropertyChanged += (sender, args) => {
                    if (args.PropertyName.Equals(nameof(ABrarerixApplication.EnableDisplayStatistics)))
                        OnAddingStatistics.Execute(null);
                };
        }


        #endregion Constructor

        #region public methods

        /// <summary>
        /// Applies the marker size to BrarerixApp's current project and to this view's
        /// SelectedCharge; the chart is not replotted here.
        /// </summary>
        internal void UpdateSelectedChargeMarkerSize(int markerSize)
        {
            BrarerixApp.CurrentProject.UpdateSelectedChargeMarkerSize(markerSize);

            this.SelectedCharge?.UpdateSelectedChargeMarkerSize(markerSize);
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Add ChartDataObject to our list 
        /// </summary>
        /// <param name="dataSouceListMeasurements"></param>
        /// <param name="dataObject"></param>
        private void AddChartDataObjectToList(List<ChartDataObject> dataSouceListMeasurements, ChartDataObject dataObject)
        {
            // Duplicate detection uses whatever equality ChartDataObject defines; an object not
            // yet in the list goes straight to its end.
            if (!dataSouceListMeasurements.Contains(dataObject))
            {
                dataSouceListMeasurements.Add(dataObject);
            }
            else
            {
                // A duplicate is still appended, but its DateTime becomes the last element's time
                // plus that time's millisecond part plus one: a last time ending in .250 s gives
                // .250 s + 251 ms = .501 s.
                if (dataSouceListMeasurements.Count > 0)
                {
                    var previousItemIndex = dataSouceListMeasurements.Count - 1;
                    var lastElement = dataSouceListMeasurements[previousItemIndex];
                    var currentMilliseconds = lastElement.DateTime.Millisecond;
                    currentMilliseconds++;
                    dataObject.DateTime = lastElement.DateTime.AddMilliseconds(currentMilliseconds);
                    dataSouceListMeasurements.Add(dataObject);
                }
            }
        }

        /// <summary>
        /// Visibility follows the series' IsVisible flag before the series joins the chart's Series
        /// collection.
        /// </summary>
        private void AddLineSeries(CategoricalStrokedSeries lineSeries, ABrarerixMessReihe messReihe)
        {
            lineSeries.Visibility = messReihe.IsVisible ? Visibility.Visible : Visibility.Hidden;
            this.ChartView.cartesianChart.Series.Add(lineSeries);
        }

        /// <summary>
        /// Adding our StripLines to Chart.
        /// </summary>
        /// <param name="charge"></param>
        /// <param name="lineSeries"></param>
        private void AddStripLines(ABrarerixCharge charge, CategoricalStrokedSeries lineSeries)
        {
            // Without a charge nothing is drawn; otherwise the band spans the charge's current
            // strip line from LowerValue to HigherValue on the vertical axis of the given series.
            if (charge == null)
                return;
            var currentStripLines = charge.CurrentStripLine;
            var lower = currentStripLines.LowerValue;
            var higher = currentStripLines.HigherValue;

            this.plotBandAnnotation.Axis = lineSeries.VerticalAxis;
            this.plotBandAnnotation.From = lower;
            this.plotBandAnnotation.To = higher;
            this.plotBandAnnotation.Axis = lineSeries.VerticalAxis;
            // The band color is the series stroke color, read as a SolidColorBrush, with alpha 50
            // of 255, about 20% opacity; the border is blue and 10 wide.
            var result = lineSeries.Stroke as SolidColorBrush;
            Color c = Color.FromArgb(50, result.Color.R, result.Color.G, result.Color.B);
            SolidColorBrush bWith50OpactithToUse = new SolidColorBrush();
            bWith50OpactithToUse.Color = c;

            this.plotBandAnnotation.Fill = bWith50OpactithToUse;
            this.plotBandAnnotation.Stroke = bWith50OpactithToUse;
            this.plotBandAnnotation.Background = bWith50OpactithToUse;
            this.plotBandAnnotation.BorderBrush = Brushes.Blue;
            this.plotBandAnnotation.BorderThickness = new Thickness(10);

            // The same annotation object is reused, so it is added only when the chart does not
            // already hold it; later calls just update its range and colors.
            if (!this.ChartView.cartesianChart.Annotations.Contains(this.plotBandAnnotation))
            {
                this.ChartView.cartesianChart.Annotations.Add(this.plotBandAnnotation);
            }
        }

        private bool CanExecuteOpenExternalChartWindowsCommand(object obj)
        {
            // Returns false when the view has no window, when the window has no name, or when the
            // window is named EXTERNAL_WINDOWS.
            var window = Window.GetWindow(this.ChartView);
            if (string.IsNullOrEmpty(window?.Name))
                return false;
            if (window.Name.Equals("EXTERNAL_WINDOWS"))
                return false;
            return true;
        }

        /// <summary>
        /// Appends the chart point for one data-table row, preceded by a valueless midpoint when
        /// the gap to the previous row exceeds the sampling threshold. The threshold is four times
        /// the spacing of the first two rows. Log and Graph projects insert the midpoint above it,
        /// SD-card and EEPROM projects only above eight times it.
        /// </summary>
        private void CheckIfSampleTimeTooLongAndAddInterpolatedDateTimes(ABrarerixProject project, ABrarerixMessReihe messReihe, List<ChartDataObject> dataSouceListMeasurements, int index)
        {
            var isXAxisPlotTypeDateTime = project.XAxisLineChartPlotType == EChartXAxisPlotType.DateTime;
            var isProjectLogOrGraph = project.GetType() == typeof(BrarerixLogProject) || project.GetType() == typeof(BrarerixGraphProject);
            var isProjectSdCardOrEepromProject = project.GetType() == typeof(BrarerixSDCardProject) || project.GetType() == typeof(BrarerixEEPromProject);
            // The inserted midpoint and the real point both get Index index + 1.
            var nextIndex = index + 1;
            var row = messReihe.MesTabelle.Rows[index];
            DateTime time = (DateTime)row["creationDate"];
            // Rows 0 and 1 are never preceded by a midpoint, because the check needs an index of 2
            // or higher.
            var isCurrentIndexAndAfterGreaterThenZero = index >= 2;
            // Recomputed for every row; a result of 0 or below disables insertion, and the helper
            // also writes SamplingTimeSeconds into the series and the charge.
            var theTimeSampleBetweenTwoPoiint = GetTheTimeSampleBetweenMeasurementPoints(messReihe);
            var isTheTimeSampleToFilterOkToContinue = theTimeSampleBetweenTwoPoiint > 0;

            if (isXAxisPlotTypeDateTime && isCurrentIndexAndAfterGreaterThenZero && isTheTimeSampleToFilterOkToContinue)
            {
                var previousTime = (DateTime)messReihe.MesTabelle.Rows[index - 1]["creationDate"];
                var timeSpan = time - previousTime;
                var totlaSeconds = timeSpan.TotalSeconds;
                // Example: rows 0 and 1 lie 10 s apart, so the threshold is 40 s; in a Log project
                // a 50 s gap inserts a point 25 s after the previous row, and an SD-card project
                // needs more than 320 s. Halving is done on whole seconds, so a 61.8 s gap gives
                // 61 / 2 = 30 s.
                if (totlaSeconds > theTimeSampleBetweenTwoPoiint && isProjectLogOrGraph)
                {
                    var interPolatedTime = previousTime.AddSeconds((int)totlaSeconds / 2);
                    // Value null makes this a point that carries a time but no reading.
                    ChartDataObject interPolatedObj = new ChartDataObject() { DateTime = interPolatedTime, Value = null, Index = nextIndex };
                    AddChartDataObjectToList(dataSouceListMeasurements, interPolatedObj);
                }
                else if (totlaSeconds > (8 * theTimeSampleBetweenTwoPoiint) && isProjectSdCardOrEepromProject)
                {
                    var interPolatedTime = previousTime.AddSeconds((int)totlaSeconds / 2);
                    ChartDataObject interPolatedObj = new ChartDataObject() { DateTime = interPolatedTime, Value = null, Index = nextIndex };
                    AddChartDataObjectToList(dataSouceListMeasurements, interPolatedObj);
                }
            }
            // First our data Point value.
            var materialValueNullable = (float?)row[messReihe.MaterialIdJsonName];

            if (materialValueNullable.HasValue && float.IsNaN(materialValueNullable.Value))
                materialValueNullable = null;

            // The conditional just copies the nullable value, so a null reading stays null.
            ChartDataObject obj = new ChartDataObject() { DateTime = time, Value = materialValueNullable == null ? null : materialValueNullable.Value, Index = nextIndex };
            AddChartDataObjectToList(dataSouceListMeasurements, obj);
        }

        /// <summary>
        /// Removing all ChartSeries and all ChartAnnotation
        /// </summary>
        private void ClearAllLineSeries()
        {
            // Besides emptying series, legend items and annotations, all five Y axes are reset:
            // both their flags are cleared, and each is collapsed and untitled. Default axis
            // placement in the plot depends on these IsSeriesAlreadyPlot flags starting false.
            this.ChartView.cartesianChart.Series.Clear();
            this.ChartView.cartesianChart.LegendItems.Clear();
            this.ChartView.cartesianChart.Annotations.Clear();

            this.ChartView.Y_VERTICAL_LEFT_AXIS_01.IsCustomBorderColorAlreadySet = false;
            this.ChartView.Y_VERTICAL_LEFT_AXIS_02.IsCustomBorderColorAlreadySet = false;

            this.ChartView.Y_VERTICAL_LEFT_AXIS_03.IsCustomBorderColorAlreadySet = false;
            this.ChartView.Y_VERTICAL_RIGHT_AXIS_01.IsCustomBorderColorAlreadySet = false;
            this.ChartView.Y_VERTICAL_RIGHT_AXIS_02.IsCustomBorderColorAlreadySet = false;

            this.ChartView.Y_VERTICAL_LEFT_AXIS_01.IsSeriesAlreadyPlot = false;
            this.ChartView.Y_VERTICAL_LEFT_AXIS_02.IsSeriesAlreadyPlot = false;
            this.ChartView.Y_VERTICAL_LEFT_AXIS_03.IsSeriesAlreadyPlot = false;
            this.ChartView.Y_VERTICAL_RIGHT_AXIS_01.IsSeriesAlreadyPlot = false;
            this.ChartView.Y_VERTICAL_RIGHT_AXIS_02.IsSeriesAlreadyPlot = false;

            this.ChartView.Y_VERTICAL_LEFT_AXIS_01.Visibility = Visibility.Collapsed;
            this.ChartView.Y_VERTICAL_LEFT_AXIS_02.Visibility = Visibility.Collapsed;
            this.ChartView.Y_VERTICAL_LEFT_AXIS_03.Visibility = Visibility.Collapsed;
            this.ChartView.Y_VERTICAL_RIGHT_AXIS_01.Visibility = Visibility.Collapsed;
            this.ChartView.Y_VERTICAL_RIGHT_AXIS_02.Visibility = Visibility.Collapsed;

            this.ChartView.Y_VERTICAL_LEFT_AXIS_01.Title = "";
            this.ChartView.Y_VERTICAL_LEFT_AXIS_02.Title = "";
            this.ChartView.Y_VERTICAL_LEFT_AXIS_03.Title = "";
            this.ChartView.Y_VERTICAL_RIGHT_AXIS_01.Title = "";
            this.ChartView.Y_VERTICAL_RIGHT_AXIS_02.Title = "";
        }

        private void ConvertDataTableMeasurementsPointsToDataPoints(ABrarerixProject selectedProject, ABrarerixCharge charge, ABrarerixMessReihe messReihe, string materialNameJsonId, CategoricalStrokedSeries lineSeries)
        {
            Guards.AgainstNull(selectedProject);
            Guards.AgainstNull(charge);
            Guards.AgainstNull(messReihe);

            lineSeries.Name = materialNameJsonId;
            var dataSouceListMeasurements = new List<ChartDataObject>();

            // Only rows of the selected start/end pair are converted, from StartIndex inclusive to
            // EndIndex exclusive; equal indices give the series an empty list.
            var selectdStartEndIndex = charge.ChargeFileCsvData.SelectedStartEndIndex;
            var startEndIndex = charge.ChargeFileCsvData.StartEndPoints[selectdStartEndIndex];
            int startIndex = startEndIndex.StartIndex;
            int endIndex = startEndIndex.EndIndex;

            for (int index = startIndex; index < endIndex; index++)
            {
                CheckIfSampleTimeTooLongAndAddInterpolatedDateTimes(selectedProject, messReihe, dataSouceListMeasurements, index);
            }

            // The list becomes ItemsSource only after every row has been added to it.
            lineSeries.Visibility = Visibility.Visible;
            lineSeries.ItemsSource = dataSouceListMeasurements;
        }

        /// <summary>
        /// Runs once per copy command. It detaches itself and stops the timer, clears all toasts,
        /// gives the chart a 1-pixel gray border, and copies the main border element to the
        /// clipboard, passing the hosting window.
        /// </summary>
        private void dispatcherMainDispachter_Tick(object sender, EventArgs e)
        {
            m_dispatcherTimer.Tick -= new EventHandler(dispatcherMainDispachter_Tick);
            m_dispatcherTimer.Stop();

            ViewModelToastNotification.Instance.RemoveAllToastCommand.Execute(null);
            var currentSelectedTab = DialogViewsState.CH17Views.TabControlMainUI.SelectedItem;

            ChartView.BorderBrush = Brushes.Gray;
            ChartView.BorderThickness = new Thickness(1);

            var window = Window.GetWindow(ChartView);
            ChartRadViewUtils.CopyUIElementToClipboard(this.ChartView.BorderMainChartView, window);
        }

        /// <summary>
        /// With statistics display on, the grid is filled for SelectedCharge, or for the main view
        /// model's charge when none is set; with it off, the grid is bound to an empty table view
        /// and collapsed.
        /// </summary>
        private void DisplayMeasurementDataStatistics()
        {
            if (MainViewModel.BrarerixApp.EnableDisplayStatistics)
            {
                m_TelerikBrarerixChartUtilities.DoExecuteOnRadGridViewStatistics(MainViewModel, SelectedCharge ?? MainViewModel?.SelectedCharge, this.ChartView.GridViewStatistics, MainViewModel.BrarerixApp.EnableDisplayStatistics);
                this.ChartView.GridViewStatistics.Visibility = Visibility.Visible;
            }
            else
            {
                DataTable ds = new DataTable();
                this.ChartView.GridViewStatistics.ItemsSource = ds.AsDataView();
                this.ChartView.GridViewStatistics.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Awaits the add-sensor-values service and then replots SelectedCharge so the new values
        /// can be shown.
        /// </summary>
        private async void DoExecuteOnAddAdditionalMaterials(object parameterObject)
        {
            await DialogIoc.Instance.Resolve<IAddAdditionalSensorValuesService>().DoExecuteOnAddNewSensorValues();
            OnPlotingLinesChart.Execute(SelectedCharge);
        }

        /// <summary>
        /// The copy itself happens on the timer tick 100 ms later, on the dispatcher thread.
        /// </summary>
        private void DoExecuteOnCopyImageToClipBoard(object obj)
        {
            m_dispatcherTimer.Interval = new TimeSpan(days: 0, hours: 0, minutes: 0, seconds: 0, milliseconds: 100);
            m_dispatcherTimer.Tick += new EventHandler(dispatcherMainDispachter_Tick);
            m_dispatcherTimer.Start();
        }

        /// <summary>
        /// Toasts are cleared first, then the chart's main border element is passed to the export
        /// helper together with the text Line-Chart.
        /// </summary>
        private void DoExecuteOnExportChartDiagramToImage(object obj)
        {
            ViewModelToastNotification.Instance.RemoveAllToastCommand.Execute(null);
            ChartRadViewUtils.ExportChartDiagramToImage(MainViewModel, ChartView.BorderMainChartView, "Line-Chart", null, null);
        }

        /// <summary>
        /// Called by the trackball command, by the IsTrackBallEnable change handler and at the end
        /// of each plot.
        /// </summary>
        private void EnableOrDisableTrackBall()
        {
            if (IsTrackBallEnable)
                this.ChartView.AddChartTrackBall();
            else this.ChartView.RemoveChartTrackBall();
        }

        /// <summary>
        /// A parameter that is not a charge, such as the null sent by the BrarerixApp handler,
        /// leaves SelectedCharge as it is.
        /// </summary>
        private void ExecuteCommandOnAddingStatistics(object parameter)
        {
            ABrarerixCharge charge = parameter as ABrarerixCharge;

            if (charge != null)
                this.SelectedCharge = charge;
            DisplayMeasurementDataStatistics();
        }

        private void ExecuteCommandOnAddingStripLines(object parameter)
        {
            OnExecuteCommandOnAddingStringLineHelperFcn();
        }

        private void ExecuteCommandOnDrawStripLines(object obj)
        {

        }

        private void ExecuteCommandOnEnablingLegend(object obj)
        {
            ChartUtilities.UpdateDisplayChartViewLegend(ChartView, this);
        }

        private void ExecuteCommandOnEnablingTrackBallChart(object obj)
        {
            EnableOrDisableTrackBall();
        }

        private void ExecuteOnPClearChartCommand(object obj)
        {
            ClearAllLineSeries();
        }

        /// <summary>
        /// When AppDataContext reports a background thread, the plot is queued through
        /// AppDataContext.BeginInvoke instead of running inline, because it works on WPF chart
        /// controls.
        /// </summary>
        private void ExecuteOnPlotingLinesChart(object parameter)
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    ExecutePlotLineCharts(parameter);
                }));
            }
            else ExecutePlotLineCharts(parameter);
        }

        /// <summary>
        /// Uses the same thread routing as plotting; the external window receives Clone results of
        /// BrarerixApp, this view's CurrentProject and SelectedCharge.
        /// </summary>
        private async void ExecuteOpenExternalChartWindowsCommand(object obj)
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                await AppDataContext.BeginInvoke(new Action(() =>
                {
                    DialogIoc.Instance.Resolve<IShowExternalChartDiagramService>().DisplayExternalWindowDiagram(
                    BrarerixApp.Clone(),
                    CurrentProject?.Clone() as ABrarerixProject,
                    SelectedCharge?.Clone() as ABrarerixCharge);
                }));
            }
            else
            {
                DialogIoc.Instance.Resolve<IShowExternalChartDiagramService>().DisplayExternalWindowDiagram(
                BrarerixApp.Clone(),
                CurrentProject?.Clone() as ABrarerixProject,
                SelectedCharge?.Clone() as ABrarerixCharge);
            }
        }

        /// <summary>
        /// Full replot, and its order matters. ClearAllLineSeries resets the per-axis flags that
        /// SetDefaultLocationOfCurrentMessreihen then reads to pick free axes. The strip-line band
        /// is placed only after all series are in the chart, because the band searches the Series
        /// collection.
        /// </summary>
        private void ExecutePlotLineCharts(object parameter)
        {
            // A parameter that is not an ABrarerixCharge clears SelectedCharge.
            SelectedCharge = parameter as ABrarerixCharge;
            ResetChartViewZoom();
            // These assignments pull the stored settings; IsTrackBallEnable raises PropertyChanged
            // on every assignment, which already adds or removes the trackball here.
            IsStripLinesEnable = BrarerixApp.IsStripLinesEnable;
            IsTrackBallEnable = BrarerixApp.IsTrackBallEnable;

            SelectedCharge?.ChartColorFactory?.SetAllColorAsNonSelected();

            // Old menu items are cleared before a new context menu model for the new charge
            // replaces the menu.
            if (ChartView.cartesianChart.ContextMenu != null)
                ChartView.cartesianChart.ContextMenu.Items.Clear();

            m_ChartContextMenuViewModel = new ChartContextMenuViewModel(this, SelectedCharge);
            ChartView.cartesianChart.ContextMenu = m_ChartContextMenuViewModel.MainContextMenu;

            ClearAllLineSeries();

            SetDefaultLocationOfCurrentMessreihen(SelectedCharge);
            SelectedCharge?.InitializeStandardMessReihenColors();

            // Set the main chart title.
            if (SelectedCharge != null && string.IsNullOrEmpty(SelectedCharge.ChartAxisModel?.MainTitleChartArea))
                SelectedCharge.ChartAxisModel.MainTitleChartArea = MainViewModel?.CurrentProject?.CustomNameSelectedProject ?? "";

            // With no charge the chart stays cleared and nothing further is drawn.
            if (SelectedCharge == null)
                return;

            // Series are visited in order of their sensor's YAxisLocation; this lazily ordered
            // sequence is enumerated again by MarkListMeasurementsAsEmpty after the loop.
            var allMessreihen = SelectedCharge?.ChargeFileCsvData?.ListeMessReihen?.OrderBy(messreihe => messreihe.Sensor.YAxisLocation);
            if (allMessreihen == null)
                return;

            foreach (var messReihe in allMessreihen)
            {
                var materialIdJsonName = messReihe.MaterialIdJsonName;
                // Only series whose MaterialIdJsonName contains matIDR or matIDL are plotted;
                // alternated and hidden series, and series with material Id 1, are skipped too.
                if (!materialIdJsonName.Contains("matIDR") && !materialIdJsonName.Contains("matIDL"))
                    continue;

                if (messReihe.IsAlternatedMessPoints || !messReihe.IsVisible) continue;
                if (messReihe.Sensor.Material.Id == 1) continue;

                // Stays a plain LineSeries when SeriesType matches none of the branches. That
                // series then lacks IBrarerixSeries, and the color call below receives null.
                CategoricalStrokedSeries lineSeries = new LineSeries();
                // SeriesType comes from MainViewModel.CurrentProject; each Brarerix series type
                // also receives its MessReihe.
                if (MainViewModel.CurrentProject.SeriesType == EChartSeriesType.Line)
                {
                    lineSeries = new BrarerixLineSeries();
                    (lineSeries as BrarerixLineSeries).MessReihe = messReihe;
                }
                else if (MainViewModel.CurrentProject.SeriesType == EChartSeriesType.StepLine)
                {
                    lineSeries = new BrarerixStepLinesSeries();
                    (lineSeries as BrarerixStepLinesSeries).MessReihe = messReihe;
                }
                else if (MainViewModel.CurrentProject.SeriesType == EChartSeriesType.FastLine)
                {
                    lineSeries = new BrarerixFastLineSeries();
                    (lineSeries as BrarerixFastLineSeries).MessReihe = messReihe;
                }
                else if (MainViewModel.CurrentProject.SeriesType == EChartSeriesType.Area)
                {
                    lineSeries = new BrarerixAreaSeries();
                    (lineSeries as BrarerixAreaSeries).MessReihe = messReihe;
                }

                lineSeries.Visibility = Visibility.Visible;
                
                // Important
                // Method call is essential
                ConvertDataTableMeasurementsPointsToDataPoints(MainViewModel.CurrentProject, SelectedCharge, messReihe, materialIdJsonName, lineSeries);

                // Width, color and marker size are applied from the charge once ItemsSource is
                // set.
                ChartUtilities.SetSeriesLineWidth(SelectedCharge, lineSeries);
                ChartUtilities.SetLineSeriesColor(SelectedCharge, lineSeries as IBrarerixSeries);
                ChartUtilities.SetSeriesMarkerSize(SelectedCharge, lineSeries);
                var seriesName = messReihe.GetFriendlySeriesNameByGivenSensor(MainViewModel.BrarerixApp.AppAxisGlobalSettings.IsDisplayAxisLocation);

                // Left01 is used when the sensor's location matches none of the five cases; each
                // matched case also flags its axis as plotted.
                var yAxisLocation = EYAxisLocation.Left01;
                var lineSeriesVertAxis = ChartView.Y_VERTICAL_LEFT_AXIS_01;
                var yAxis = SelectedCharge.ChartAxisModel.YLeftAxis01;
                if (messReihe.Sensor.YAxisLocation == EYAxisLocation.Left01)
                {
                    yAxisLocation = EYAxisLocation.Left01;
                    yAxis = SelectedCharge.ChartAxisModel.YLeftAxis01;
                    lineSeriesVertAxis = ChartView.Y_VERTICAL_LEFT_AXIS_01;
                    lineSeriesVertAxis.IsSeriesAlreadyPlot = true;
                }
                else if (messReihe.Sensor.YAxisLocation == EYAxisLocation.Left02)
                {
                    yAxisLocation = EYAxisLocation.Left02;
                    yAxis = SelectedCharge.ChartAxisModel.YLeftAxis02;
                    lineSeriesVertAxis = ChartView.Y_VERTICAL_LEFT_AXIS_02;
                    lineSeriesVertAxis.IsSeriesAlreadyPlot = true;
                }
                else if (messReihe.Sensor.YAxisLocation == EYAxisLocation.Left03)
                {
                    yAxis = SelectedCharge.ChartAxisModel.YLeftAxis03;
                    yAxisLocation = EYAxisLocation.Left03;
                    lineSeriesVertAxis = ChartView.Y_VERTICAL_LEFT_AXIS_03;
                    lineSeriesVertAxis.IsSeriesAlreadyPlot = true;
                }
                else if (messReihe.Sensor.YAxisLocation == EYAxisLocation.Right01)
                {
                    yAxis = SelectedCharge.ChartAxisModel.YRightAxis01;
                    yAxisLocation = EYAxisLocation.Right01;
                    lineSeriesVertAxis = ChartView.Y_VERTICAL_RIGHT_AXIS_01;
                    lineSeriesVertAxis.IsSeriesAlreadyPlot = true;
                }
                else if (messReihe.Sensor.YAxisLocation == EYAxisLocation.Right02)
                {
                    yAxisLocation = EYAxisLocation.Right02;
                    yAxis = SelectedCharge.ChartAxisModel.YRightAxis02;
                    lineSeriesVertAxis = ChartView.Y_VERTICAL_RIGHT_AXIS_02;
                    lineSeriesVertAxis.IsSeriesAlreadyPlot = true;
                }

                // SetLineSeriesAndVerticalAxisColors reads lineSeries.VerticalAxis, so it runs
                // after UpdateLineSeriesAxis has been given the chosen axis.
                ChartUtilities.UpdateLineSeriesAxis(ChartView, lineSeries, lineSeriesVertAxis, messReihe);
                ChartUtilities.SetLineSeriesAndVerticalAxisColors(SelectedCharge.ChartColorFactory, lineSeries, lineSeries.VerticalAxis as GLinearAxis, messReihe);

                ChartUtilities.SetVerticalAxisYLabel(seriesName, SelectedCharge, lineSeries, messReihe);
                // The bindings, which also replace the chart's horizontal axis, are set before the
                // series is added to the chart.
                SetLineChartPropertyAndValueDataBindings(MainViewModel.CurrentProject, SelectedCharge, lineSeries, messReihe);
                ChartUtilities.UpdateYAxisMinimumAndMaximum(SelectedCharge, messReihe, yAxisLocation, lineSeries, yAxis);
                AddLineSeries(lineSeries, messReihe);
                ChartUtilities.SetYVerticalAxisLabelFormat(lineSeries, messReihe);
                ChartUtilities.UpdateStripLines(SelectedCharge, messReihe, yAxis, yAxisLocation);
            }

            // Adding chart axis lines
            OnExecuteCommandOnAddingStringLineHelperFcn();

            ChartUtilities.DisplayOrHideChartGrid(ChartView.brarerixCartesianChartGrid);
            ChartUtilities.SetXAxisMaximumLabelCount(ChartView);
            // The legend position is updated before SetChartTitle, which takes
            // ChartView.LegendPosition as an argument.
            ChartView.OnExecuteUpdateLegendPosition();
            ChartUtilities.SetChartTitle(MainViewModel.CurrentProject, SelectedCharge, ChartView.TextBlockChartTitle, ChartView.LegendPosition);
            ChartUtilities.ChangeVerticalYAxisLabel(ChartView, SelectedCharge);
            DisplayMeasurementDataStatistics();
            ChartUtilities.UpdateDisplayChartViewLegend(ChartView, this);
            ChartUtilities.UpdateXAxisMinimumAndMaximum(ChartView, SelectedCharge);
            m_ChartContextMenuViewModel.UpdateSelectedXYAxisEigenschaften();
            // Once drawing is done, the busy indicator and progress dialog are hidden and the
            // plotting flag is cleared.
            DialogViewsState.DisableRadBusyIndicator();
            MainViewModel.IsChartPlottingStarted = false;
            DialogViewsState.MainProgressDialog.Visibility = Visibility.Collapsed;
            EnableOrDisableTrackBall();
            // Flipping the flag gives it a new value on every completed plot, so listeners can
            // react to each plot rather than to a particular value.
            this.OnLineChartPlotStatusChanged = !this.OnLineChartPlotStatusChanged;
            MarkListMeasurementsAsEmpty(allMessreihen);
        }

        private void ExecutePrintProjectMeasurementDataCommand(object obj)
        {
            // The busy indicator is shown around the print call for the main cartesian chart.
            DialogViewsState.EnableRadBusyIndicator(true, null);
            PrinterUtilities.SendToPrinter(this.ChartView.MainCartesianChart);
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Marks every series of the charge visible and replots; with no charge or no series list
        /// it does nothing.
        /// </summary>
        private void ExecuteShowAllMeasurmeentsCommand(object obj)
        {
            var allMessreihen = SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;
            if (allMessreihen == null)
                return;

            foreach (var messReihe in allMessreihen)
            {
                messReihe.IsVisible = true;
            }
            OnPlotingLinesChart.Execute(SelectedCharge);
        }

        /// <summary>
        /// Label spacing of the counter axis: the selected row range divided by the label limit
        /// (MaxAnzahlXLabel, or 30 when that is unavailable), never below 1. For example, 900 rows
        /// with a limit of 30 give 30, and 20 rows give 0, which is raised to 1.
        /// </summary>
        private int GetMajorTickInterval(ABrarerixCharge charge)
        {
            int? maxXLabelCount = this.MainViewModel?.BrarerixApp?.AppAxisGlobalSettings?.MaxAnzahlXLabel ?? 30;
            var selectdStartEndIndex = charge.ChargeFileCsvData.SelectedStartEndIndex;
            var startEndIndex = charge.ChargeFileCsvData.StartEndPoints[selectdStartEndIndex];
            int startIndex = startEndIndex.StartIndex;
            int endIndex = startEndIndex.EndIndex;
            int labelInterval = Math.Abs(endIndex - startIndex) / maxXLabelCount.Value;
            if (labelInterval <= 1)
                labelInterval = 1;
            return labelInterval;
        }

        /// <summary>
        /// Returns four times the time between rows 0 and 1, or 0 when the table has two rows or
        /// fewer. When rows are present, the result is also stored on the series and on
        /// SelectedCharge.
        /// </summary>
        private double GetTheTimeSampleBetweenMeasurementPoints(ABrarerixMessReihe messReihe)
        {
            var charge = SelectedCharge;
            var rowsCount = messReihe.MesTabelle.Rows.Count;
            double totlaSeconds = 0;
            if (rowsCount > 2) {
                DateTime timeFirst = (DateTime)messReihe.MesTabelle.Rows[1]["creationDate"];
                DateTime timeSecond = (DateTime)messReihe.MesTabelle.Rows[0]["creationDate"];
                var timeSpan = timeFirst - timeSecond;
                totlaSeconds = timeSpan.TotalSeconds;
                totlaSeconds = 4 * totlaSeconds;
                messReihe.SamplingTimeSeconds = totlaSeconds;
                if (charge != null)
                    charge.SamplingTimeSeconds = totlaSeconds;
            }
            return totlaSeconds;
        }

        /// <summary>
        /// Sets IsMeasurementsListEmpty when every series with a valid material is hidden;
        /// visibleList collects the hidden ones. With no valid series both counts are 0, so the
        /// flag becomes true.
        /// </summary>
        private void MarkListMeasurementsAsEmpty(IOrderedEnumerable<ABrarerixMessReihe> allMessreihen)
        {
            var listReal = allMessreihen.Where(elem => elem?.Sensor?.Material != null).Where(elem => elem.Sensor.Material.IsValidBrarerixMaterialId());
            var visibleList = listReal
                .Where(elem => elem != null)
                .Where(elem => !elem.IsVisible)
                .ToList();

            if (visibleList != null && listReal.Count() == visibleList.Count())
                this.IsMeasurementsListEmpty = true;
            else this.IsMeasurementsListEmpty = false;
        }

        /// <summary>
        /// Places or removes the strip-line band. It does nothing without a charge, CSV data or
        /// current strip line, and it removes the band when strip lines are disabled in
        /// BrarerixApp.
        /// </summary>
        private void OnExecuteCommandOnAddingStringLineHelperFcn()
        {
            var isChatAreaShowStates = this.BrarerixApp.IsStripLinesEnable;

            var charge = SelectedCharge;
            if (charge == null || charge.ChargeFileCsvData == null)
                return;
            if (isChatAreaShowStates == false)
            {
                this.ChartView.cartesianChart.Annotations.Remove(this.plotBandAnnotation);
                return;
            }

            var currentStripLines = SelectedCharge.CurrentStripLine;
            if (currentStripLines == null)
                return;

            GLinearAxis verticalAxis = null;
            CategoricalStrokedSeries lineSeries = null;

            var seriesCollectionOfDiagram = this.ChartView.cartesianChart.Series;
            // The loop stops at the first series whose vertical axis name matches the strip line's
            // YAxisLocation; when none matches, the last series examined is used.
            if (seriesCollectionOfDiagram.Count > 0)
            {
                foreach (var splineAreaSeriesElement in seriesCollectionOfDiagram)
                {
                    // Every series the chart plots (line, step line, fast line, area) is stroked.
                    lineSeries = splineAreaSeriesElement as CategoricalStrokedSeries;
                    // Each series' VerticalAxis is read as a GLinearAxis and matched by its Name.
                    verticalAxis = lineSeries.VerticalAxis as GLinearAxis;
                    bool isVertLeft01 = verticalAxis.Name.Equals("Y_VERTICAL_LEFT_AXIS_01");
                    if (currentStripLines.YAxisLocation == EYAxisLocation.Left01 && isVertLeft01)
                        break;

                    isVertLeft01 = verticalAxis.Name.Equals("Y_VERTICAL_LEFT_AXIS_02");
                    if (currentStripLines.YAxisLocation == EYAxisLocation.Left02 && isVertLeft01)
                        break;

                    isVertLeft01 = verticalAxis.Name.Equals("Y_VERTICAL_LEFT_AXIS_03");
                    if (currentStripLines.YAxisLocation == EYAxisLocation.Left03 && isVertLeft01)
                        break;

                    isVertLeft01 = verticalAxis.Name.Equals("Y_VERTICAL_RIGHT_AXIS_01");
                    if (currentStripLines.YAxisLocation == EYAxisLocation.Right01 && isVertLeft01)
                        break;

                    isVertLeft01 = verticalAxis.Name.Equals("Y_VERTICAL_RIGHT_AXIS_02");
                    if (currentStripLines.YAxisLocation == EYAxisLocation.Right02 && isVertLeft01)
                        break;
                }
            }
            AddStripLines(charge, lineSeries);
        }

        /// <summary>
        /// Closes the context menu, then stops and detaches itself so it fires once per start.
        /// </summary>
        private void OnTimerOpenContextMenu_Tick(object sender, EventArgs e)
        {
            this.ChartView.cartesianChart.ContextMenu.IsOpen = false;

            m_timerOpenContextMenu.Stop();
            m_timerOpenContextMenu.Tick -= new EventHandler(OnTimerOpenContextMenu_Tick);
        }

        /// <summary>
        /// A zoom of 1 by 1 and a pan offset of 0,0 return the chart to its unzoomed view before
        /// each plot.
        /// </summary>
        private void ResetChartViewZoom()
        {
            this.ChartView.cartesianChart.Zoom = new Size(1, 1);
            this.ChartView.cartesianChart.PanOffset = new Point(0, 0);
        }

        // Set a default Y axis location for each measurement series
        private void SetDefaultLocationOfCurrentMessreihen(ABrarerixCharge selectedCharge)
        {
            // Each series is placed only once, guarded by IsVerticalAxisInitializedForFirstTime,
            // so later plots keep the locations set earlier.
            if (null == selectedCharge)
                return;

            // First step search for the pressure sensor firstly put them on another axis
            foreach (var messReihe in selectedCharge.ChargeFileCsvData.ListeMessReihen)
            {
                // Only the first unplaced series whose unit is mbar, in any letter case, goes
                // through pressure placement; the loop breaks after it.
                if (!messReihe.IsVerticalAxisInitializedForFirstTime)
                {
                    if (messReihe.Sensor.Material.Unit.ToLower().Equals("mbar"))
                    {
                        UpdatePressureSensorYLocation(messReihe.Sensor);
                        messReihe.IsVerticalAxisInitializedForFirstTime = true;
                        break;
                    }
                }
            }

            // Second step set all sensor not in pressure sensor
            foreach (var messReihe in selectedCharge.ChargeFileCsvData.ListeMessReihen)
            {
                // Every series still unplaced, including any further mbar series, gets a free
                // axis.
                if (!messReihe.IsVerticalAxisInitializedForFirstTime)
                {
                    UpdateFreeSensorYAxisLocation(messReihe.Sensor);
                    messReihe.IsVerticalAxisInitializedForFirstTime = true;
                }
            }
        }

        /// <summary>
        /// The value binding is always set; the category binding and a new horizontal axis depend
        /// on the X-axis plot type. Each series call replaces the chart's horizontal axis, so the
        /// last plotted series decides it.
        /// </summary>
        private void SetLineChartPropertyAndValueDataBindings(IBrarerixProject project, ABrarerixCharge charge, CategoricalStrokedSeries lineSeries, ABrarerixMessReihe messReihe)
        {
            var majorTickInterval = this.GetMajorTickInterval(charge);
            lineSeries.ValueBinding = new PropertyNameDataPointBinding() { PropertyName = PROPERTY_BINDING_VALUE };
            var plotType = project.XAxisLineChartPlotType;

            switch (plotType)
            {
                case EChartXAxisPlotType.DateTime:
                    {
                        lineSeries.CategoryBinding = new PropertyNameDataPointBinding() { PropertyName = PROPERTY_BINDING_DATETIME };
                        var axis = new DateTimeContinuousAxis();
                        axis.LabelFitMode = Telerik.Charting.AxisLabelFitMode.None;
                        axis.LabelFormat = DATETIME_LABEL_FORMAT;
                        this.ChartView.cartesianChart.HorizontalAxis = axis;
                    }
                    break;

                case EChartXAxisPlotType.Counter:
                    {
                        lineSeries.CategoryBinding = new PropertyNameDataPointBinding() { PropertyName = PROPERTY_BINDING_INDEX };
                        var axis = new CategoricalAxis();
                        axis.LabelFitMode = Telerik.Charting.AxisLabelFitMode.None;
                        axis.MajorTickInterval = majorTickInterval;
                        this.ChartView.cartesianChart.HorizontalAxis = axis;
                    }
                    break;
                // Any other plot type leaves the category binding and the horizontal axis
                // untouched.
                default:
                    return;
            }
        }

        /// <summary>
        /// Left02 is set first and kept when every later branch fails. Absolute air-pressure,
        /// air-temperature and relative-humidity materials go to fixed axes. Other sensors take the
        /// first unflagged axis in the order Left01, Left02, Left03, Right01, Right02. With Left01
        /// and Left02 flagged, a sensor lands on Left03 and flags it.
        /// </summary>
        private void UpdateFreeSensorYAxisLocation(ASensor sensor)
        {
            sensor.SetSensorYAxisLocation(EYAxisLocation.Left02);

            if (sensor.Material.IsAbsoluterLuftdruckSensor())
            {
                sensor.SetSensorYAxisLocation(EYAxisLocation.Right01);
                ChartView.Y_VERTICAL_RIGHT_AXIS_01.IsSeriesAlreadyPlot = true;
            }
            else if (sensor.Material.IsLufttemperaturSensor())
            {
                sensor.SetSensorYAxisLocation(EYAxisLocation.Left01);
                ChartView.Y_VERTICAL_LEFT_AXIS_01.IsSeriesAlreadyPlot = true;
            }
            else if (sensor.Material.IsRelativeLuftFeuchteSensor())
            {
                sensor.SetSensorYAxisLocation(EYAxisLocation.Left02);
                ChartView.Y_VERTICAL_LEFT_AXIS_01.IsSeriesAlreadyPlot = true;
            }
            else if (!ChartView.Y_VERTICAL_LEFT_AXIS_01.IsSeriesAlreadyPlot)
            {
                sensor.SetSensorYAxisLocation(EYAxisLocation.Left01);
                ChartView.Y_VERTICAL_LEFT_AXIS_01.IsSeriesAlreadyPlot = true;
            }
            else if (!ChartView.Y_VERTICAL_LEFT_AXIS_02.IsSeriesAlreadyPlot)
            {
                sensor.SetSensorYAxisLocation(EYAxisLocation.Left02);
                ChartView.Y_VERTICAL_LEFT_AXIS_02.IsSeriesAlreadyPlot = true;
            }
            else if (!ChartView.Y_VERTICAL_LEFT_AXIS_03.IsSeriesAlreadyPlot)
            {
                sensor.SetSensorYAxisLocation(EYAxisLocation.Left03);
                ChartView.Y_VERTICAL_LEFT_AXIS_03.IsSeriesAlreadyPlot = true;
            }
            else if (!ChartView.Y_VERTICAL_RIGHT_AXIS_01.IsSeriesAlreadyPlot)
            {
                sensor.SetSensorYAxisLocation(EYAxisLocation.Right01);
                ChartView.Y_VERTICAL_RIGHT_AXIS_01.IsSeriesAlreadyPlot = true;
            }
            else if (!ChartView.Y_VERTICAL_RIGHT_AXIS_02.IsSeriesAlreadyPlot)
            {
                sensor.SetSensorYAxisLocation(EYAxisLocation.Right02);
                ChartView.Y_VERTICAL_RIGHT_AXIS_02.IsSeriesAlreadyPlot = true;
            }
        }

        /// <summary>
        /// A sensor whose unit is non-empty and equals mbar, ignoring case, moves to Right01; any
        /// other sensor keeps its location.
        /// </summary>
        private void UpdatePressureSensorYLocation(ASensor sensor)
        {
            if (null != sensor.Material &&
                !string.IsNullOrEmpty(sensor.Material.Unit) &&
                sensor.Material.Unit.ToLower().Equals("mbar"))
            {
                sensor.SetSensorYAxisLocation(EYAxisLocation.Right01);
                ChartView.Y_VERTICAL_LEFT_AXIS_01.IsSeriesAlreadyPlot = true;
            }
        }

        /// <summary>
        /// Initialize the min,max and 'radioInterval' Values off all StripLines
        /// </summary>
        /// <param name="selectedCharge"></param>
        /// <param name="messReihe"></param>
        /// <param name="yAxis"></param>
        /// <param name="yAxisLocation"></param>
        private void UpdateStripLines(ABrarerixCharge selectedCharge, ABrarerixMessReihe messReihe, YAxis yAxis, EYAxisLocation yAxisLocation)
        {
            if ((messReihe?.Statistics) == null)
                return;

            // The band is 3% either side of the mean, so a mean of 100 gives 97 to 103. New strip
            // lines are created only when the axis has none, with Minimum at 0.5% of the
            // statistics minimum and Maximum at twice the statistics maximum.
            double lowRadioValue = 0.97 * messReihe.Statistics.MeanValue;
            double highRadioValue = 1.03 * messReihe.Statistics.MeanValue;

            if (!Double.IsInfinity(lowRadioValue) || !Double.IsInfinity(highRadioValue))
                return;

            if (yAxis.StripLines == null)
            {
                CStripLines strips = new CStripLines(yAxisLocation);
                strips.LowerValue = lowRadioValue;
                strips.HigherValue = highRadioValue;
                strips.Minimum = messReihe.Statistics.Minimum * 0.005;
                strips.Maximum = messReihe.Statistics.Maximum * 2;
                yAxis.StripLines = strips;
            }
        }

        /// <summary>
        /// ShowLegend changes refresh the legend, IsTrackBallEnable changes add or remove the
        /// trackball, and all other properties are ignored.
        /// </summary>
        private void BrarerixRadChartViewViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(ShowLegend)))
                ChartUtilities.UpdateDisplayChartViewLegend(ChartView, this);
            else if (e.PropertyName.Equals(nameof(IsTrackBallEnable)))
            {
                EnableOrDisableTrackBall();
            }
        }

        #endregion private methods

        /// <summary>
        /// Setting the palette updates the chart at once; the getter returns the stored value, not
        /// the chart's.
        /// </summary>
        public ChartPalette CurrentSelectedChartPalette
        {
            get { return currentChartPalette; }
            set { currentChartPalette = value; ChartView.cartesianChart.Palette = value; }
        }

        public bool EnableDisplayStatistics
        {
            // Kept in BrarerixApp with no local field, so all views share it.
            get { return this.MainViewModel.BrarerixApp.EnableDisplayStatistics; }
            set
            {
                if (this.MainViewModel.BrarerixApp.EnableDisplayStatistics != value)
                {
                    this.MainViewModel.BrarerixApp.EnableDisplayStatistics = value;
                    OnNotifyPropertyChanged(nameof(this.EnableDisplayStatistics));
                }
            }
        }

        public bool IsMeasurementsListEmpty
        {
            get { return this.m_IsMeasurementsListEmpty; }
            set
            {
                SetProperty(ref this.m_IsMeasurementsListEmpty, value);
            }
        }

        public bool IsStripLinesEnable
        {
            get { return this.m_IsStripLinesEnable; }
            set
            {
                // Written through to BrarerixApp as well, so the setting persists across plots.
                if (this.m_IsStripLinesEnable != value)
                {
                    this.MainViewModel.BrarerixApp.IsStripLinesEnable = value;
                    this.m_IsStripLinesEnable = value;
                    OnNotifyPropertyChanged(nameof(IsStripLinesEnable));
                }
            }
        }

        /// <summary>
        /// Unlike the other flags it has no equality check, so each assignment writes BrarerixApp
        /// and raises PropertyChanged, which reapplies the trackball.
        /// </summary>
        public bool IsTrackBallEnable
        {
            get { return this.m_IsTrackBallEnable; }
            set
            {
                this.MainViewModel.BrarerixApp.IsTrackBallEnable = value;
                this.m_IsTrackBallEnable = value;
                OnNotifyPropertyChanged(nameof(IsTrackBallEnable));
            }
        }

        public bool OnLineChartPlotStatusChanged
        {
            get { return this.m_OnLineChartPlotted; }
            set
            {
                this.SetProperty(ref this.m_OnLineChartPlotted, value);
            }
        }

        public bool ShowLegend
        {
            get { return this.m_ShowLegend; }
            set
            {
                // Setting the same value does nothing; a change updates BrarerixApp and the legend
                // by way of PropertyChanged.
                if (this.m_ShowLegend != value)
                {
                    this.BrarerixApp.ShowLegend = value;
                    this.m_ShowLegend = value;
                    OnNotifyPropertyChanged(nameof(ShowLegend));
                }
            }
        }
    }
}
