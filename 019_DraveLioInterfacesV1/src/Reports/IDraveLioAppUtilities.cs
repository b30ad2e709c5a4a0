/*
 * Edits or imports a ReportImage asynchronously.
 */
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Reports
{
    public interface IDraveLioAppUtilities
    {
        Task<ReportImage> EditReportImageAsync(ReportImage reportImage);

        /// <summary>
        /// Async methods cannot take out parameters, so fileName is assigned before the Task
        /// returns.
        /// </summary>
        Task<ReportImage> ImportReportImageAsync(string destinationPath, out string fileName);
    }
}
