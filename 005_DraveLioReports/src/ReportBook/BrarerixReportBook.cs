/*
 * Builds a Telerik report book whose sections depend on the global report settings and on the
 * selected charge of the current project. The constructor clears any existing sections, sets the
 * table-of-contents template, adds the section reports in a fixed order and then sets the document
 * name. Each Add method reads ReportSection, returns at once when it is null, and checks a
 * settings flag, sometimes together with the charge's display mode, the project type or whether an
 * image exists. When the checks pass, it adds a TypeReportSource that names one of the nested Part
 * subclasses. Most of these checks run inside try blocks that log any exception and leave that
 * section out. All of this runs once, at construction, so a book reflects the settings and charge
 * selected when it was created.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Projects;
using DraveLio.Reports.Reports;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

namespace DraveLio.Reports.ReportBook
{
    [Description("A collection of Product-related reports")]
    public class BrarerixReportBook : Telerik.Reporting.ReportBook
    {
        private readonly IReportCommonService _reportService;
        private          Timer                _initTimer;

        /// <summary>
        /// Resolves the report service and builds the section list once; later changes to settings
        /// or to the selected charge only show up in a newly constructed book.
        /// </summary>
        public BrarerixReportBook()
        {
            InitializeComponent();

            _reportService = DialogIoc.Instance.Resolve<IReportCommonService>();
            InitSource();
        }

        private void InitSource()
        {
            // Starting from an empty list ensures the sections added below are exactly the ones in
            // the book.
            this.ReportSources.Clear();

            this.AddTocTemplate();

            this.AddReportToC();

            this.InitDocumentName();
        }

        /// <summary>
        /// Evaluated on every access rather than cached; it is null when there is no application or
        /// no global settings, in which case every Add method returns without adding anything.
        /// </summary>
        public ReportChargeSettings ReportSection
        {
            get
            {
                return AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings;
            }
        }

        /// <summary>
        /// Adds the bar chart when the application is not a blue-series one, IncludeBarChart is
        /// set, the selected charge is not in data-grid display mode and its bar chart image
        /// exists.
        /// </summary>
        private void AddBarchartReportSection()
        {
            if (ReportSection == null)
            {
                return;
            }

            var brarerixApp = AppDataContext.BrarerixApp as ABrarerixApplication;
            var currProj = brarerixApp?.CurrentProject;

            // A null brarerixApp makes this type test false, so the check passes and the try block
            // still runs; only blue-series applications skip the section here.
            if ((brarerixApp is ABrarerixBlueSeriesApplication) == false)
            {
                // Any exception while reading the project, charge or image path is logged, and the
                // book is built without this section.
                try
                {
                    if (ReportSection.IncludeBarChart)
                    {
                        var prevCode     = currProj.SelectedCharge;
                        var isDataGrid   = prevCode.IsDataGridModeDisplayMode();
                        var isImageExist = prevCode.ReportDefaultImages.BarChartImagePath.IsImageExists();

                        if (isDataGrid == false && isImageExist)
                        {
                            this.ReportSources.Add(
                            new TypeReportSource
                            {
                                TypeName = typeof(ChargeBarChartReportPart).AssemblyQualifiedName,
                            });
                        }
                    }
                }
                catch (Exception e)
                {
                    BrarerixLogger.LogBook.LogEntry("addreport_4(1505QA)", e);
                }
            }
        }

        /// <summary>
        /// Adds the box plot only for graph or log projects whose box plot image exists and when
        /// IncludeBoxPlotChart is set.
        /// </summary>
        private void AddBoxPlotReportSection()
        {
            if (ReportSection == null)
            {
                return;
            }

            try
            {
                if (ReportSection.IncludeBoxPlotChart)
                {
                    var currProj      = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject;
                    var isImageExist  = currProj.SelectedCharge.ReportDefaultImages.BoxPlotImagePath.IsImageExists();
                    // Compares exact runtime types, so a class derived from either project type
                    // does not match and gets no box plot.
                    var isRenderGraph = currProj.GetType() == typeof(BrarerixGraphProject) ||
                                        currProj.GetType() == typeof(BrarerixLogProject);

                    if (isRenderGraph && isImageExist)
                    {
                        this.ReportSources.Add(
                        new TypeReportSource
                        {
                            TypeName = typeof(ChargeBoxPlotReportPart).AssemblyQualifiedName,
                        });
                    }
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("bar_chart_report(1505QA)", e);
            }
        }

        /// <summary>
        /// Adds the configuration image section when IncludeConfigImage is set and the selected
        /// charge's configuration image exists; failures are logged and the section is left out.
        /// </summary>
        private void AddConfigImageReportSection()
        {
            if (ReportSection == null)
            {
                return;
            }

            try
            {
                if (ReportSection.IncludeConfigImage)
                {
                    var prevCode     = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject.SelectedCharge;
                    var isImageExist = prevCode.ReportDefaultImages.ConfigImagePath.IsImageExists();

                    if (isImageExist)
                    {
                        this.ReportSources.Add(
                        new TypeReportSource
                        {
                            TypeName = typeof(ChargeConfigImageReportPart).AssemblyQualifiedName,
                        });
                    }
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("addreport_1(1505QA)", e);
            }
        }

        /// <summary>
        /// Depends only on the IncludeConfigMetaDaten flag, so no charge is needed and there is no
        /// try block.
        /// </summary>
        private void AddConfigReportSection()
        {
            if (ReportSection == null)
            {
                return;
            }

            if (ReportSection.IncludeConfigMetaDaten)
            {
                this.ReportSources.Add(
                new TypeReportSource
                {
                    TypeName = typeof(ChargeReportHeaderPart).AssemblyQualifiedName,
                });
            }
        }

        /// <summary>
        /// Adds the data table only when IncludeDataTable is set and a selected charge exists that
        /// is not in data-grid display mode.
        /// </summary>
        private void AddDataTableReportSection()
        {
            if (ReportSection == null)
            {
                return;
            }

            try
            {
                if (ReportSection.IncludeDataTable)
                {
                    var currCode = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SelectedCharge;

                    // With no charge, the left side is null, and null == false is false, so a
                    // missing charge skips the table instead of adding it.
                    if (currCode?.IsDataGridModeDisplayMode() == false)
                    {
                        this.ReportSources.Add(
                        new TypeReportSource
                        {
                            TypeName = typeof(ChargeDataTableReportPart).AssemblyQualifiedName,
                        });
                    }
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("addreport_2(1505QA)", e);
            }
        }

        /// <summary>
        /// Depends only on the IncludeMessdatenStatistik flag and adds the statistics section
        /// without looking at the charge.
        /// </summary>
        private void AddIncludeMessdatenSatistik()
        {
            if (ReportSection == null)
            {
                return;
            }

            if (ReportSection.IncludeMessdatenStatistik)
            {
                this.ReportSources.Add(
                new TypeReportSource
                {
                    TypeName = typeof(ChargeStatisticsReportPart).AssemblyQualifiedName,
                });
            }
        }

        /// <summary>
        /// Adds one line chart section by either of two routes: a list measurement with
        /// IncludeLinienDiagram set, or a data-grid charge with IncludeGridMeasurement set. Both
        /// routes also need the line chart image to exist.
        /// </summary>
        private void AddLineChartReportSection()
        {
            if (ReportSection == null)
            {
                return;
            }

            try
            {
                var brarerixApp = AppDataContext.BrarerixApp as ABrarerixApplication;
                var currCode = brarerixApp?.CurrentProject?.SelectedCharge;

                // A missing charge counts as neither kind of measurement, so includeMeasurements
                // becomes false.
                var isListMeasurement = currCode?.IsListMeasurement() ?? false;
                var isGridMeasurement = currCode?.IsDataGridModeDisplayMode() ?? false;

                // && binds tighter than ||, so each flag pairs only with its own measurement kind;
                // for example, a grid charge with only IncludeLinienDiagram set gives false.
                var includeMeasurements = isListMeasurement && ReportSection.IncludeLinienDiagram ||
                                          isGridMeasurement && ReportSection.IncludeGridMeasurement;

                if (includeMeasurements)
                {
                    var isImageExist = brarerixApp?.CurrentProject.SelectedCharge.ReportDefaultImages.LineChartImagePath.IsImageExists();

                    // isImageExist is a nullable bool, and comparing it with true treats a null
                    // result the same as a missing image.
                    if (isImageExist == true)
                    {
                        this.ReportSources.Add(
                        new TypeReportSource
                        {
                            TypeName = typeof(ChargeLineChartReportPart).AssemblyQualifiedName,
                        });
                    }
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("addreport_3(1505QA)", e);
            }
        }

        /// <summary>
        /// The call order sets the order of sections in the book and its table of contents: header
        /// data, configuration image, statistics, data table, line chart, bar chart, box plot, then
        /// images.
        /// </summary>
        private void AddReportToC()
        {
            this.AddConfigReportSection();

            this.AddConfigImageReportSection();

            this.AddIncludeMessdatenSatistik();

            this.AddDataTableReportSection();

            this.AddLineChartReportSection();

            this.AddBarchartReportSection();

            this.AddBoxPlotReportSection();

            this.AddSectionBilderMetaDaten();
        }

        private void AddSectionBilderMetaDaten()
        {
            if (ReportSection == null)
            {
                return;
            }

            if (ReportSection.IncludeBilderMetaDaten)
            {
                this.ReportSources.Add(
                new TypeReportSource
                {
                    TypeName = typeof(ChargeImagesReportPart).AssemblyQualifiedName,
                });
            }
        }

        private void AddTocTemplate()
        {
            this.TocReportSource = new TypeReportSource
            {
                TypeName = typeof(ReportBookToc).AssemblyQualifiedName,
            };
        }

        private void InitDocumentName()
        {
            // Reads the selected charge without any try block; a missing application, project or
            // charge leaves currCode null and leads to the fallback name.
            var currCode = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SelectedCharge;
            // The fallback name applies when there is no charge or the cleaned name comes back null. The document
            // name is the cleaned charge name plus "#Report", e.g. "Charge_1" becomes
            // "Charge_1#Report".
            var name     = (currCode == null ? null : AppDataContext.RemoveSpecialCharacters(currCode.Name, "_")) ?? "DocumentReport";
            this.DocumentName = name + "#Report";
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
        /// Each nested Part subclass adds only a localized DocumentMapText title to its base
        /// report. Telerik creates these types from the assembly-qualified names stored in the
        /// TypeReportSource entries above.
        /// </summary>
        [Browsable(true)]
        public class ChargeBarChartReportPart : ChargeBarChartReport
        {
            public ChargeBarChartReportPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextChargeBarChart;
            }
        }

        [Browsable(true)]
        public class ChargeBoxPlotReportPart : ChargeBoxPlotReport
        {
            public ChargeBoxPlotReportPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextBoxPlotChart;
            }
        }

        [Browsable(true)]
        public class ChargeConfigImageReportPart : ChargeConfigImageReport
        {
            public ChargeConfigImageReportPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextChargeConfigurationImages;
            }
        }

        [Browsable(true)]
        public class ChargeDataTableReportPart : ChargeDataTableReport
        {
            public ChargeDataTableReportPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextChargeDataTable;
            }
        }

        [Browsable(true)]
        public class ChargeImagesReportPart : ChargeImagesReport
        {
            public ChargeImagesReportPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextChargeImageHeader;
            }
        }

        [Browsable(true)]
        public class ChargeLineChartReportPart : ChargeLineChartReport
        {
            public ChargeLineChartReportPart()
            {
                // Reads the selected charge again when the part is created, so the title follows
                // that charge's display mode.
                var currCode          = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SelectedCharge;
                var isGridMeasurement = currCode?.IsDataGridModeDisplayMode() ?? false;

                this.DocumentMapText = Core.Resources.Resources.TextChargeLineChart;

                // In data-grid mode this title replaces the default line chart title, to match the
                // grid-measurement route that added the section.
                if (isGridMeasurement)
                {
                    this.DocumentMapText = Core.Resources.Resources.TextChargeRasterMessung;
                }
            }
        }

        [Browsable(true)]
        public class ChargeReportHeaderPart : ChargeConfigDataReport
        {
            public ChargeReportHeaderPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextInformation;
            }
        }

        [Browsable(true)]
        public class ChargeStatisticsReportPart : ChargeStatisticsReport
        {
            public ChargeStatisticsReportPart()
            {
                this.DocumentMapText = Core.Resources.Resources.TextChargeDataStatistics;
            }
        }
    }
}
