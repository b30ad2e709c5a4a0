/*
 * Builds a Telerik report book for raster measurements from the global raster report settings. The
 * constructor adds up to four section reports, each behind its own flag, and then sets a
 * raster-specific table-of-contents template. Nested Part subclasses wrap the section reports and
 * give each a localized document-map title. Because the sections are chosen once in the
 * constructor, settings changed later only apply to a newly created book.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Model.App;
using DraveLio.Reports.ReportBookRaster.ReportViews;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Telerik.Reporting;

namespace DraveLio.Reports.ReportBookRaster
{
    [Description("A collection of Product-related reports")]
    public class RasterMessungReportBook : Telerik.Reporting.ReportBook
    {
        /// <summary>
        /// Evaluated on every access; when the application or its global settings are absent it is
        /// null and no sections are added.
        /// </summary>
        public Interfaces.V1.Model.ReportRasterSettings ReportSection
        {
            get
            {
                return AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportRasterSettings;
            }
        }

        public RasterMessungReportBook()
        {
            InitializeComponent();

            this.AddRasterMessungToC();
            this.AddTocTemplate();
        }

        private void AddTocTemplate()
        {
            this.TocReportSource = new TypeReportSource
            {
                TypeName = typeof(ReportBookRasterToc).AssemblyQualifiedName,
            };
        }

        private void AddRasterMessungToC()
        {
            this.AddConfigReportSection();
        }

        /// <summary>
        /// The four flags are independent, and sections are added in a fixed order: summary, data
        /// history list, single-batch data, images. For example, if only IncludeSummary and
        /// IncludeReportImages are set, the book has two sections, summary then images.
        /// </summary>
        private void AddConfigReportSection()
        {
            if (ReportSection == null)
            {
                return;
            }

            if (ReportSection.IncludeSummary)
            {
                this.ReportSources.Add(
                new TypeReportSource
                {
                    TypeName = typeof(RasterMessungSummaryPart).AssemblyQualifiedName,
                });
            }

            if (ReportSection.IncludeDatenHistoryList)
            {
                this.ReportSources.Add(
                new TypeReportSource
                {
                    TypeName = typeof(ReportChargeDatenHistoryListPart).AssemblyQualifiedName,
                });
            }

            if (ReportSection.IncludeChargeSingleMessdaten)
            {
                this.ReportSources.Add(
                new TypeReportSource
                {
                    TypeName = typeof(ReportSingleBatchMessdatentPart).AssemblyQualifiedName,
                });
            }

            if (ReportSection.IncludeReportImages)
            {
                this.ReportSources.Add(
                new TypeReportSource
                {
                    TypeName = typeof(ReportChargeImageListPart).AssemblyQualifiedName,
                });
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion Windows Form Designer generated code

        /// <summary>
        /// Each Part subclass only sets its document-map title, and Telerik creates it from the
        /// assembly-qualified name given in AddConfigReportSection.
        /// </summary>
        [Browsable(true)]
        public class RasterMessungSummaryPart : ReportRasterSummary
        {
            public RasterMessungSummaryPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextRasterMessungHistory;
            }
        }

        [Browsable(true)]
        public class ReportChargeImageListPart : ReportChargeImageList
        {
            public ReportChargeImageListPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextRasterMessungChargeBilder;
            }
        }

        [Browsable(true)]
        public class ReportChargeDatenHistoryListPart : ReportChargeDatenHistoryList
        {
            public ReportChargeDatenHistoryListPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextRasterMessungChargeGridCellHistory;
            }
        }

        [Browsable(true)]
        public class ReportSingleBatchMessdatentPart : ReportSingleBatchMessdaten
        {
            public ReportSingleBatchMessdatentPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextRasterMessungByMaterialId;
            }
        }
    }
}
