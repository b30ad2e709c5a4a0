/*
 * Builds the same five footer parameter names as InitializeReportFooterParameters, but for raster
 * reports. Project values are taken from the report project selected in IReportCommonService
 * rather than from the running application's project. When no report project is selected, it
 * returns before touching the collection, so any earlier values stay in place. The ChargeName slot
 * carries the project description, and the author is formatted from the raw Author field instead
 * of AuthorFormatted.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Reports.Utils;
using Telerik.Reporting;
using Resources = DraveLio.Core.Resources.Resources;

namespace DraveLio.Reports
{
    public static class ReportRasterParams
    {
        public static void InitializeRasterReportFooterParameters(this ReportParameterCollection reportParameters)
        {
            var mReportService = DialogIoc.Instance.Resolve<IReportService>();
            var mReportHeader = mReportService.ReadReportConfigHeader();
            // ?. covers a missing ReportProjectFolder; either that or no selection leads to the
            // early return below.
            var mSelectedReport = DialogIoc.Instance.Resolve<IReportCommonService>().ReportProjectFolder?.SelectedReportProject;
            if (mSelectedReport == null) return;
 
            var mParamProject = new ReportParameter
            {
                Name = "ProjectName",
                Text = "Project name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = $"<span style=\"text - decoration: underline\">{Resources.TextResourceProjectName}</span>: {AppDataContext.GetNonNullString(mSelectedReport?.Name)}",
                Visible = false,
            };
            // Built separately because it fills the ChargeName parameter instead of a charge name.
            var mProjectDescrip = $"<span style=\"text - decoration: underline\">{Resources.TextProjectDescription}</span> : {AppDataContext.GetNonNullString(mSelectedReport.Description)}";

            // Templates that bind to ChargeName show the project description when parameters come
            // from this method.
            var mParamCharge = new ReportParameter
            {
                Name = "ChargeName",
                Text = "Charge name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = mProjectDescrip,
                Visible = false,
            };
            var mParamDeviceName = new ReportParameter
            {
                Name = "DeviceSeriennummer",
                Text = "Charge name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = $"<span style=\"text - decoration: underline\">{Resources.TextResourceDeviceSerialNumber}</span>: {AppDataContext.GetNonNullString(mReportHeader?.DeviceSerialNumber)}",
                Visible = false,
            };
            // string.Format turns a null Author argument into an empty string, so a missing header
            // still yields the label text.
            var mParamAuthor = new ReportParameter
            {
                Name = "AuthorName",
                Text = "Charge name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = string.Format(Resources.TextRessourceAuthor, mReportHeader?.Author),
                Visible = false,
            };
            // The timestamp is taken with the current culture at call time, as in the
            // header/footer builder.
            var mParamCreatedAm = new ReportParameter
            {
                Name = "DatumErstelltAm",
                Text = "Charge name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = string.Format(Resources.TextRessourceErstelltAm, System.DateTime.Now.ToString()),
                Visible = false,
            };
            // The names match the other footer builder, so one report layout can be filled by
            // either method.
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mParamProject);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mParamCharge);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mParamDeviceName);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mParamAuthor);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mParamCreatedAm);
        }
    }
}
