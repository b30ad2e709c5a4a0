using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Reports.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using Newtonsoft.Json;

namespace DraveLio.Reports.Models
{
    /// <summary>
    /// A grid-measurement charge copied into a report project: its grid values per material
    /// (<see cref="ListGridMessdaten"/>), the row and column descriptions, and the images added to
    /// it. Stored as &lt;Guid&gt;.json in the project's configuration directory.
    /// </summary>
    public class ReportCharge : BindableBase, IReportCharge
    {
        private bool m_IsSelected;
        private int m_CountReportImages;

        public ReportCharge()
        {
        }

        /// <summary>Copies name, dates, grid data and row/column descriptions from a measured charge.</summary>
        public ReportCharge(IBrarerixCharge charge, string projectGuid)
        {
            var source = charge as ABrarerixCharge;
            Guid = System.Guid.NewGuid().ToString();
            UUID = source?.GUID;
            UUIDIntern = Guid;
            ProjectGuid = projectGuid;
            Name = source?.Name;
            CreationDateTime = source?.CreationDateTime ?? DateTime.Now;
            ListGridMessdaten = DialogIoc.Instance.Resolve<IReportRepository>().ConvertGetChargeGridData(charge);
            foreach (var gridData in ListGridMessdaten)
            {
                gridData.IsSelected = true;
            }

            SensorMessKanal01 = source?.SensorListFirstMessKanal?.FirstOrDefault();
            SensorMessKanal02 = source?.SensorListSecondMessKanal?.FirstOrDefault();
            SensorTypeKanal01 = SensorMessKanal01?.GetType().Name;
            SensorTypeKanal02 = SensorMessKanal02?.GetType().Name;

            var image = source?.SelectedImageMessObjectBild;
            RowsDescription = image?.RowsMetaData?.ToList() ?? new List<string>();
            ColumnsDescription = image?.ColumnsMetaData?.ToList() ?? new List<string>();
        }

        /// <summary>The charge's name, with the image count when images are added, e.g. "Charge 1 (2)".</summary>
        [JsonIgnore]
        public string ChargeMediaElementIcon => CountReportImages > 0 ? Name + " (" + CountReportImages + ")" : Name;

        public List<string> ColumnsDescription { get; set; } = new List<string>();
        public List<string> RowsDescription { get; set; } = new List<string>();

        public int CountReportImages
        {
            get => m_CountReportImages;
            set => SetProperty(ref m_CountReportImages, value);
        }

        public DateTime CreationDateTime { get; set; }

        [JsonIgnore]
        public string DocumentFileNameAbsolut => Path.Combine(GetProjectConfigDirectory(), Guid + ".json");

        /// <summary>"rows x columns" of the first material's grid, e.g. "3 x 4".</summary>
        [JsonIgnore]
        public string GridDimension
        {
            get
            {
                var raster = GetRasterRowAndColumn();
                return raster.Item1 + " x " + raster.Item2;
            }
        }

        public string Guid { get; set; }

        public bool IsSelected
        {
            get => m_IsSelected;
            set => SetProperty(ref m_IsSelected, value);
        }

        public List<ReportGridData> ListGridMessdaten { get; set; } = new List<ReportGridData>();

        public ObservableCollection<ReportImage> ListImages { get; set; } = new ObservableCollection<ReportImage>();

        /// <summary>The materials of the grid data, each once, in the order of the data.</summary>
        [JsonIgnore]
        public List<IBrarerixMaterial> ListMaterialIds =>
            ListGridMessdaten.Select(g => g.Id).Distinct()
                             .Select(id => (IBrarerixMaterial)BrarerixHolzListe.GetMaterialObjectByMaterialId(id))
                             .Where(m => m != null).ToList();

        public string LongDescription { get; set; }
        public string Name { get; set; }
        public string ProjectGuid { get; set; }

        /// <summary>The first sensor of each measuring channel, as taken from the charge (not stored).</summary>
        [JsonIgnore]
        public IBrarerixSensor SensorMessKanal01 { get; private set; }

        [JsonIgnore]
        public IBrarerixSensor SensorMessKanal02 { get; private set; }

        /// <summary>The sensor types of the two channels, stored to compare charges added later.</summary>
        public string SensorTypeKanal01 { get; set; }
        public string SensorTypeKanal02 { get; set; }

        public string ShortDescription { get; set; }
        public string TitleChargeDetails { get; set; }
        public string UUID { get; set; }
        public string UUIDIntern { get; set; }

        public int AddReportImage(ReportImage image)
        {
            if (image != null && !ListImages.Contains(image))
            {
                ListImages.Add(image);
            }

            UpdateImageCount();
            return ListImages.Count;
        }

        public override bool Equals(object obj) => obj is ReportCharge other && other.Guid == Guid;

        public override int GetHashCode() => Guid?.GetHashCode() ?? 0;

        public Tuple<int, int> GetRasterRowAndColumn()
        {
            var first = ListGridMessdaten.FirstOrDefault();
            return Tuple.Create(first?.RowsCount ?? 0, first?.ColumnsCount ?? 0);
        }

        /// <summary>Min, mean and max of the charge's values for one material, e.g. "Min: 10.00, Ø: 12.50, Max: 15.00".</summary>
        public string GetStatisticalDescriptions(int materialId)
        {
            var values = ListGridMessdaten.Where(g => g.Id == materialId).SelectMany(g => g.MessDaten).Select(d => (double)d.Value).ToList();
            if (values.Count == 0)
            {
                return string.Empty;
            }

            return string.Format("Min: {0:0.00}, Ø: {1:0.00}, Max: {2:0.00}", values.Min(), values.Average(), values.Max());
        }

        /// <summary>A charge fits when its channels hold the same sensor types as this charge's.</summary>
        public bool IsSensorCompatible(IBrarerixCharge charge)
        {
            var source = charge as ABrarerixCharge;
            return source != null &&
                   source.SensorListFirstMessKanal?.FirstOrDefault()?.GetType().Name == SensorTypeKanal01 &&
                   source.SensorListSecondMessKanal?.FirstOrDefault()?.GetType().Name == SensorTypeKanal02;
        }

        /// <summary>Drops images whose file no longer exists.</summary>
        public void RefreshReportImages()
        {
            foreach (var image in ListImages.Where(i => !File.Exists(i.ImagePath)).ToList())
            {
                ListImages.Remove(image);
            }

            UpdateImageCount();
        }

        public void RemoveReportChargeMetaData()
        {
            if (File.Exists(DocumentFileNameAbsolut))
            {
                File.Delete(DocumentFileNameAbsolut);
            }
        }

        public void RemoveReportImage(ReportImage reportImage, bool v)
        {
            ListImages.Remove(reportImage);
            // v: also delete the image file.
            if (v && File.Exists(reportImage?.ImagePath))
            {
                File.Delete(reportImage.ImagePath);
            }

            UpdateImageCount();
            Serialize();
        }

        public void Serialize()
        {
            Directory.CreateDirectory(GetProjectConfigDirectory());
            File.WriteAllText(DocumentFileNameAbsolut, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        public Task SerializeAsync() => Task.Run(Serialize);

        public void UpdateImageCount() => CountReportImages = ListImages.Count;

        /// <summary>Marks the grid data of the materials that are reported.</summary>
        public void UpdateMaterialsSelected(ObservableCollection<IReportMaterial> listMaterial)
        {
            foreach (var gridData in ListGridMessdaten)
            {
                gridData.IsSelected = listMaterial.Any(m => m.Id == gridData.Id && m.IsReported);
            }
        }

        private string GetProjectConfigDirectory() =>
            Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.RalvoDorConfDirectory, (ProjectGuid ?? string.Empty).ToLower());
    }
}
