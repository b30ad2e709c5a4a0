/*
 * Writes a DataTable either to a CSV file, returning a bool, or to an Excel file at an absolute
 * path.
 */
using System.Data;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IExportMessdatenService
    {
        Task<bool> ExportDatatableToCsvFileAsync(DataTable dataTable, string fileName);

        Task ExportDatatableToExcelAsync(DataTable dataTable, string fileNameAbsolut);
    }
}
