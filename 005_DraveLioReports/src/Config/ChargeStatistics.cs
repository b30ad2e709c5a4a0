using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Reports.Utils;
using Telerik.Reporting;
using Resources = DraveLio.Core.Resources.Resources;

namespace DraveLio.Reports.Config
{
    /// <summary>
    /// Parameters of the charge statistics report: the titles of the statistics table columns
    /// (the columns of ChargeDataStatistics.GetMeasurementStatistics, in the same order) and the
    /// first and last measurement time of the selected charge.
    /// </summary>
    public static class ChargeStatistics
    {
        public static void AddDataStatisticsRequestParams(ReportParameterCollection reportParameters)
        {
            AddTextParameter(reportParameters, "TextMessdatenStatistics", Resources.TextChargeDataStatistics);
            AddTextParameter(reportParameters, "ParamMatId", Resources.TextMaterialId);
            AddTextParameter(reportParameters, "ParamMean", Resources.TextExcelColumnMeanValue);
            AddTextParameter(reportParameters, "ParamStandardDev", Resources.TextExcelColumnStandardDeviation);
            AddTextParameter(reportParameters, "ParamMin", Resources.TextExcelColumnMinimum);
            AddTextParameter(reportParameters, "ParamMax", Resources.TextExcelColumnMaximumValue);
            AddTextParameter(reportParameters, "ParamCountMess", Resources.TextMeasurementDataPointsCount);
            AddTextParameter(reportParameters, "ParamUnit", Resources.strMaterialUnit);
        }

        public static void AddStartEndMeasurementParams(ReportParameterCollection reportParameters)
        {
            var project = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject;
            // "-" when there is no charge, no time range, or a blue-series project (as the charge list shows it).
            var csvData = project?.SelectedCharge?.ChargeFileCsvData;
            var start = csvData?.GetStartDateTime(project) ?? "-";
            var end = csvData?.GetEndDateTime(project) ?? "-";

            AddTextParameter(reportParameters, "StartAndEndMeasurementTitle", Resources.TextStartEndMeasurementTime);
            AddTextParameter(reportParameters, "StartMeasurementTime", Resources.TextStartMeasurementTime + ": " + start);
            AddTextParameter(reportParameters, "EndMeasurementTime", Resources.TextEndMeasurementTime + ": " + end);
        }

        private static void AddTextParameter(ReportParameterCollection reportParameters, string name, string value)
        {
            ReportUtils.AddOrUpdateReportParameter(reportParameters, new ReportParameter
            {
                Name = name,
                Text = name,
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = value,
                Visible = false,
            });
        }
    }
}
