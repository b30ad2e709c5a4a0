/*
 * Supplies report data: grid rows converted from a charge, the report projects read back by
 * deserialization, and new report identifiers as strings.
 */
using System.Collections.Generic;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports.Models;

namespace DraveLio.Interfaces.V1.Reports.Services
{
    public interface IReportRepository
    {
        #region METHODS


        List<ReportGridData> ConvertGetChargeGridData(IBrarerixCharge charge);

        List<IProjectReport> DeserializeAllReportProjects();


        string GenerateNewReportGuid();

        #endregion METHODS
    }
}
