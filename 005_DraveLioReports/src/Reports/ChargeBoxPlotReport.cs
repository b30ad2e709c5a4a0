/*
 * Builds the box-plot page of the report for the charge currently selected in the running
 * application, passing every shown value in through hidden report parameters. The constructor lets
 * InitializeComponent build the layout, then registers the shared header and footer parameters,
 * the section header text, and the box-plot image path, title and footer taken from the selected
 * charge. The designer's text and picture boxes refer to these parameters by name, such as
 * BoxChartImagePath and BoxPlotChartHeader.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Reports.Extensions;
using DraveLio.Reports.Utils;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace DraveLio.Reports.Reports;

public partial class ChargeBoxPlotReport : Report
{
    public ChargeBoxPlotReport()
    {
        // This call must come first: it creates the sections, pictureBoxLogo and
        // textBoxDataTableHeader that the later steps use, and those fields are null until it
        // runs.
        InitializeComponent();
        
        ReportHeaderParams.InitializeReportParameters(ReportParameters);
        
        ReportHeaderParams.InitializeReportFooterParameters(ReportParameters);
        
        ReportHeaderParams.InitializeBorder(this, pageHeaderSection1, detail, pageFooterSection1);

        InitializeRequestParams();
        
        InitializeBoxPlotChartsImages();

        pictureBoxLogo.SetPictureBoxImage();
    }

    private void InitializeBoxPlotChartsImages()
    {
        // Null if the app is not an ABrarerixApplication or has no current project or selected
        // charge.
        ABrarerixCharge chargeProject = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SelectedCharge;
        
        // If no charge is selected or its box-plot image path is null or empty, this block is
        // skipped and none of the three image parameters is registered.
        if (!string.IsNullOrEmpty(chargeProject?.ReportDefaultImages?.BoxPlotImagePath?.ImagePath))
        {            
            ReportParameter reportParameter2 = new ReportParameter();
           string filePath =  chargeProject?.ReportDefaultImages?.BoxPlotImagePath?.ImagePath;

            if (System.IO.File.Exists(filePath))
            {
                reportParameter2.Name = "BoxChartImagePath";
                reportParameter2.Text = "Bar chart header";
                reportParameter2.Type = ReportParameterType.String;
                reportParameter2.AllowBlank = true;
                reportParameter2.AllowNull = true;
                reportParameter2.Value = filePath;
                reportParameter2.Visible = false;

                ReportUtils.AddOrUpdateReportParameter(ReportParameters, reportParameter2);
            }
            else {
                 // A path that no longer points to an existing file is cleared on the shared
                 // charge object. The title and footer read below then come out null, and the path
                 // is not offered again.
                 chargeProject.ReportDefaultImages.BoxPlotImagePath = null;
            }


            ReportParameter reportParameter0 = new ReportParameter();
            reportParameter0.Name = "BoxChartImageHeader";
            reportParameter0.Text = "Bar chart header";
            reportParameter0.Type = ReportParameterType.String;
            reportParameter0.AllowBlank = true;
            reportParameter0.AllowNull = true;
            reportParameter0.Value = chargeProject?.ReportDefaultImages?.BoxPlotImagePath?.Title;
            reportParameter0.Visible = false;

            ReportUtils.AddOrUpdateReportParameter(ReportParameters, reportParameter0);
            
            
            ReportParameter reportParameter1 = new ReportParameter();
            reportParameter1.Name = "BoxChartImageFooter";
            reportParameter1.Text = "Bar chart header";
            reportParameter1.Type = ReportParameterType.String;
            reportParameter1.AllowBlank = true;
            reportParameter1.AllowNull = true;
            reportParameter1.Value = chargeProject?.ReportDefaultImages?.BoxPlotImagePath?.Footer;
            reportParameter1.Visible = false;

            ReportUtils.AddOrUpdateReportParameter(ReportParameters, reportParameter1);
        }
    }

    private void InitializeRequestParams()
    {
        ReportParameter reportParameter = new ReportParameter();
        reportParameter.Name = "BoxPlotChartHeader";
        reportParameter.Text = "Boxplot header";
        reportParameter.Type = ReportParameterType.String;
        reportParameter.AllowBlank = true;
        reportParameter.AllowNull = true;
        // This localized header text becomes the value that textBoxDataTableHeader shows through
        // its =Parameters.BoxPlotChartHeader.Value binding.
        reportParameter.Value = Resources.TextBoxPlotMainHeader;
        reportParameter.Visible = false;

        ReportUtils.AddOrUpdateReportParameter(ReportParameters, reportParameter);

        // The same text is set as the table-of-contents entry, which the designer leaves as an
        // empty string.
        textBoxDataTableHeader.TocText = Resources.TextBoxPlotMainHeader;
    }
}
