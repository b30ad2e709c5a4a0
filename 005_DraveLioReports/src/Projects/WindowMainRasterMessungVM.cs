using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Reports.Converters;
using DraveLio.Reports.Models;
using DraveLio.Reports.Projects.Views;
using DraveLio.Reports.Viiews;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.UIs.Interfaces.Services;
using LogBook = DraveLio.Interfaces.V1.BrarerixLogger.LogBook;
using Resources = DraveLio.Core.Resources.Resources;

namespace DraveLio.Reports.Projects
{
    /// <summary>
    /// View model of the grid report explorer: the report projects (the program's one
    /// <see cref="IReportProjectFolder"/>, also handed to the report services), the selected
    /// project's materials and charges, the four tabs, and the making of the grid report.
    /// </summary>
    public class WindowMainRasterMessungVM : BindableBase
    {
        private readonly RasterMessungReportViewSummary m_SummaryView;
        private TreeView m_TreeView;

        public WindowMainRasterMessungVM(ComboBox comboBoxMaterials, RasterMessungReportViewDetails detailsView,
                                         RasterMessungReportViewSummary summaryView, RasterMessungBarChartView barChartView,
                                         RasterChargeListImagesView imagesView)
        {
            m_SummaryView = summaryView;
            ReportService = DialogIoc.Instance.Resolve<IReportCommonService>();
            ReportProjectFolder = DialogIoc.Instance.Resolve<IAppReportService>().ReportProjectFolder;
            // The report data sources and the raster report footer read the folder through the service.
            ReportService.SetCurrentProjectFolder(ReportProjectFolder);

            RasterDetailsViewVM = new RasterMessungReportViewDetailsVM(detailsView);
            detailsView.DataContext = RasterDetailsViewVM;
            summaryView.DataContext = this;
            imagesView.DataContext = this;
            barChartView.DataContext = new RasterMessungBarChartViewVM(barChartView, ProjectReport);

            AddNewReportProjectCommand = new BrarerixDelegateCommand(ExecuteAddNewReportProject, p => true);
            TabSelectionChangedCommand = new BrarerixDelegateCommand(ExecuteTabSelectionChanged, p => true);
            // Like the charge report, the grid report is made only while the report functions are
            // available (a purchased article or an administrator).
            GenerateReportCommand = new BrarerixDelegateCommand(async p => await GenerateReportAsync(),
                p => ProjectReport?.ListReportCharge.Count > 0 && DialogIoc.Instance.Resolve<IDraveLioReportService>().IsReportFunctionsAvailabe);
            SettingsCommand = new BrarerixDelegateCommand(ExecuteSettings, p => ProjectReport != null);

            comboBoxMaterials.SelectionChanged += (sender, args) =>
            {
                if (comboBoxMaterials.SelectedItem is IReportMaterial material)
                {
                    RasterDetailsViewVM.AddSelectedMaterial(material);
                    ReportService.PublishMaterialSelectionChanged();
                }
            };

            ReportService.ReportProjectSelected += (sender, args) => Refresh();
            ReportService.ReportChargeSelected += (sender, args) => Refresh();
            ReportService.ReportChargeAdded += (sender, args) => Refresh();
            ReportService.MaterialSelectedChanged += (sender, args) => Refresh();
            ReportService.ColorMapChanged += (sender, args) => Refresh();
        }

        public IReportCommonService ReportService { get; }

        public IReportProjectFolder ReportProjectFolder { get; }

        public IProjectReport ProjectReport => ReportProjectFolder?.SelectedReportProject;

        public ObservableCollection<IReportMaterial> ListUniqueMaterials => ProjectReport?.ListUniqueMaterials;

        public RasterMessungReportViewDetailsVM RasterDetailsViewVM { get; }

        public BrarerixDelegateCommand AddNewReportProjectCommand { get; }

        public BrarerixDelegateCommand TabSelectionChangedCommand { get; }

        public BrarerixDelegateCommand GenerateReportCommand { get; }

        public BrarerixDelegateCommand SettingsCommand { get; }

        /// <summary>Asks for name and description of a new report project and selects it.</summary>
        private void ExecuteAddNewReportProject(object charge)
        {
            var dialogViewModel = new WindowsAddReportProjectViewModel();
            var dialog = new WindowsAddReportProject(dialogViewModel) { Owner = DialogIoc.Instance.Resolve<IRasterMessungViewService>().RasterWindows };
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            var project = new ProjectReport(dialogViewModel.Name, dialogViewModel.Name, dialogViewModel.Description, dialogViewModel.Notiz);
            project.SerializeProject();
            ReportProjectFolder.AddNewReport(project);
            SelectProject(project);
        }

        /// <summary>The tab index is the view mode (details, history, images, summary).</summary>
        private void ExecuteTabSelectionChanged(object tabIndex)
        {
            ReportService.CurrentDisplayModel = (CurrentViewMode)(int)tabIndex;
            ReportService.PublishTabControlSelectionChanged();
            Refresh();
        }

        private void ExecuteSettings(object parameter)
        {
            var window = new WindowsRasterMessungsSettings(new WindowsRasterMessungsSettingsVM(ProjectReport))
            {
                Owner = DialogIoc.Instance.Resolve<IRasterMessungViewService>().RasterWindows
            };
            if (window.ShowDialog() == true)
            {
                Refresh();
            }
        }

        /// <summary>
        /// Adds the charge to the selected report project when its sensors match the charges
        /// already there, and tells the user what happened.
        /// </summary>
        public async Task ShowMessageDialogReportChargeAddedAsync(ABrarerixCharge charge)
        {
            var project = ProjectReport;
            if (project == null || charge == null)
            {
                return;
            }

            var owner = DialogIoc.Instance.Resolve<IRasterMessungViewService>().RasterWindows;
            if (project.ListReportCharge.Count > 0 && !project.ListReportCharge[0].IsSensorCompatible(charge))
            {
                MessageBoxExit.ShowWarning(Resources.TextSensorNotCompatibleHeader, owner, Resources.TextSensorNotCompatibleDescription);
                return;
            }

            var reportCharge = new ReportCharge(charge, project.Guid);
            if (!project.AddNewReportCharge(reportCharge))
            {
                MessageBoxExit.ShowWarning(Resources.TextChargeAlreadyAddedInContainerTitle, owner, Resources.TextChargeAlreadyAddedInContainerDescription);
                return;
            }

            project.CountReportCharge = project.ListReportCharge.Count.ToString();
            await project.SerializeProjectAsync();
            project.SetReportChargeAsSelected(reportCharge);
            ReportService.PublishReportChargeAdded(reportCharge);
            OnNotifyPropertyChanged(nameof(ListUniqueMaterials));
            MessageBox.Show(owner, Resources.TextBatchAddedToReportDescription, Resources.TextBatchAddedToReportTitle);
        }

        /// <summary>
        /// An expanded project becomes the selected one; a project or charge chosen in the tree
        /// becomes selected too.
        /// </summary>
        public void HandleSelectedTreeviewItem(TreeView treeView, ProjectReport projectReport)
        {
            if (m_TreeView == null && treeView != null)
            {
                m_TreeView = treeView;
                treeView.SelectedItemChanged += (sender, args) =>
                {
                    if (args.NewValue is IReportCharge charge)
                    {
                        ProjectReport?.SetReportChargeAsSelected(charge);
                        ProjectReport?.PublishSelectedReportChargeEvent();
                    }
                    else if (args.NewValue is ProjectReport project)
                    {
                        SelectProject(project);
                    }
                };
            }

            if (projectReport != null && !projectReport.Equals(ProjectReport))
            {
                SelectProject(projectReport);
            }
        }

        private void SelectProject(IProjectReport project)
        {
            ReportProjectFolder.SetReportProjectAsSelected(project);
            project.InitializeListeSelectedMaterialIds();
            project.UpdateDefaultSelectedCharge();
            OnNotifyPropertyChanged(nameof(ProjectReport));
            OnNotifyPropertyChanged(nameof(ListUniqueMaterials));
            ReportProjectFolder.PublishProjectSelectedEvent();
        }

        /// <summary>
        /// Makes the grid report: the materials to report are chosen, each tab is drawn and saved
        /// as a picture (the explorer's tree and toolbar are hidden meanwhile), then the report
        /// window shows the grid report book made from those pictures.
        /// </summary>
        private async Task GenerateReportAsync()
        {
            var project = ProjectReport;
            var chargeReportService = DialogIoc.Instance.Resolve<IChargeReportService>();
            var selectMaterials = new WindowsSelectMaterialsView(project) { Owner = DialogIoc.Instance.Resolve<IRasterMessungViewService>().RasterWindows };
            if (selectMaterials.ShowDialog() != true)
            {
                return;
            }

            var previousMode = ReportService.CurrentDisplayModel;
            chargeReportService.PublishReportStarted();
            try
            {
                ReportService.CurrentDisplayModel = CurrentViewMode.ReportPage;
                project.DeleteReportImages();
                await project.GenerateSingleChargeReportAsync();
                await project.GenerateRasterMessungCellHistoryAsync();
                await project.GenerateProjectImagesAsync();
                await project.GenerateProjectSummaryAsync();
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("GenerateRasterReport(1205)", ex);
            }
            finally
            {
                ReportService.CurrentDisplayModel = previousMode;
                chargeReportService.PublishReportFinished();
            }

            await chargeReportService.GenerateRasterMessungReportAsync();
        }

        private void Refresh()
        {
            RasterDetailsViewVM.Refresh();
            m_SummaryView.BorderProjectGrid.Child = ProjectReport == null
                ? null
                : ReportBorderGridUtils.GenerateProjectGridWithBorderBars(AppDataContext.BrarerixApp?.AppAxisGlobalSettings, ProjectReport);
            OnNotifyPropertyChanged(nameof(ProjectReport));
        }
    }
}
