using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DraveLio.Core.Resources.Library
{
    /// <summary>
    /// Plain-text table: a header line, a separator and one line per row, each column padded to its
    /// widest cell and separated by " | ".
    /// </summary>
    public class Table
    {
        private string[] _headers = new string[0];
        private readonly List<string[]> _rows = new List<string[]>();

        public void SetHeaders(string[] headers) => _headers = headers ?? new string[0];

        public void AddRow(string[] row) => _rows.Add(row ?? new string[0]);

        public override string ToString()
        {
            var columns = Math.Max(_headers.Length, _rows.Count == 0 ? 0 : _rows.Max(r => r.Length));
            var widths = new int[columns];
            foreach (var line in new[] { _headers }.Concat(_rows))
                for (var i = 0; i < line.Length; i++)
                    widths[i] = Math.Max(widths[i], (line[i] ?? "").Length);

            var text = new StringBuilder();
            AppendLine(text, _headers, widths);
            text.AppendLine(string.Join("-+-", widths.Select(w => new string('-', w))));
            foreach (var row in _rows)
                AppendLine(text, row, widths);
            return text.ToString();
        }

        private static void AppendLine(StringBuilder text, string[] cells, int[] widths)
        {
            text.AppendLine(string.Join(" | ", widths.Select((w, i) => (i < cells.Length ? cells[i] ?? "" : "").PadRight(w))));
        }
    }
}
