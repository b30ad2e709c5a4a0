/*
 * Removes a named column from a DataTable, treating an absent column as nothing to do.
 */
using System;
using System.Data;

namespace DraveLio.Interfaces.V1.Extensions
{
    public static class DataTableExtensions
    {
        public static void RemoveDataTableColumnByName(this DataTable dataTable, string columnName)
        {
            if (dataTable == null)
                throw new ArgumentNullException(nameof(dataTable));

            // Null, empty or whitespace names throw before the table is touched.
            if (string.IsNullOrWhiteSpace(columnName))
                throw new ArgumentException("Column name cannot be null or whitespace.", nameof(columnName));

            // This check avoids the ArgumentException that Columns.Remove(string) throws for an
            // unknown name.
            if (dataTable.Columns.Contains(columnName))
            {
                dataTable.Columns.Remove(columnName);
            }
        }
    }
}
