using ClosedXML.Excel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Services;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace DraveLio.Charts.Utilities.Services
{
    /// <summary>
    /// Writes a DataTable to a CSV file (semicolon separated, header from the column captions) or
    /// to an Excel workbook with one sheet named after the table. Both run on a worker thread;
    /// a failure is written to the log book.
    /// </summary>
    public class ExportMessdatenService : IExportMessdatenService
    {
        private const string CsvSeparator = ";";

        public Task<bool> ExportDatatableToCsvFileAsync(DataTable dataTable, string fileName)
        {
            return Task.Run(() =>
            {
                try
                {
                    var csv = new StringBuilder();
                    csv.AppendLine(string.Join(CsvSeparator,
                        dataTable.Columns.Cast<DataColumn>().Select(column => ToCsvField(column.Caption))));
                    foreach (DataRow row in dataTable.Rows)
                    {
                        csv.AppendLine(string.Join(CsvSeparator,
                            row.ItemArray.Select(value => ToCsvField(Convert.ToString(value)))));
                    }
                    File.WriteAllText(fileName, csv.ToString(), Encoding.UTF8);
                    return true;
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry(nameof(ExportDatatableToCsvFileAsync), ex, fileName);
                    return false;
                }
            });
        }

        public Task ExportDatatableToExcelAsync(DataTable dataTable, string fileNameAbsolut)
        {
            return Task.Run(() =>
            {
                try
                {
                    using (var workbook = new XLWorkbook())
                    {
                        // ClosedXML names the sheet after the table name.
                        var sheet = workbook.Worksheets.Add(dataTable);
                        sheet.Columns().AdjustToContents();
                        workbook.SaveAs(fileNameAbsolut);
                    }
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry(nameof(ExportDatatableToExcelAsync), ex, fileNameAbsolut);
                }
            });
        }

        /// <summary>
        /// A field holding the separator, a quote or a line break is quoted, its quotes doubled,
        /// so that e.g. a multi-line exception text stays one field.
        /// </summary>
        private static string ToCsvField(string value)
        {
            if (value.IndexOfAny(new[] { ';', '"', '\r', '\n' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
