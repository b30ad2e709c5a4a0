/*
 * Fills named Telerik report parameters with text from application services. Both public methods
 * read their source through DialogIoc on every call, build a dictionary from parameter name to
 * text, and pass each entry to UpdateParameter. UpdateParameter writes only to parameters the
 * report actually declares, so the report definition decides which of these values are used. The
 * methods share no state, and callers may run them in any order.
 */
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1;
using DraveLio.Core.Resources;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting;

namespace DraveLio.Modul.MainGUI.Reports
{
    /// <summary>
    /// Erweiterungsmethoden für die Parameter von Reports.
    /// </summary>
    public static class ReportExtesions
    {
        /// <summary>
        /// Aktualisiert die Parameter des Reports.
        /// </summary>
        /// <param name="parameters">Die Parameter des Reports.</param>
        public static void UpdateParameters(this ParameterCollection parameters)
        {
            // ReadReportConfigHeader is called on every invocation and nothing is cached here, so
            // each refresh picks up the current header values.
            ReportHeader stuffnData = DialogIoc.Instance.Resolve<IReportService>().ReadReportConfigHeader();

            // The keys must match the parameter names in the report definition exactly. A key with
            // no matching parameter is skipped without error, and the values are assigned as they
            // are, even if null.
            Dictionary<string, string> dict = new Dictionary<string, string>
            {
                {"CompanyName", stuffnData.FirmaNameFormmatted},
                {"CompanyAddress", stuffnData.FirmaAddressFormatted},
                {"CustomerName", stuffnData.KundenNamenFormatted},
                {"CustomerAddress", stuffnData.KundenAdresseFormatted},
                {"AuthorName", stuffnData.AuthorFormatted},
                {"DeviceSeriennummer", stuffnData.DeviceSerialNumberFormatted}
            };

            foreach (var pair in dict)
            {
                UpdateParameter(parameters, pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Aktualisiert die Parameter der Rastermessung im Report.
        /// </summary>
        /// <param name="parameters">Die Parameter des Reports.</param>
        public static void UpdateRasterMessungParameters(this ParameterCollection parameters)
        {
            var reportProjectVm = DialogIoc.Instance.Resolve<IReportCommonService>().ReportProjectFolder
                ?.SelectedReportProject;
            // The method returns early when there is no project folder, no selected project, or no
            // selected charge on that project. In that case ProjectName and ChargeName keep
            // whatever values they already had.
            if (reportProjectVm?.SelectedReportCharge == null)
            {
                return;
            }

            // Each value is an HTML fragment made of the underlined label from the resources, a
            // colon, and then the text.
            var projectName = $@"<span style=""text - decoration: underline"">{Resources.TextResourceProjectName}</span>: " +
                              AppDataContext.GetNonNullString(reportProjectVm?.Name);
            // ChargeName is filled from the project's Description. The selected charge is only
            // checked above to decide whether to update at all.
            var chargeName =
                $@"<span style=""text - decoration: underline"">{Resources.TextProjectDescription}</span> : " +
                AppDataContext.GetNonNullString(reportProjectVm.Description);
            Dictionary<string, string> dict = new Dictionary<string, string>
            {
                {"ProjectName", projectName},
                {"ChargeName", chargeName},
            };
            foreach (var pair in dict)
            {
                UpdateParameter(parameters, pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Aktualisiert einen Parameter in der Parameterkollektion.
        /// </summary>
        /// <param name="parameters">Die Parameterkollektion.</param>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="value">Der neue Wert des Parameters.</param>
        private static void UpdateParameter(this ParameterCollection parameters, string parameterName, string value)
        {
            // The match is on the exact, case-sensitive Name. If several parameters share a name,
            // only the first one changes, and an unknown name leaves the collection untouched.
            var parameter = parameters.FirstOrDefault(p => p.Name == parameterName);
            if (parameter != null)
            {
                parameter.Value = value;
            }
        }
    }
}
