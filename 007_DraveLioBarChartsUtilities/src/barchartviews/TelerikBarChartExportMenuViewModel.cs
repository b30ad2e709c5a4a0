using ClosedXML.Excel;

using DraveLio.Charts.Models.Utils;
using DraveLio.Core.Resources;
using DraveLio.Core.UserControls.Library.Utilities;
using DraveLio.Extension.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.ViewModel.Utilities;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.Utilities;
using DraveLio.UIs.Interfaces.NotificationUI.ToastNotification;

using Telerik.Windows.Controls;

using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Input;
using System.Windows.Threading;

namespace DraveLio.BarCharts.Utilities.barchartviews
{
    /// <summary>
    /// The view model that is being used within the bar chart instance on context menu level. It provides elements
    /// for dealing and interacting with the chart control itself.
    /// </summary>
    public class TelerikBarChartExportMenuViewModel : BindableBase, IViewModelBase
    {
        #region Fields

        /// <summary>
        /// One timer serves both the clipboard copy and the charge export; each handler detaches
        /// itself and stops the timer on its first tick, so the action runs once per command.
        /// </summary>
        private readonly DispatcherTimer m_dispatcherTimer = new DispatcherTimer();

        private readonly TelerikBrarerixChartUtilities m_TelerikBrarerixChartUtilities =
            new TelerikBrarerixChartUtilities();

        private RadGridView m_datagridStatistics;

        private string m_FileName;

        private ABrarerixApplication m_brarerixApp;

        private ICommand m_OnAddAdditionalMaterials;

        private ICommand m_OnCopyingToClipBoard;

        private ICommand m_OnDisplayingStatistics;

        private ICommand m_OnExportHistogramToExcelFormat;

        private ICommand m_OnSaveChartDiagramToImage;

        private TabItemMainBartTelerikView m_telerikLineChartView;

        private ABrarerixCharge selectedCharge;

        private XLWorkbook workbook;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TelerikBarChartExportMenuViewModel"/> class.
        /// </summary>
        /// <param name="telerikLineChartView"></param>
        public TelerikBarChartExportMenuViewModel(TabItemMainBartTelerikView telerikLineChartView, ABrarerixCharge aBrarerixCharge)
        {
            m_telerikLineChartView = telerikLineChartView;

            SelectedCharge = aBrarerixCharge;

            DatagridStatistics = m_telerikLineChartView.mainRadChartView.MainDataGridHistogrammStatistics;

            BrarerixApp = MainViewModel.BrarerixApp;

            OnSaveChartDiagramToImage = new BrarerixDelegateCommand(DoExecuteOnSaveChartDiagramToImage,
                (p) => { return true; }
            );

            OnCopyingToClipBoard = new BrarerixDelegateCommand(DoExecuteOnCopyingToClipBoard,
                (p) => { return true; }
            );

            OnAddAdditionalMaterials = new BrarerixDelegateCommand(DoExecuteOnAddAdditionalMaterials,
                CanExecuteOnAddNewSensorValuesCommand
            );

            OnDisplayingStatistics = new BrarerixDelegateCommand(ExecuteCommandOnAddingStatistics,
                (p) => { return true; }
            );

            OnExportHistogramToExcelFormat = new BrarerixDelegateCommand(ExecuteCommandExportHistogramToExcelFormat,
                (p) => { return true; }
            );

            ExportAllProjectMeasurementDataCommand = new BrarerixDelegateCommand(ExecuteExportAllProjectMeasurementDataCommand,
                (p) => { return true; }
            );

            PrintBarChartCommand = new BrarerixDelegateCommand(ExecutePrintBarChartCommand,
                (p) => { return true; }
            );
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the bound Windows Forms chart.
        /// </summary>
        /// <value>The bound Windows Forms chart.</value>
        public Chart BoundedWinformsChart { get; set; }

        /// <summary>
        /// Displaying informations like minima, maxima, SD within a gridview.
        /// </summary>
        /// <value>The datagrid statistics.</value>
        public RadGridView DatagridStatistics
        {
            get { return m_datagridStatistics; }
            private set { m_datagridStatistics = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the statistics are displayed.
        /// </summary>
        /// <value><c>true</c> if the statistics are displayed; otherwise, <c>false</c>.</value>
        public bool EnableDisplayStatistics
        {
            get
            {
                return MainViewModel.BrarerixApp.EnableDisplayStatistics;
            }
            set
            {
                // The flag lives on the shared application object, so the setter notifies and
                // refreshes the grid only when the value really changes.
                if (MainViewModel.BrarerixApp.EnableDisplayStatistics != value)
                {
                    MainViewModel.BrarerixApp.EnableDisplayStatistics = value;
                    OnNotifyPropertyChanged("EnableDisplayStatistics");
                    ExecuteOnDisplayStatisticsValueHelperFcn(SelectedCharge);
                }
            }
        }

        /// <summary>
        /// Gets the command exporting the histogram data of the whole project.
        /// </summary>
        /// <value>The export all project measurement data command.</value>
        public BrarerixDelegateCommand ExportAllProjectMeasurementDataCommand { get; }

        /// <summary>
        /// Gets project the brarerix application instance.
        /// </summary>
        /// <value>The brarerix application.</value>
        public ABrarerixApplication BrarerixApp
        {
            get { return m_brarerixApp; }
            set
            {
                m_brarerixApp = value;
                OnNotifyPropertyChanged("BrarerixApp");
            }
        }

        /// <summary>
        /// Gets or sets the on add additional materials.
        /// </summary>
        /// <value>The on add additional materials.</value>
        public ICommand OnAddAdditionalMaterials
        {
            get { return m_OnAddAdditionalMaterials; }
            set
            {
                m_OnAddAdditionalMaterials = value;
                OnNotifyPropertyChanged("OnAddAdditionalMaterials");
            }
        }

        /// <summary>
        /// Gets or sets the on copying to clip board.
        /// </summary>
        /// <value>The on copying to clip board.</value>
        public ICommand OnCopyingToClipBoard
        {
            get { return m_OnCopyingToClipBoard; }
            set
            {
                m_OnCopyingToClipBoard = value;
                OnNotifyPropertyChanged("OnCopyingToClipBoard");
            }
        }

        /// <summary>
        /// Gets or sets the on displaying statistics.
        /// </summary>
        /// <value>The on displaying statistics.</value>
        public ICommand OnDisplayingStatistics
        {
            get { return m_OnDisplayingStatistics; }
            set { m_OnDisplayingStatistics = value; }
        }

        /// <summary>
        /// Gets or sets the on export histogram to excel format.
        /// </summary>
        /// <value>The on export histogram to excel format.</value>
        public ICommand OnExportHistogramToExcelFormat
        {
            get { return m_OnExportHistogramToExcelFormat; }
            set { m_OnExportHistogramToExcelFormat = value; }
        }

        /// <summary>
        /// Gets or sets the on save chart diagram to image.
        /// </summary>
        /// <value>The on save chart diagram to image.</value>
        public ICommand OnSaveChartDiagramToImage
        {
            get { return m_OnSaveChartDiagramToImage; }
            set
            {
                m_OnSaveChartDiagramToImage = value;
                OnNotifyPropertyChanged("OnSaveChartDiagramToImage");
            }
        }

        /// <summary>
        /// Controlling the parent UI control
        /// </summary>
        /// <value>The open external chart windows command.</value>
        public BrarerixDelegateCommand OpenExternalChartWindowsCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the print bar chart command.
        /// </summary>
        /// <value>The print bar chart command.</value>
        public BrarerixDelegateCommand PrintBarChartCommand { get; }

        /// <summary>
        /// Affect variable for charge decision within the  the below control fcn.
        /// </summary>
        /// <value>The selected charge.</value>
        public ABrarerixCharge SelectedCharge
        {
            get { return selectedCharge; }
            set { selectedCharge = value; }
        }

        /// <summary>
        /// Provide basis for the prepared current MainViewModel
        /// </summary>
        /// <value>The main view model.</value>
        private DraveLioProViewModel MainViewModel
        {
            get
            {
                return DialogIoc.Instance
                    .Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Raise Commands Changed
        /// </summary>
        public void RaiseCommandsChanged()
        {
        }

        /// <summary>
        /// Variables and contexts available after having imported the neccessary MeasurementSensorsDataModels.
        /// </summary>
        /// <param name="obj">Parameter param1.</param>
        /// <returns><c>true</c> if this instance [can execute on add new sensor values command] the specified object; otherwise, <c>false</c>.</returns>
        private bool CanExecuteOnAddNewSensorValuesCommand(object obj)
        {
            // If the check throws, the exception is logged and true is returned, so the command
            // stays enabled instead of being disabled by the error.
            try
            {
                var returnValue = false;

                // Enabled only when a charge is selected and has at least one calculated sensor;
                // an empty or missing list gives false.
                if (BrarerixApp?.CurrentProject?.SelectedCharge != null)
                {
                    returnValue = BrarerixApp?.CurrentProject?.SelectedCharge?.ListeOfCalculatedSensors?.Count > 0;
                }
                return returnValue;
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("can_execute_values(501XAX)", exc, String.Empty);
            }
            return true;
        }

        /// <summary>
        /// Runs one tick after the copy command so the context menu has closed and toasts are
        /// removed before the view is captured; otherwise they could end up in the clipboard image.
        /// </summary>
        private void dispatcherMainDispachter_Tick(object sender, EventArgs e)
        {
            m_dispatcherTimer.Tick -= dispatcherMainDispachter_Tick;

            m_dispatcherTimer.Stop();

            ViewModelToastNotification.Instance.RemoveAllToastCommand.Execute(null);

            // The view's Tag is expected to hold the owning window; if it holds anything else,
            // null is passed on.
            var winWindow = m_telerikLineChartView.Tag as System.Windows.Window;

            ChartRadViewUtils.CopyUIElementToClipboard(m_telerikLineChartView, winWindow);
        }

        /// <summary>
        /// Async void event handler: an exception from the export or from SaveAs is not observed by
        /// any caller.
        /// </summary>
        private async void dispatcherMainDispachter03_Tick(object sender, EventArgs e)
        {
            // A fresh workbook is created for every export, so sheets from an earlier export never
            // carry over.
            workbook = new XLWorkbook();

            var serviceView = DialogIoc.Instance.Resolve<IDraveLioProViewModel>();

            m_dispatcherTimer.Tick -= dispatcherMainDispachter03_Tick;

            m_dispatcherTimer.Stop();

            var service = DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();

            // The service fills the workbook; it is written to disk only after this await
            // finishes, so SaveAs sees the completed content.
            await service.OnExecuteExportChargeHistogramMeasurementDataAsync(this.m_FileName,
                MainViewModel?.CurrentProject, SelectedCharge, this.workbook);

            workbook.SaveAs(this.m_FileName);

            // After saving, the chart tab is brought back to the front.
            service.SetTabItemAsSelectedByCloseableType(Interfaces.V1.Enums.EDataDisplayMode.ChartControl);
        }

        private async void DoExecuteOnAddAdditionalMaterials(object obj)
        {
            var addMaterialsService = DialogIoc.Instance.Resolve<IAddAdditionalSensorValuesService>();

            await addMaterialsService.DoExecuteOnAddNewSensorValues();
        }

        private void DoExecuteOnCopyingToClipBoard(object objParameter)
        {
            // Delay of 200 ms before copying; see the tick handler for why the capture is
            // deferred.
            m_dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);

            m_dispatcherTimer.Tick += dispatcherMainDispachter_Tick;

            m_dispatcherTimer.Start();
        }

        private void DoExecuteOnSaveChartDiagramToImage(object obj)
        {
            ViewModelToastNotification.Instance.RemoveAllToastCommand.Execute(null);

            ChartRadViewUtils.ExportChartDiagramToImage(MainViewModel, m_telerikLineChartView,
                "Line-Chart", null, null);
        }

        private void ExecuteCommandExportHistogramToExcelFormat(object obj)
        {
            var result = DialogResult.No;

            // The charge comes from the main view model, not from SelectedCharge; if that is not
            // an ABrarerixCharge, the charge part of the default name stays empty.
            var aCharge = MainViewModel.SelectedCharge as ABrarerixCharge;

            // Example: a project name formatted as "P1" and a charge named "C2" give the default
            // file name "P1_C2".
            var preFileName = $"{ModelUtilities.GetFormattedName(MainViewModel.BrarerixApp?.CurrentProject?.Name)}_{aCharge?.Name}";

            var defaultFileName = $"{preFileName}";

            var resultFilter1 = "xlsx Excel Files|*.xlsx";

            var resultExtension = ".xlsx";

            var selectedFileDialog = ViewModelUtilities.OpenSaveFileDialogUIControlMenu(
                        MainViewModel,
                        defaultFileName,
                        resultFilter1,
                        resultExtension,
                        ref result);

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                m_FileName = selectedFileDialog.FileName;

                ViewModelToastNotification.Instance.RemoveAllToastCommand.Execute(null);

                // An 80 ms delay lets the save dialog and the removed toasts clear before the
                // export starts on the dispatcher.
                m_dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 0080);

                m_dispatcherTimer.Tick += dispatcherMainDispachter03_Tick;

                m_dispatcherTimer.Start();
            }
        }

        private void ExecuteCommandOnAddingStatistics(object objParameter)
        {
            // A charge passed as the command parameter takes precedence; any other parameter falls
            // back to SelectedCharge.
            var charge = objParameter as ABrarerixCharge ?? SelectedCharge;
            ExecuteOnDisplayStatisticsValueHelperFcn(charge);
        }

        private void ExecuteExportAllProjectMeasurementDataCommand(object obj)
        {
            var result = DialogResult.No;

            // Unlike the single-charge export, the project name is used unformatted and the charge
            // name comes from SelectedCharge.
            string preFileName =
                 $"{Resources.TextDataHistogram }_{MainViewModel.BrarerixApp.CurrentProject.Name}_{selectedCharge?.Name}";

            var defaultFileName = $"{preFileName}";

            var resultFilter = "xlsx Excel Files|*.xlsx";

            var resultExtension = ".xlsx";

            var selectedFileDialog = ViewModelUtilities.OpenSaveFileDialogUIControlMenu(
                MainViewModel,
                defaultFileName,
                resultFilter,
                resultExtension,
                ref result);

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                m_FileName = selectedFileDialog.FileName;

                var serviceView = DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();

                // The returned task is not awaited, so the command returns at once and errors from
                // the export are not seen here.
                serviceView.ExportAllProjectJHistogramDataAsync(MainViewModel?.CurrentProject, m_FileName);
            }
        }

        /// <summary>
        /// Shows and refills the statistics grid when the application-wide flag is set, otherwise
        /// collapses it; opacity is reset to fully visible in both cases.
        /// </summary>
        private void ExecuteOnDisplayStatisticsValueHelperFcn(ABrarerixCharge charge)
        {
            if (BrarerixApp.EnableDisplayStatistics)
            {
                DatagridStatistics.Visibility = System.Windows.Visibility.Visible;
                m_TelerikBrarerixChartUtilities.DoExecuteOnRadGridViewStatistics(MainViewModel, charge,
                    DatagridStatistics, EnableDisplayStatistics);
            }
            else
            {
                DatagridStatistics.Visibility = System.Windows.Visibility.Collapsed;
            }
            DatagridStatistics.Opacity = 1.0;
        }

        /// <summary>
        /// Executes the print bar chart command.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ExecutePrintBarChartCommand(object obj)
        {
            PrinterUtilities.SendToPrinter(m_telerikLineChartView?.mainRadChartView?.RadBarChart);
        }

        #endregion Methods
    }
}
