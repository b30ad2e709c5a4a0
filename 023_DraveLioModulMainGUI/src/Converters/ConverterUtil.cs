/*
 * Holds the checks shared by the converters: whether a batch has a grid, and whether the app has
 * projects.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Model;

namespace DraveLio.Modul.MainGUI.Converters
{
    class ConverterUtil
    {
        public static bool IsGridMessung(ABrarerixCharge charge)
        {
            // A null charge or ColumnGrid makes both values null and the result false; both counts
            // must be above zero, so 3 rows by 0 columns gives false.
            var rows = charge?.ColumnGrid?.Rows;
            var colums = charge?.ColumnGrid?.Columns;
            return (rows != null && colums != null) && (rows > 0) && (colums > 0);
        }

        public static bool IsProjectListNotEmpty()
        {
            var MainVM = (ApplicationViewModel)AppDataContext.MainViewModel;
            // Starts at true and is replaced by Count > 0 only when the view model, app and
            // project list all exist, so a missing link in that chain yields true.
            bool IsEmpty = true;
            if (MainVM != null && (MainVM.BrarerixApp != null) && (MainVM.BrarerixApp.BrarerixProjects != null))
            {
                IsEmpty = MainVM.BrarerixApp.BrarerixProjects.Count > 0;
            }
            return IsEmpty;
        }

    }
}
