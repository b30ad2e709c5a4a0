/*
 * Contract for one report project: report charges with a selected one, unique materials with a
 * selected id, per-material value boundaries, grid row and column labels, and a note. It generates
 * summary, image, raster-cell-history and single-charge exports into dictionaries and a list, and
 * declares sync and async serialization, charge deserialization and deletion of metadata and
 * images.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Reports.Models
{
    public interface IProjectReport
    {
        void SortListChargeByDateTime();

        string DocumentFileNameAbsolut { get; }
        string ImageDirectory { get; }

        string CountReportCharge
        { get; set; }


        string Description { get; set; }
        string Guid { get; set; }
        bool IsProjectSelected { get; set; }
        List<IValuesBoundary> ValuesBoundaries { get; set; }
        DateTime CreationDateTime { get; set; }
        IReportMaterial SelectedMaterial { get; set; }

        /// <summary>
        /// Newtonsoft's JsonIgnore tells that serializer to leave this member out; the same holds
        /// for the other marked collections.
        /// </summary>
        [JsonIgnore]
        Dictionary<int, ReportExportData> ExportSummaryData { get; }
        /// <summary>
        /// Dictionary lookup uses RasterCell's Equals and GetHashCode, so a new cell instance finds
        /// an entry only if RasterCell defines value equality.
        /// </summary>
        [JsonIgnore]
        Dictionary<RasterCell, ReportExportData> ExportHistoryRasterMessDaten { get; }
        [JsonIgnore]
        Dictionary<BatchItemKey, ReportExportData> EXportDataChargeReport { get; }

        Task GenerateProjectSummaryAsync();
        Task GenerateProjectImagesAsync();

        Task GenerateRasterMessungCellHistoryAsync();

        Task GenerateSingleChargeReportAsync();

        List<ReportExportData> ExportChargeImages { get; }
        List<string> ColumnsDescription { get; set; }
        List<string> RowsDescription { get; set; }
        IValuesBoundary CurrentValuesBoundary { get; set; }
        /// <summary>
        /// materialId is nullable, so callers may pass no material at all, while SelectedMaterialId
        /// is a plain int.
        /// </summary>
        IValuesBoundary GetValueBoundary(int? materialId);
        string CustomLabelGridData { get; set; }
        string CustomTitleGridData { get; set; }
        int RowsCount { get; }
        int ColumnsCount { get; }
        /// <summary>
        /// Excluded from JSON; DeserializeAllReportCharge, declared below, returns the same
        /// collection type.
        /// </summary>
        [JsonIgnore]
        ObservableCollection<IReportCharge> ListReportCharge { get; set; }

        string Name { get; set; }
        string UUID { get; set; }
        IReportCharge SelectedReportCharge { get; }
        string Notiz { get; set; }
        int SelectedMaterialId { get; }

        [JsonIgnore]
        ObservableCollection<IReportMaterial> ListUniqueMaterials { get; }
        bool AddNewReportCharge(IReportCharge reportCharge);
        bool ContainsReportCharge(IReportCharge reportCharge);
        /// <summary>
        /// Inherited Object members satisfy these; overriding one calls for a matching other so
        /// hash-based collections find equal reports.
        /// </summary>
        bool Equals(object obj);
        int GetHashCode();
        bool RemoveReportCharge(IReportCharge reportCharge);
        void SerializeProject();
        Task SerializeProjectAsync();
        void SetReportChargeAsSelected(IReportCharge reportCharge);
        string GetNewChargeGuid();
        string GetProjectConfigDirectory();
        void DeleteAllProjectMetaData();
        ObservableCollection<IReportCharge> DeserializeAllReportCharge();
        void InitiaizeRowColumnSize();
        IReportCharge FindDefaultChargeSelected();
        void UpdateDefaultMaterialMinimumMaximum();
        void UpdateDefaultSelectedCharge();
        void PublishSelectedReportChargeEvent();
        void AddValueBoundary(IValuesBoundary boundary);
        string GetColumnDescription(int index);
        string GetRowsDescription(int index);
        void ClearListUniqueMaterialIds();
        void DeleteReportImages();
        void InitializeListeSelectedMaterialIds();
    }
}
