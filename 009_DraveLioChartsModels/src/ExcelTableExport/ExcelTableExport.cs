using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using ClosedXML.Excel;
using DraveLio.Interfaces.V1;

namespace DraveLio.Charts.Models.ExcelTableExport
{
    /// <summary>
    /// Writes the rows a data grid shows (its DataView, filtered and sorted as shown) to Filename,
    /// with the column captions as header: a ".csv" name gets semicolon separated text, any other
    /// name an Excel workbook with one sheet.
    /// </summary>
    public class ExcelTableExport
    {
        private const string CsvSeparator = ";";

        public string Filename { get; set; }

        public void ExportDataGridToFile(DataGrid dataGrid)
        {
            ExportDataTableToFile((dataGrid.ItemsSource as DataView)?.ToTable());
        }

        public void ExportDataTableToFile(DataTable table)
        {
            if (table == null)
            {
                return;
            }

            var columns = table.Columns.Cast<DataColumn>().ToList();
            if (string.Equals(Path.GetExtension(Filename), ".csv", StringComparison.OrdinalIgnoreCase))
            {
                var csv = new StringBuilder();
                csv.AppendLine(string.Join(CsvSeparator, columns.Select(column => column.Caption)));
                foreach (DataRow row in table.Rows)
                {
                    csv.AppendLine(string.Join(CsvSeparator, row.ItemArray.Select(value => Convert.ToString(value))));
                }
                File.WriteAllText(Filename, csv.ToString(), Encoding.UTF8);
                return;
            }

            using (var workbook = new XLWorkbook())
            {
                // A sheet name has at most 31 characters and none of \ / ? * [ ] :
                var sheetName = AppDataContext.Utils.GetMaxLimitedName(AppDataContext.RemoveWorkSheetCharacters(Path.GetFileNameWithoutExtension(Filename)), 30);
                var sheet = workbook.Worksheets.Add(string.IsNullOrEmpty(sheetName) ? "Data" : sheetName);
                for (var c = 0; c < columns.Count; c++)
                {
                    sheet.Cell(1, c + 1).Value = columns[c].Caption;
                    for (var r = 0; r < table.Rows.Count; r++)
                    {
                        var value = table.Rows[r][c];
                        sheet.Cell(r + 2, c + 1).Value = value == DBNull.Value ? Blank.Value : XLCellValue.FromObject(value);
                    }
                }
                sheet.Columns().AdjustToContents();
                workbook.SaveAs(Filename);
            }
        }
    }
}
