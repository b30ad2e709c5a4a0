using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// Data the reports need: the saved report header, the materials and the default chart images
    /// of the charges.
    /// </summary>
    public interface IReportService
    {
        ReportHeader ReadReportConfigHeader();

        void SaveReportConfigHeader(ReportHeader reportHeader);

        IBrarerixMaterial GetMaterialById(int materialId);

        Task GenerateChargeDefaultImagesAsync();
    }
}
