using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.UIs.Interfaces.Services;
using Newtonsoft.Json;

namespace DraveLio.Reports.Models
{
    /// <summary>
    /// A grid-measurement report project: its charges, the materials they hold, the colour range
    /// per material, and the snapshots of the explorer's tabs that the raster report book shows.
    /// Stored as &lt;guid&gt;.json in the report configuration directory; its charges and images
    /// in the folder of the same name.
    /// </summary>
    public class ProjectReport : BindableBase, IProjectReport
    {
        private const int SnapshotDelayMilliseconds = 500;

        private bool m_IsProjectSelected;
        private IValuesBoundary m_CurrentValuesBoundary;

        public ProjectReport()
        {
        }

        public ProjectReport(string guid, string name, string description, string notiz)
        {
            Guid = guid;
            UUID = System.Guid.NewGuid().ToString();
            Name = name;
            Description = description;
            Notiz = notiz;
            CreationDateTime = DateTime.Now;
        }

        #region stored

        public string Guid { get; set; }
        public string UUID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Notiz { get; set; }
        public DateTime CreationDateTime { get; set; }
        public string CountReportCharge { get; set; }
        public string CustomLabelGridData { get; set; }
        public string CustomTitleGridData { get; set; }
        public List<string> ColumnsDescription { get; set; } = new List<string>();
        public List<string> RowsDescription { get; set; } = new List<string>();

        [JsonProperty(ItemTypeNameHandling = TypeNameHandling.Auto)]
        public List<IValuesBoundary> ValuesBoundaries { get; set; } = new List<IValuesBoundary>();

        [JsonProperty(TypeNameHandling = TypeNameHandling.Auto)]
        public IReportMaterial SelectedMaterial { get; set; }

        public bool IsProjectSelected
        {
            get => m_IsProjectSelected;
            set => SetProperty(ref m_IsProjectSelected, value);
        }

        #endregion

        #region runtime

        [JsonIgnore]
        public ObservableCollection<IReportCharge> ListReportCharge { get; set; } = new ObservableCollection<IReportCharge>();

        [JsonIgnore]
        public ObservableCollection<IReportMaterial> ListUniqueMaterials { get; } = new ObservableCollection<IReportMaterial>();

        [JsonIgnore]
        public IReportCharge SelectedReportCharge { get; private set; }

        [JsonIgnore]
        public int SelectedMaterialId => SelectedMaterial?.Id ?? 0;

        [JsonIgnore]
        public IValuesBoundary CurrentValuesBoundary
        {
            get => m_CurrentValuesBoundary;
            set => SetProperty(ref m_CurrentValuesBoundary, value);
        }

        [JsonIgnore]
        public Dictionary<int, ReportExportData> ExportSummaryData { get; } = new Dictionary<int, ReportExportData>();

        [JsonIgnore]
        public Dictionary<RasterCell, ReportExportData> ExportHistoryRasterMessDaten { get; } = new Dictionary<RasterCell, ReportExportData>();

        [JsonIgnore]
        public Dictionary<BatchItemKey, ReportExportData> EXportDataChargeReport { get; } = new Dictionary<BatchItemKey, ReportExportData>();

        [JsonIgnore]
        public List<ReportExportData> ExportChargeImages { get; } = new List<ReportExportData>();

        [JsonIgnore]
        public int RowsCount => ListReportCharge.Count == 0 ? 0 : ListReportCharge.Max(c => c.GetRasterRowAndColumn().Item1);

        [JsonIgnore]
        public int ColumnsCount => ListReportCharge.Count == 0 ? 0 : ListReportCharge.Max(c => c.GetRasterRowAndColumn().Item2);

        [JsonIgnore]
        public string DocumentFileNameAbsolut => Path.Combine(ConfDirectory, Guid.ToLower() + ".json");

        [JsonIgnore]
        public string ImageDirectory => Path.Combine(GetProjectConfigDirectory(), "images");

        private static string ConfDirectory => AppDataContext.BrarerixApp.BrarerixAppConfigData.RalvoDorConfDirectory;

        #endregion

        #region charges

        public bool AddNewReportCharge(IReportCharge reportCharge)
        {
            if (reportCharge == null || ContainsReportCharge(reportCharge))
            {
                return false;
            }

            reportCharge.ProjectGuid = Guid;
            ListReportCharge.Add(reportCharge);
            CountReportCharge = ListReportCharge.Count.ToString();
            reportCharge.Serialize();
            InitializeListeSelectedMaterialIds();
            InitiaizeRowColumnSize();
            return true;
        }

        /// <summary>A charge is in the project once: the same report charge, or a copy of the same measured charge.</summary>
        public bool ContainsReportCharge(IReportCharge reportCharge) =>
            ListReportCharge.Any(c => c.Equals(reportCharge) || (!string.IsNullOrEmpty(c.UUID) && c.UUID == reportCharge?.UUID));

        public bool RemoveReportCharge(IReportCharge reportCharge)
        {
            var removed = ListReportCharge.Remove(reportCharge);
            CountReportCharge = ListReportCharge.Count.ToString();
            InitializeListeSelectedMaterialIds();
            return removed;
        }

        public void SetReportChargeAsSelected(IReportCharge reportCharge)
        {
            foreach (var charge in ListReportCharge)
            {
                charge.IsSelected = charge.Equals(reportCharge);
            }

            SelectedReportCharge = reportCharge;
            OnNotifyPropertyChanged(nameof(SelectedReportCharge));
        }

        public IReportCharge FindDefaultChargeSelected() => ListReportCharge.FirstOrDefault(c => c.IsSelected) ?? ListReportCharge.FirstOrDefault();

        public void UpdateDefaultSelectedCharge() => SetReportChargeAsSelected(FindDefaultChargeSelected());

        public void PublishSelectedReportChargeEvent() =>
            DialogIoc.Instance.Resolve<IReportCommonService>()?.PublishOnReportChargeSelected(SelectedReportCharge);

        public void SortListChargeByDateTime()
        {
            var sorted = ListReportCharge.OrderBy(c => c.CreationDateTime).ToList();
            ListReportCharge.Clear();
            sorted.ForEach(ListReportCharge.Add);
        }

        public string GetNewChargeGuid() => System.Guid.NewGuid().ToString();

        /// <summary>Row and column descriptions come from the first charge that has them.</summary>
        public void InitiaizeRowColumnSize()
        {
            var charge = ListReportCharge.FirstOrDefault(c => c.RowsDescription?.Count > 0 || c.ColumnsDescription?.Count > 0);
            RowsDescription = charge?.RowsDescription ?? RowsDescription;
            ColumnsDescription = charge?.ColumnsDescription ?? ColumnsDescription;
        }

        public string GetColumnDescription(int index) => Describe(ColumnsDescription, index);

        public string GetRowsDescription(int index) => Describe(RowsDescription, index);

        private static string Describe(List<string> descriptions, int index) =>
            descriptions != null && index >= 0 && index < descriptions.Count && !string.IsNullOrEmpty(descriptions[index])
                ? descriptions[index]
                : (index + 1).ToString();

        #endregion

        #region materials and colour range

        /// <summary>Collects each material of the charges once; keeps the selected one, else takes the first.</summary>
        public void InitializeListeSelectedMaterialIds()
        {
            ClearListUniqueMaterialIds();
            foreach (var material in ListReportCharge.SelectMany(c => c.ListMaterialIds))
            {
                if (ListUniqueMaterials.All(m => m.Id != material.Id))
                {
                    ListUniqueMaterials.Add(new ReportMaterial { Id = material.Id, Description = material.Sorte, Unit = material.Unit });
                }
            }

            if (SelectedMaterial == null || ListUniqueMaterials.All(m => m.Id != SelectedMaterial.Id))
            {
                SelectedMaterial = ListUniqueMaterials.FirstOrDefault();
            }

            foreach (var charge in ListReportCharge)
            {
                charge.UpdateMaterialsSelected(ListUniqueMaterials);
            }

            UpdateDefaultMaterialMinimumMaximum();
        }

        public void ClearListUniqueMaterialIds() => ListUniqueMaterials.Clear();

        public IValuesBoundary GetValueBoundary(int? materialId) => ValuesBoundaries.FirstOrDefault(b => b.MaterialId == materialId);

        public void AddValueBoundary(IValuesBoundary boundary)
        {
            ValuesBoundaries.Remove(GetValueBoundary(boundary.MaterialId));
            ValuesBoundaries.Add(boundary);
        }

        /// <summary>
        /// The colour range of the selected material: the stored one, else the smallest and largest
        /// value of that material over all charges (stored from then on).
        /// </summary>
        public void UpdateDefaultMaterialMinimumMaximum()
        {
            if (SelectedMaterial == null)
            {
                return;
            }

            var boundary = GetValueBoundary(SelectedMaterial.Id);
            if (boundary == null)
            {
                var values = ListReportCharge.SelectMany(c => c.ListGridMessdaten)
                                             .Where(g => g.Id == SelectedMaterial.Id)
                                             .SelectMany(g => g.MessDaten).Select(d => (double)d.Value).ToList();
                boundary = new ValuesBoundary { MaterialId = SelectedMaterial.Id };
                if (values.Count > 0)
                {
                    boundary.Minimum = Math.Floor(values.Min());
                    boundary.Maximum = Math.Ceiling(values.Max());
                }

                AddValueBoundary(boundary);
            }

            CurrentValuesBoundary = boundary;
        }

        #endregion

        #region storage

        public string GetProjectConfigDirectory() => Path.Combine(ConfDirectory, Guid.ToLower());

        public void SerializeProject()
        {
            Directory.CreateDirectory(ConfDirectory);
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, Formatting = Formatting.Indented };
            File.WriteAllText(DocumentFileNameAbsolut, JsonConvert.SerializeObject(this, settings));
        }

        public Task SerializeProjectAsync() => Task.Run(SerializeProject);

        public ObservableCollection<IReportCharge> DeserializeAllReportCharge()
        {
            var charges = new ObservableCollection<IReportCharge>();
            var directory = GetProjectConfigDirectory();
            if (!Directory.Exists(directory))
            {
                return charges;
            }

            foreach (var file in Directory.GetFiles(directory, "*.json"))
            {
                var charge = JsonConvert.DeserializeObject<ReportCharge>(File.ReadAllText(file));
                if (charge != null)
                {
                    charges.Add(charge);
                }
            }

            return charges;
        }

        public void DeleteAllProjectMetaData()
        {
            if (File.Exists(DocumentFileNameAbsolut))
            {
                File.Delete(DocumentFileNameAbsolut);
            }

            if (Directory.Exists(GetProjectConfigDirectory()))
            {
                Directory.Delete(GetProjectConfigDirectory(), true);
            }
        }

        public void DeleteReportImages()
        {
            if (Directory.Exists(ImageDirectory))
            {
                Directory.Delete(ImageDirectory, true);
            }

            ExportSummaryData.Clear();
            ExportHistoryRasterMessDaten.Clear();
            EXportDataChargeReport.Clear();
            ExportChargeImages.Clear();
        }

        #endregion

        #region report snapshots

        /// <summary>One snapshot of the summary tab per reported material.</summary>
        public async Task GenerateProjectSummaryAsync()
        {
            ExportSummaryData.Clear();
            foreach (var (material, index) in ReportedMaterials())
            {
                var path = await SnapshotAsync(ETabItem.ReportViewSummary, index, "summary_" + material.Id);
                ExportSummaryData[material.Id] = new ReportExportData
                {
                    SummaryImagePath = path,
                    SummaryImageTitle = Name,
                    SummaryHeader = material.DescriptionExtended,
                    SummaryDescription = Description,
                    SummaryTitleToc = material.DescriptionShort,
                };
            }
        }

        /// <summary>The images added to the charges, in charge order.</summary>
        public Task GenerateProjectImagesAsync()
        {
            ExportChargeImages.Clear();
            foreach (var charge in ListReportCharge)
            {
                foreach (var image in charge.ListImages.Where(i => File.Exists(i.ImagePath)))
                {
                    ExportChargeImages.Add(new ReportExportData
                    {
                        ChargeName = charge.Name,
                        SummaryImagePath = image.ImagePath,
                        SummaryHeader = image.Title,
                        SummaryDescription = image.Footer,
                        SummaryTitleToc = charge.Name,
                    });
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>One snapshot of the cell-history tab per grid cell, for the selected material.</summary>
        public async Task GenerateRasterMessungCellHistoryAsync()
        {
            ExportHistoryRasterMessDaten.Clear();
            var cellCombo = DialogIoc.Instance.Resolve<IRasterMessungViewService>()?.HistoryMessDatenView?.ComboBoxCellIndex;
            for (var row = 0; row < RowsCount; row++)
            {
                for (var column = 0; column < ColumnsCount; column++)
                {
                    if (cellCombo != null)
                    {
                        cellCombo.SelectedIndex = row * ColumnsCount + column;
                    }

                    var path = await SnapshotAsync(ETabItem.BarChartView, null, "history_" + row + "_" + column);
                    ExportHistoryRasterMessDaten[new RasterCell { RowIndex = row, ColumnIndex = column }] = new ReportExportData
                    {
                        SummaryImagePath = path,
                        SummaryImageTitle = Name,
                        SummaryHeader = GetRowsDescription(row) + " / " + GetColumnDescription(column),
                        SummaryTitleToc = "(" + (row + 1) + "," + (column + 1) + ")",
                    };
                }
            }
        }

        /// <summary>One snapshot of the details tab per charge and reported material.</summary>
        public async Task GenerateSingleChargeReportAsync()
        {
            EXportDataChargeReport.Clear();
            var previous = SelectedReportCharge;
            foreach (var charge in ListReportCharge)
            {
                SetReportChargeAsSelected(charge);
                PublishSelectedReportChargeEvent();
                foreach (var (material, index) in ReportedMaterials())
                {
                    var path = await SnapshotAsync(ETabItem.ReportViewDetails, index, "charge_" + charge.Guid + "_" + material.Id);
                    EXportDataChargeReport[new BatchItemKey { MaterialId = material.Id, ChargeGuid = charge.Guid }] = new ReportExportData
                    {
                        ChargeName = charge.Name,
                        SummaryImagePath = path,
                        SummaryImageTitle = charge.Name,
                        SummaryHeader = material.DescriptionExtended,
                        SummaryDescription = charge.LongDescription,
                        StatisticsSummary = charge.GetStatisticalDescriptions(material.Id),
                        SummaryTitleToc = charge.Name + " - " + material.DescriptionShort,
                    };
                }
            }

            SetReportChargeAsSelected(previous);
        }

        private IEnumerable<(IReportMaterial Material, int Index)> ReportedMaterials() =>
            ListUniqueMaterials.Select((m, i) => (m, i)).Where(x => x.m.IsReported).ToList();

        /// <summary>
        /// Shows a tab of the explorer window (and a material in its combo box), lets it draw, and
        /// saves it as a PNG in <see cref="ImageDirectory"/>.
        /// </summary>
        private async Task<string> SnapshotAsync(ETabItem tab, int? materialIndex, string fileName)
        {
            var viewService = DialogIoc.Instance.Resolve<IRasterMessungViewService>();
            if (materialIndex.HasValue)
            {
                viewService.SetComboxBoxMaterialSelectedIndex(materialIndex.Value);
            }

            viewService.SetTabControlSelectedIndex(tab);
            await Task.Delay(SnapshotDelayMilliseconds);

            Directory.CreateDirectory(ImageDirectory);
            var path = Path.Combine(ImageDirectory, AppDataContext.RemoveSpecialCharacters(fileName, "_") + ".png");
            DialogIoc.Instance.Resolve<IChargeReportService>().GenerateControlScreenShot(viewService.TabItemSelectedContentView, path);
            return path;
        }

        #endregion

        public override bool Equals(object obj) => obj is ProjectReport other && other.Guid == Guid;

        public override int GetHashCode() => Guid?.GetHashCode() ?? 0;

        public override string ToString() => Name;
    }
}
