using System.Data;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.MessDaten
{
    /// <summary>
    /// Reads a measurement CSV into a DataTable, together with its charge configuration.
    /// </summary>
    public interface IChargeMessDataExtractor
    {
        AJsonChargeConfig JsonConfigDataFromCSV { get; }

        DataTable DataTableCsv { get; }

        string ColumnNameCreationDate { get; }

        /// <summary>
        /// The file, the target project and the configuration type together decide how the rows are
        /// read into DataTableCsv.
        /// </summary>
        void ExtractAllMeasurementDataAsSavedInDataTable(string filename, IBrarerixProject project, EChargeConfigType typeOfJson);
    }
}
