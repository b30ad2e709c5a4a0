/*
 * Extension methods that fill a Telerik ReportParameterCollection with hidden string parameters
 * for report headers and footers, and set border styling on the page sections. Each parameter
 * method resolves IReportService from DialogIoc and reads the configured report header once per
 * call. It then hands every parameter it builds to ReportUtils.AddOrUpdateReportParameter. The
 * parameter names match the constants in ReportSettings.Header and ReportSettings.Footer. Footer
 * values wrap a resource label in HTML span markup before the value, while header values are taken
 * as already formatted from the header config. InitializeBorder works on its own and uses no
 * parameters.
 */
using System;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.Reports.Utils;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Color = System.Drawing.Color;
using Resources = DraveLio.Core.Resources.Resources;

namespace DraveLio.Reports
{
    public static class ReportHeaderParams
    {
        /// <summary>
        /// Initialize report footer values.
        /// </summary>
        /// <param name="reportParameters"></param>
        public static void InitializeReportFooterParameters(this ReportParameterCollection reportParameters)
        {

            // The service is resolved and the header re-read on every call, so changes to the
            // stored header config show up the next time parameters are initialized.
            var mReportService = DialogIoc.Instance.Resolve<IReportService>();
            // The header is treated as possibly null: every use below goes through ?., so a
            // missing header gives null values instead of an exception.
            var mReportHeader = mReportService.ReadReportConfigHeader();

            // Null when the running app is not an ABrarerixApplication or has no open project; the
            // null-conditional chain then leaves project and batch values empty.
            var mCurrentBrarerixProject = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject;
            // Null whenever the project is null, so the charge name below falls back the same way
            // the project name does.
            var mSelectedCharge = mCurrentBrarerixProject?.SelectedCharge;

            // Visible = false keeps the parameter out of Telerik's parameter area, so it only
            // feeds report items. AllowBlank and AllowNull let empty or missing names through
            // without a validation error.
            var mParamProject = new ReportParameter
            {
                Name = "ProjectName",
                Text = "Project name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value =
                    $"<span style=\"text - decoration: underline\">{Resources.TextResourceProjectName}</span>: {AppDataContext.GetNonNullString(mCurrentBrarerixProject?.Name)}",
                Visible = false,
            };
            var mParamCharge = new ReportParameter
            {
                Name = "ChargeName",
                Text = "Charge name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value =
                    $"<span style=\"text - decoration: underline\">{Resources.TextResourceChargeName}</span>: {AppDataContext.GetNonNullString(mSelectedCharge?.Name)}",
                Visible = false,
            };
            // The serial number comes from the report header config, not from the current project
            // or charge.
            var mParamDeviceName = new ReportParameter
            {
                Name = "DeviceSeriennummer",
                Text = "Charge name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value =
                    $"<span style=\"text - decoration: underline\">{Resources.TextResourceDeviceSerialNumber}</span>: {AppDataContext.GetNonNullString(mReportHeader?.DeviceSerialNumber)}",
                Visible = false,
            };
            // Passed through unchanged, so it is null when no header config exists; AllowNull
            // permits that.
            var mParamAuthor = new ReportParameter
            {
                Name = "AuthorName",
                Text = "Charge name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = mReportHeader?.AuthorFormatted,
                Visible = false,
            };
            // The timestamp is taken with DateTime.Now.ToString() in the current culture when this
            // method runs, not when the report is rendered.
            var mParamCreatedAm = new ReportParameter
            {
                Name = "DatumErstelltAm",
                Text = "Charge name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = string.Format(Resources.TextRessourceErstelltAm, DateTime.Now.ToString()),
                Visible = false,
            };
            // Five footer parameters are handed over under fixed names, which report items must
            // use to reference them.
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mParamProject);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mParamCharge);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mParamDeviceName);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mParamAuthor);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mParamCreatedAm);


        }

        /// <summary>
        /// Initialize border of Header, Detail and Footer Sections
        /// </summary>
        public static void InitializeBorder(this Report report, PageHeaderSection header, DetailSection detail, PageFooterSection footer)
        {
            // Three-argument FromArgb gives a fully opaque color, and all three sections share it.
            var mColor = Color.FromArgb(66, 139, 202);
            header.Style.BorderColor.Default = mColor;
            detail.Style.BorderColor.Default = mColor;
            footer.Style.BorderColor.Default = mColor;

            // Header and footer use the same dashed style; only the detail section is solid.
            var mBorderTypeForHeader = BorderType.Dashed;
            header.Style.BorderStyle.Default = mBorderTypeForHeader;
            detail.Style.BorderStyle.Default = BorderType.Solid;
            footer.Style.BorderStyle.Default = mBorderTypeForHeader;

            // Each section gets its own Unit built from the same width value.
            var mWidth = 0.6;
            header.Style.BorderWidth.Default = new Unit(mWidth);
            detail.Style.BorderWidth.Default = new Unit(mWidth);
            footer.Style.BorderWidth.Default = new Unit(mWidth);
        }



        /// <summary>
        /// Initialize report parameters, which are used for the footer/header objects layout of the reports. 
        /// </summary>
        /// <param name="reportParameters"></param>
        public static void InitializeReportParameters(this ReportParameterCollection reportParameters)
        {
            // Unlike the footer method, there is no fallback text here: each of the four values
            // comes straight from the header config and is null when the config is missing.
            var mReportService = DialogIoc.Instance.Resolve<IReportService>();
            var mReportHeader = mReportService.ReadReportConfigHeader();

            var mCompanyName = new ReportParameter
            {
                Name = "CompanyName",
                Text = "company name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = mReportHeader?.FirmaNameFormmatted,
                Visible = false,
            };
            var mCompanyAddress = new ReportParameter
            {
                Name = "CompanyAddress",
                Text = "Firma address",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = mReportHeader?.FirmaAddressFormatted,
                Visible = false,
            };
            var mCustomerName = new ReportParameter
            {
                Name = "CustomerName",
                Text = "customer name",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = mReportHeader?.KundenNamenFormatted,
                Visible = false,
            };
            var mCustomerAddress = new ReportParameter
            {
                Name = "CustomerAddress",
                Text = "customer address",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = mReportHeader?.KundenAdresseFormatted,
                Visible = false,
            };

            ReportUtils.AddOrUpdateReportParameter(reportParameters, mCompanyName);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mCompanyAddress);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mCustomerName);
            ReportUtils.AddOrUpdateReportParameter(reportParameters, mCustomerAddress);

        }
    }
}
