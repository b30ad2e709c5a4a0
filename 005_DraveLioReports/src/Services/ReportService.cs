/*
 * Builds the default snapshot images for a report and loads or saves the report header settings.
 * GenerateChargeDefaultImagesAsync checks each of the selected charge's default image slots:
 * configuration, line chart, bar chart and box plot. A slot is regenerated only when its stored
 * path is empty or its file is gone. GenerateReportImage does the regeneration: it switches every
 * charge of the project into the matching display mode, waits for the view to render, takes a
 * snapshot through IAppReportService, and writes the returned path, title and footer back into the
 * charge. The header is stored as JSON in the application root directory; when that file is
 * missing, defaults taken from the project and the device are written to it first.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Projects;
using DraveLio.UIs.Interfaces.Services;
using System.IO;
using System.Threading.Tasks;

namespace DraveLio.Reports.Services
{
    public class ReportService : IReportService
    {
        
        /// <summary>
        /// Set once in the constructor. The as-cast leaves it null when AppDataContext.BrarerixApp
        /// is not an ABrarerixApplication, and CurrentCharge and CurrentProject then return null.
        /// </summary>
        private ABrarerixApplication m_BrarerixApp;

        public ReportService()
        {
            // Captured only at construction. The image methods below read
            // AppDataContext.BrarerixApp again on each call instead of using this field.
            m_BrarerixApp = AppDataContext.BrarerixApp as ABrarerixApplication;
            

        }
        public ABrarerixCharge CurrentCharge => m_BrarerixApp?.CurrentProject?.SelectedCharge;
        public ABrarerixProject CurrentProject => m_BrarerixApp?.CurrentProject;
     
    
     

        /// <summary>
        /// Combines the app root directory with a fixed file name. This is a different file from
        /// the one read and written by ReadReportConfigHeader and SaveReportConfigHeader.
        /// </summary>
        public string RasterReportHeaderFileNameAbsolut
        {
            get
            {
                return Path.Combine(m_BrarerixApp.BrarerixAppConfigData.AppRootDirectory, "ReportRasterMessungHeaderConfig.json");
            }
        }
        /// <summary>
        /// Both services are resolved from the container on every access, not cached.
        /// </summary>
        private IDraveLioReportService _dialogReportService => DialogIoc.Instance.Resolve<IDraveLioReportService>();
        private IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
        public async Task GenerateChargeDefaultImagesAsync()
        {
            // Stays true while the snapshots run and is reset only after the last step.
            AppDataContext.IsReportErstellungStarted = true; 
            ABrarerixApplication brarerixApp = AppDataContext.BrarerixApp as ABrarerixApplication;
            var project = brarerixApp?.CurrentProject;
            var charge = brarerixApp?.CurrentProject?.SelectedCharge;

            // A list measurement is a charge that is not in data grid display mode. The flag
            // decides whether the line-chart slot is filled from a line-chart snapshot or from
            // per-series image snapshots.
            bool isListenMessung = !charge.IsDataGridModeDisplayMode();
            // Existing image files are reused, so a second call makes no new snapshot for slots
            // whose files still exist.
            if (string.IsNullOrEmpty(charge?.ReportDefaultImages?.ConfigImagePath?.ImagePath) ||
                 !File.Exists(charge?.ReportDefaultImages?.ConfigImagePath?.ImagePath))
            {
                await GenerateReportImage(EDataDisplayMode.ShowConfiguration);
            }

            if (string.IsNullOrEmpty(charge?.ReportDefaultImages?.LineChartImagePath?.ImagePath) || 
                !File.Exists(charge?.ReportDefaultImages?.LineChartImagePath?.ImagePath))
            {
                if (isListenMessung)
                {
                    await GenerateLineChartReportImage();
                }
                else
                {
                    await GenerateReportImage(EDataDisplayMode.ImageReportManagment);
                }
            }
            // The bar chart step checks its own slot and application type inside the called
            // method.
            await GenerateBarChartReportImages(charge);
            if (string.IsNullOrEmpty(charge?.ReportDefaultImages?.BoxPlotImagePath?.ImagePath) ||
                 !File.Exists(charge?.ReportDefaultImages?.BoxPlotImagePath?.ImagePath))
            {
                // Exact type comparison, so subclasses of these two project types get no box plot.
                if (project.GetType() == typeof(BrarerixLogProject) ||
                    project.GetType() == typeof(BrarerixGraphProject))
                {
                    await GenerateBoxpLotReportImage();
                }
            }
            AppDataContext.IsReportErstellungStarted = false;
        }
        public IBrarerixMaterial GetMaterialById(int materialId)
        {
            // The lookup is delegated entirely to BrarerixHolzListe.GetMaterialObjectByMaterialId.
            return BrarerixHolzListe.GetMaterialObjectByMaterialId(materialId);
        }
        /// <summary>
        /// Returns the stored header when the file exists. Otherwise it fills defaults and also
        /// writes them to that file, so later calls read the saved values.
        /// </summary>
        public ReportHeader ReadReportConfigHeader()
        {
            ReportHeader reportHeader = new ReportHeader();
            
            string fileName = GetConfigFileNameAbsolut();
            if (File.Exists(fileName))
            {
                // The deserialized object replaces the freshly created instance.
                reportHeader = SerializerUtils.DeserializeJsonData<ReportHeader>(File.ReadAllText(fileName));

                return reportHeader;
                
            }
            else
                ReadDefaultProperties(reportHeader, fileName);
            return reportHeader;
        }

        /// <summary>
        /// Overwrites the same file that ReadReportConfigHeader reads, replacing any defaults
        /// written there.
        /// </summary>
        public void SaveReportConfigHeader(ReportHeader reportHeader)
        {
            string fileName = GetConfigFileNameAbsolut();
            string jStr = SerializerUtils.JsonSerializer(reportHeader);
            File.WriteAllText(fileName, jStr);
        }

        private async Task GenerateBarChartChartReportImage()
        {
            await GenerateReportImage(EDataDisplayMode.ShowGraphBarChart);
        }

        /// <summary>
        /// Makes no snapshot for an ABrarerixBlueSeriesApplication. Otherwise it takes one only for
        /// list measurements whose bar chart slot is empty or missing, so grid-mode charges keep
        /// their bar chart slot unchanged.
        /// </summary>
        private async Task GenerateBarChartReportImages(ABrarerixCharge charge)
        {
            bool isListenMessung = !charge.IsDataGridModeDisplayMode();
            ABrarerixApplication brarerixApp = AppDataContext.BrarerixApp as ABrarerixApplication;
            var project = brarerixApp?.CurrentProject;

            if(brarerixApp is ABrarerixBlueSeriesApplication)
            {
                return;
            }
            if (string.IsNullOrEmpty(charge?.ReportDefaultImages?.BarChartImagePath?.ImagePath) ||
            !File.Exists(charge?.ReportDefaultImages?.BarChartImagePath?.ImagePath))
            {
                if (isListenMessung)
                {
                    await GenerateBarChartChartReportImage();
                }
            }

        }
        private async Task GenerateBoxpLotReportImage()
        {
            await GenerateReportImage(EDataDisplayMode.ShowBoxPlotGraph);
        }
        private async Task GenerateLineChartReportImage()
        {
            await GenerateReportImage(EDataDisplayMode.ShowGraphLineChart);
        }
        /// <summary>
        /// The display mode is applied to all charges so that the view shows what is about to be
        /// captured. Each branch shows the charge details, waits 1000 ms for rendering, and calls
        /// AddSnapShotToReport, whose returned path goes into the matching slot. The title and
        /// footer come from localized format strings.
        /// </summary>
        private async Task GenerateReportImage(EDataDisplayMode dataDisplayMode)
        {
            ABrarerixApplication brarerixApp = AppDataContext.BrarerixApp as ABrarerixApplication;
            var project = brarerixApp?.CurrentProject;
            var charge = brarerixApp?.CurrentProject?.SelectedCharge;
            project.SetDisplayModeForAllCharges(dataDisplayMode);
            

            var dataDisplayService = DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>();
            // Image report mode captures every measurement series in turn. For each one it selects
            // the series, publishes the selection, waits 500 ms, shows the details and waits a
            // further 1000 ms before the snapshot. Three series, for example, add three
            // ReportImage entries and about 4.5 s of waiting.
            if (dataDisplayMode == EDataDisplayMode.ImageReportManagment)
            {
                charge?.SelectedImageMessObjectBild.InitializeSelectedIndex();
                var messReihen = charge?.SelectedImageMessObjectBild?.MessDaten;
                for (int i = 0; i < messReihen.Count; i++)
                {
                    // Toast notifications are closed before each capture.
                    AppDataContext.Events.PublishCloseAllToastNotificationsRequested();
                    charge?.SelectedImageMessObjectBild.SetMessReiheAsSelected(index: i);
                    _dialogReportService.PublishMessReiheSelecte(messReihen[i]);
                    await Task.Delay(500);
                    dataDisplayService?.ShowSelectedChargeMessdatenDetails();
                    string headerText = string.Format(Resources.TextGridMeasurementSnapshotTitle, charge.Name);
                    string description = string.Format(Resources.TextGridMeasurementSnapshotDescription, charge.Name);
                    await Task.Delay(1000);
                    var fileName = DialogIoc.Instance.Resolve<IAppReportService>().AddSnapShotToReport(null, false, false);
                    // Only the first series' snapshot also fills the line-chart slot, with the
                    // grid snapshot title and description.
                    if (i == 0)
                    {
                        charge.ReportDefaultImages.LineChartImagePath.Title = headerText;
                        charge.ReportDefaultImages.LineChartImagePath.ImagePath = fileName;
                        charge.ReportDefaultImages.LineChartImagePath.Footer = description;
                    }
                    // Title and footer are both just the snapshot's file name, unlike the
                    // localized texts used for the default slots.
                    var item = new ReportImage()
                    {
                        Footer = Path.GetFileName(fileName),
                        ImagePath = fileName,
                        Title = Path.GetFileName(fileName),
                    };
                    // Every series snapshot is appended to the charge's report images, including
                    // the first.
                    charge.AddReportImage(item);
                }
            }
            // The branch chain starts here, separate from the image report block above. Since the
            // modes are distinct values, at most one block runs per call.
            if (dataDisplayMode == EDataDisplayMode.ShowConfiguration)
            {
                dataDisplayService?.ShowSelectedChargeMessdatenDetails();
                await Task.Delay(1000);
                var fileName = DialogIoc.Instance.Resolve<IAppReportService>().AddSnapShotToReport(null, false, false);
                string headerText = string.Format(Resources.TextSensorConfigurationSnapshotTitle, charge.Name);
                string description = string.Format(Resources.TextSensorConfigurationSnapshotDescription, charge.Name);
                charge.ReportDefaultImages.ConfigImagePath.Title = headerText;
                charge.ReportDefaultImages.ConfigImagePath.ImagePath = fileName;
                charge.ReportDefaultImages.ConfigImagePath.Footer = description;
            }
            else if (dataDisplayMode == EDataDisplayMode.ShowGraphLineChart)
            {
                dataDisplayService?.ShowSelectedChargeMessdatenDetails();
                await Task.Delay(1000);
                var fileName = DialogIoc.Instance.Resolve<IAppReportService>().AddSnapShotToReport(null, false, false);
                string headerText = string.Format(Resources.TextLineChartSnapshotTitle, charge.Name);
                string description = string.Format(Resources.TextLineChartSnapshotDescription, charge.Name);
                charge.ReportDefaultImages.LineChartImagePath.Title = headerText;
                charge.ReportDefaultImages.LineChartImagePath.ImagePath = fileName;
                charge.ReportDefaultImages.LineChartImagePath.Footer = description;
            }
            else if (dataDisplayMode == EDataDisplayMode.ShowGraphBarChart)
            {
                dataDisplayService?.ShowSelectedChargeMessdatenDetails();

                await Task.Delay(1000);
                var fileName = DialogIoc.Instance.Resolve<IAppReportService>().AddSnapShotToReport(null, false, false);
                string headerText = string.Format(Resources.TextBarChartSnapshotTitle, charge.Name);
                string description = string.Format(Resources.TextBarChartSnapshotDescription, charge.Name);
                charge.ReportDefaultImages.BarChartImagePath.Title = headerText;
                charge.ReportDefaultImages.BarChartImagePath.ImagePath = fileName;
                charge.ReportDefaultImages.BarChartImagePath.Footer = description;
            }
            else if (dataDisplayMode == EDataDisplayMode.ShowBoxPlotGraph)
            {

                dataDisplayService?.ShowSelectedChargeMessdatenDetails();
                await Task.Delay(1000);
                var fileName = DialogIoc.Instance.Resolve<IAppReportService>().AddSnapShotToReport(null, false, false);
                // The box plot texts are formatted with the project name, while the other slots
                // use the charge name.
                string headerText = string.Format(Resources.TextBoxplotSnapshotTitle, project.Name);
                string description = string.Format(Resources.TextBoxplotSnapshotDescription, project.Name);
                charge.ReportDefaultImages.BoxPlotImagePath.Title = headerText;
                charge.ReportDefaultImages.BoxPlotImagePath.ImagePath = fileName;
                charge.ReportDefaultImages.BoxPlotImagePath.Footer = description;

            }
        }
        /// <summary>
        /// Both reading and saving of the report header go through this path in the app root
        /// directory.
        /// </summary>
        private string GetConfigFileNameAbsolut()
        {
            string fileName = Path.Combine(m_BrarerixApp.BrarerixAppConfigData.AppRootDirectory, "BrarerixReportHeaderConfig.json");
            return fileName;
        }

        /// <summary>
        /// Each header field is taken from the current project or device. Serial number and client
        /// fields fall back to " ??? " when empty, while company address and name fall back to
        /// fixed text. The author is copied from the main view model with no fallback.
        /// </summary>
        private void ReadDefaultProperties(ReportHeader reportHeader, string fileName)
        {
            var sn = Service?.CurrentDeviceUsedForSolution?.DeviceSerialNumber;
            // For example, when no device is resolved, sn is null and becomes " ??? ".
            sn = string.IsNullOrEmpty(sn) ? " ??? " : sn;
            reportHeader.Author = AppDataContext.MainViewModel?.Autor;
            reportHeader.DeviceSerialNumber = sn;
            reportHeader.FirmaAddresse = CurrentProject?.ProjectUserSettings?.BillingAdress?.StreetAdress;
            reportHeader.FirmaAddresse = string.IsNullOrEmpty(reportHeader.FirmaAddresse) ? "Musterweg 1, 12345 Musterstadt" : reportHeader.FirmaAddresse;
            reportHeader.FirmaName = CurrentProject?.ProjectUserSettings?.BillingAdress?.Name;
            reportHeader.FirmaName = string.IsNullOrEmpty(reportHeader.FirmaName) ? "Beispiel Sensorik AG" : reportHeader.FirmaName;
            reportHeader.KundenAdresse = CurrentProject?.ProjectUserSettings?.ClientAdress?.StreetAdress;
            reportHeader.KundenAdresse = string.IsNullOrEmpty(reportHeader.KundenAdresse) ? " ??? " : reportHeader.KundenAdresse; ;
            reportHeader.KundenNamen = CurrentProject?.ProjectUserSettings?.ClientAdress?.Name;
            reportHeader.KundenNamen = string.IsNullOrEmpty(reportHeader.KundenNamen) ? " ??? " : reportHeader.KundenNamen;

            // The defaults are persisted right away, so the file exists before
            // ReadReportConfigHeader returns.
            string jStr = SerializerUtils.JsonSerializer(reportHeader);
            File.WriteAllText(fileName, jStr);
        }

    }
}
