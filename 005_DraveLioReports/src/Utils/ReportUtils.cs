/*
 * Adds a Telerik report parameter by name, or, when a parameter with that name already exists,
 * copies only the new value onto the existing entry.
 */
using System;
using System.Linq;
using Telerik.Reporting;

namespace DraveLio.Reports.Utils
{
    static class ReportUtils
    {
        public static void AddOrUpdateReportParameter(this ReportParameterCollection reportParameters, ReportParameter parameter)
        {
            if (!reportParameters.Contains(parameter.Name))
            {
                reportParameters.Add(parameter);
            }
            else
            {
                // Other settings of the passed parameter are not copied; the existing entry keeps
                // them.
                reportParameters.First(rp => rp.Name == parameter.Name).Value = parameter.Value;
            }
        }
    }
}
