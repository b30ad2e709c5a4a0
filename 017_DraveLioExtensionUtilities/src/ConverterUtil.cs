/*
 * Holds the two shared checks that the visibility and enable converters combine: whether a charge
 * has a row-and-column grid, and whether the current project has charges.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Extension.ViewModel;

namespace DraveLio.Extension.Utilities
{
    /// <summary>
    /// Converter Utilities
    /// </summary>
    internal class ConverterUtil
    {
        /// <summary>
        /// Prüft ob ein Messobjekt eine Grid-Massenmessung
        /// ist.
        /// </summary>
        public static bool IsGridMessung(ABrarerixCharge charge)
        {
            var rows = charge?.ColumnGrid?.Rows;
            var cols = charge?.ColumnGrid?.Columns;

            var isBase = false;
            // Both counts must exist and be positive. A null charge, a missing ColumnGrid, or for
            // example 4 rows with 0 columns gives false.
            if (rows != null && cols != null && rows > 0 && cols > 0)
            {
                isBase = true;
            }

            return isBase;
        }

        public static bool IsProjectListNotEmpty()
        {
            // This hard cast throws for a MainViewModel of another type; each converter shown
            // calls this method inside its try and logs that case.
            var appviewModel = (DraveLioProViewModel)DraveLio.Interfaces.V1.AppDataContext.MainViewModel;

            // This defaults to true, so a missing view model, app, project or charge list enables.
            // Only a loaded list with Count 0 returns false.
            var isEnabled = true;

            if (appviewModel?.BrarerixApp?.CurrentProject?.Charges != null)
            {
                isEnabled = appviewModel.BrarerixApp.CurrentProject.Charges.Count > 0;
            }

            return isEnabled;
        }
    }
}
