/*
 * Provides a modal dialog for choosing which sections a raster measurement report contains. The
 * view model copies four flags from the global ReportRasterSettings when it is created, and the
 * window binds to them. The OK and Cancel buttons only set DialogResult. Flags are written back
 * only through UpdateReportSection, which this file's window does not call itself.
 */
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Telerik.ReportViewer.Wpf;

namespace DraveLio.Modul.MainGUI.Reports
{
    /// <summary>
    /// Interaction logic for WindowsGridMeasurementSettings.xaml
    /// </summary>
    public partial class WindowsGridMeasurementSettings : Window
    {
        public WindowsGridMeasurementSettings(ReportViewer reportViewer)
        {
            InitializeComponent();
            // The viewer is passed on so the view model can refresh it after the settings have
            // been applied.
            this.ViewModel = new WindowsGridMeasurementSettingsVM(reportViewer);
            this.DataContext = this.ViewModel;
        }

        internal WindowsGridMeasurementSettingsVM ViewModel { get; private set; }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // In a window opened with ShowDialog, setting DialogResult closes the window, and
            // ShowDialog then returns that value.
            this.DialogResult = false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }


    internal class WindowsGridMeasurementSettingsVM : BindableBase
    {
        private readonly ReportViewer _reportViewer;
        private bool _includeChargeSingleMessdaten;
        private bool _includeConfigImage;
        private bool _includeDatenHistoryList;
        private bool _includeReportImages;
        private bool _includeSummary;

        public WindowsGridMeasurementSettingsVM(ReportViewer reportViewer)
        {
            _reportViewer = reportViewer;
            // If any link in the settings chain is null, ReportSection stays null and every flag
            // keeps its default of false.
            ReportSection = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportRasterSettings;
            if (ReportSection == null)
            {
                return;
            }

            IncludeSummary = ReportSection.IncludeSummary;
            IncludeDatenHistoryList = ReportSection.IncludeDatenHistoryList;
            IncludeChargeSingleMessdaten = ReportSection.IncludeChargeSingleMessdaten;
            IncludeReportImages = ReportSection.IncludeReportImages;
        }

        public bool IncludeReportImages
        {
            get { return _includeReportImages; }
            set { SetProperty(ref _includeReportImages, value); }
        }

        public bool IncludeChargeSingleMessdaten
        {
            get { return _includeChargeSingleMessdaten; }
            set { SetProperty(ref _includeChargeSingleMessdaten, value); }
        }

        public bool IncludeConfigImage
        {
            get { return _includeConfigImage; }
            set { SetProperty(ref _includeConfigImage, value); }
        }

        public bool IncludeDatenHistoryList
        {
            get { return _includeDatenHistoryList; }
            set { SetProperty(ref _includeDatenHistoryList, value); }
        }

        public bool IncludeSummary
        {
            get { return _includeSummary; }
            set { SetProperty(ref _includeSummary, value); }
        }

        public ReportRasterSettings ReportSection { get; private set; }

        /// <summary>
        /// The settings object is looked up again instead of reusing the one stored at
        /// construction, so the values land on whichever object is current. If there is none,
        /// nothing is written and the viewer is not refreshed.
        /// </summary>
        public void UpdateReportSection()
        {
            ReportSection = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportRasterSettings;
            if (ReportSection == null)
            {
                return;
            }

            ReportSection.IncludeSummary = IncludeSummary;
            ReportSection.IncludeDatenHistoryList = IncludeDatenHistoryList;
            ReportSection.IncludeChargeSingleMessdaten = IncludeChargeSingleMessdaten;
            ReportSection.IncludeReportImages = IncludeReportImages;
            // The refresh re-renders the report, so the newly written flags take effect right
            // away.
            _reportViewer.RefreshReport();
        }
    }
}
