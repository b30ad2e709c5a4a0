/*
 * Turns the report project currently selected in the report service from DialogIoc into flat lists
 * of RasterImageItem. Every list source returns an empty list when no project is selected, or, for
 * charge images, when no charge is selected. Otherwise each copies one source record per item,
 * carrying title, header, footer and image path. The history, single-batch and summary sources
 * also skip entries whose value is null or whose image file is not on disk; the imported-image and
 * charge-image sources copy every entry. The summary source can also build a DataTable whose
 * string columns come from the project's column count and descriptions.
 */
namespace DraveLio.Reports.ReportBookRaster.DataSource
{
    using System.Collections.Generic;

    using DraveLio.Interfaces.V1.Ninjects;
    using DraveLio.Interfaces.V1.Reports;
    using DraveLio.Interfaces.V1.Reports.Models;
    using DraveLio.Interfaces.V1.Reports.Services;
    using DraveLio.Interfaces.V1.Services;
    using DraveLio.Model.Reports;

    /// <summary>
    /// Lists the project's exported charge images; SummaryImageTitle fills both PageSummary and
    /// SummaryTitle.
    /// </summary>
    public class RasterImageListSource
    {
        public List<RasterImageItem> GetListImportedImages()
        {
            var list = new List<RasterImageItem>();

            IProjectReport? selectedReportProject = DialogIoc.Instance
                .Resolve<IReportCommonService>()
                .ReportProjectFolder?.SelectedReportProject;

            if (selectedReportProject == null)
            {
                return list;
            }

            // No null or file-existence check is made here, unlike the dictionary-based sources
            // below.
            foreach (ReportExportData image in selectedReportProject.ExportChargeImages)
            {
                var itemImport = new RasterImageItem
                {
                    PageSummary = image.SummaryImageTitle,
                    SummaryTitle = image.SummaryImageTitle,
                    Footer = image.SummaryDescription,
                    ImagePath = image.SummaryImagePath,
                    Header = image.SummaryHeader,
                };

                list.Add(itemImport);
            }

            return list;
        }
    }

    public class RasterImageListDataSource
    {
        /// <summary>
        /// Lists the images of the selected charge in the selected project; each image's Title
        /// fills SummaryTitle, PageSummary and Header.
        /// </summary>
        public class ChargeImportedImagesList
        {
            public List<RasterImageItem> GetListImportedImages()
            {
                var list = new List<RasterImageItem>();

                IReportCommonService service = DialogIoc.Instance.Resolve<IReportCommonService>();

                IProjectReport? selectedReportProject = service.ReportProjectFolder?.SelectedReportProject;
                // Null when the folder, the project or its selected charge is missing, so each of
                // these cases gives an empty list.
                IReportCharge? selectedReportCharge = selectedReportProject?.SelectedReportCharge;
                if (selectedReportCharge == null)
                {
                    return list;
                }

                foreach (ReportImage image in selectedReportCharge.ListImages)
                {
                    var item = new RasterImageItem
                    {
                        SummaryTitle = image.Title,
                        PageSummary = image.Title,
                        Footer = image.Footer,
                        ImagePath = image.ImagePath,
                        Header = image.Title,
                    };

                    list.Add(item);
                }

                return list;
            }
        }
    }

    /// <summary>
    /// Lists history images keyed by RasterCell; PageSummary is not set here.
    /// </summary>
    public class RasterMesungHistory
    {
        public List<RasterImageItem> GetListImportedImages()
        {
            var list = new List<RasterImageItem>();

            IProjectReport? selectedReportProject =
                DialogIoc.Instance
                    .Resolve<IReportCommonService>()
                    .ReportProjectFolder?.SelectedReportProject;

            if (selectedReportProject == null)
            {
                return list;
            }

            foreach (KeyValuePair<RasterCell, ReportExportData?> kvp in selectedReportProject
                         .ExportHistoryRasterMessDaten)
            {
                // Entries are skipped when the value is null or its image path does not exist on
                // disk.
                if (kvp.Value != null && System.IO.File.Exists(kvp.Value.SummaryImagePath))
                {
                    var item = new RasterImageItem
                    {
                        SummaryTitle = kvp.Value.SummaryImageTitle,
                        Header = kvp.Value.SummaryHeader,
                        ImagePath = kvp.Value.SummaryImagePath,
                        Footer = kvp.Value.SummaryDescription,
                    };
                    list.Add(item);
                }
            }

            return list;
        }
    }

    /// <summary>
    /// Lists per-batch export images and also carries the charge name, table-of-contents title and
    /// statistics summary.
    /// </summary>
    public class RasterSingleBatchMessdaten
    {
        public List<RasterImageItem> GetListImportedImages()
        {
            var list = new List<RasterImageItem>();

            IProjectReport? selectedReportProject =
                DialogIoc.Instance
                    .Resolve<IReportCommonService>()
                    .ReportProjectFolder?.SelectedReportProject;

            if (selectedReportProject == null)
            {
                return list;
            }

            foreach (KeyValuePair<BatchItemKey, ReportExportData?> kvp in selectedReportProject.EXportDataChargeReport)
            {
                if (kvp.Value != null && System.IO.File.Exists(kvp.Value.SummaryImagePath))
                {
                    var item = new RasterImageItem
                    {
                        ChargeName = kvp.Value.ChargeName,
                        SummaryTitle = kvp.Value.SummaryImageTitle,
                        Header = kvp.Value.SummaryHeader,
                        ImagePath = kvp.Value.SummaryImagePath,
                        Footer = kvp.Value.SummaryDescription,
                        SummaryTitleToc = kvp.Value.SummaryTitleToc,
                        StatisticsSummary = kvp.Value.StatisticsSummary,
                    };

                    list.Add(item);
                }
            }

            return list;
        }
    }

    /// <summary>
    /// Lists summary images keyed by an int and builds the measurement table.
    /// </summary>
    public class RasterSummaryDataSource
    {
        public List<RasterImageItem> GetListImportedImages()
        {
            var list = new List<RasterImageItem>();

            IProjectReport? selectedReportProject =
                DialogIoc.Instance
                    .Resolve<IReportCommonService>()
                    .ReportProjectFolder?.SelectedReportProject;

            if (selectedReportProject == null)
            {
                return list;
            }

            foreach (KeyValuePair<int, ReportExportData?> kvp in selectedReportProject.ExportSummaryData)
            {
                if (kvp.Value != null && System.IO.File.Exists(kvp.Value.SummaryImagePath))
                {
                    var item = new RasterImageItem
                    {
                        SummaryTitle = kvp.Value.SummaryImageTitle,
                        Header = kvp.Value.SummaryHeader,
                        ImagePath = kvp.Value.SummaryImagePath,
                        Footer = kvp.Value.SummaryDescription,
                    };
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// Example: ColumnsCount 3 gives string columns Column_0 to Column_2, each captioned with
        /// GetColumnDescription for its index; the generated names keep the columns unique even if
        /// descriptions repeat.
        /// </summary>
        public System.Data.DataTable GetMeasurementAsDataTable()
        {
            var dt = new System.Data.DataTable();

            IProjectReport? selectedReportProject =
                DialogIoc.Instance
                    .Resolve<IReportCommonService>()
                    .ReportProjectFolder?.SelectedReportProject;

            if (selectedReportProject == null)
            {
                // With no selected project, the returned table has no columns.
                return dt;
            }

            for (int i = 0; i < selectedReportProject.ColumnsCount; i++)
            {
                var column = new System.Data.DataColumn();

                column.ColumnName = "Column_" + i;
                column.Caption = selectedReportProject.GetColumnDescription(i);
                column.DataType = typeof(string);

                dt.Columns.Add(column);
            }

            for (int rowIndex = 0; rowIndex < selectedReportProject.RowsCount; rowIndex++)
            {
                for (int j = 0; j < selectedReportProject.ListReportCharge.Count; j++)
                {
                    var chargeItem = selectedReportProject.ListReportCharge[j];
                }
            }

            return dt;
        }
    }
}
