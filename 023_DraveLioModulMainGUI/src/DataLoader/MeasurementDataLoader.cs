using DraveLio.Modul.MainGUI.Commands;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using System;
using System.Threading.Tasks;

namespace DraveLio.Modul.MainGUI.DataLoader
{
    /// <summary>
    /// loading MainData image work.
    /// </summary>
    public class MeasurementDataLoader : IDataLoaderRepository
    {



        #region Constructors

        /// <summary>
        /// Konstruktor der Klasse DataLoader.
        /// </summary>
        public MeasurementDataLoader()
        {
        }

        #endregion Constructors

        /// <summary>
        /// Sets the raw CSV loading flag on the application before the import starts, so the import
        /// runs with the caller's choice.
        /// </summary>
        public Task DeserializeBrarerixAppSolutionAndMetaDataFromDirectoryAsync(IBrarerixApplication brarerixApp, bool canLoadRawData)
        {
            brarerixApp.SetShouldLoadRawCsvMessdaten(canLoadRawData);
            var viewModel = AppDataContext.MainViewModel;

            // The importer is resolved from the container on every call, so the current binding is
            // used; the returned task completes when the import does.
            return DialogIoc.Instance.Resolve<IToolBarMeasurementDataLoader>().ImportDraveLioProjectFolderToMainWorkspaceAsync(brarerixApp);

        }




        /// <summary>
        /// Asynchronously reads and counts measurement data points 
        /// for charges in each project of a given brarerixApp interface object,
        /// handling exceptions gracefully within a task.
        /// </summary>
        /// <param name="brarerixApp">The brarerixApp interface object containing a BrarerixApp object with BrarerixProjects and Charges.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public async Task ReadCountMeasurementDataPointsAsync(IBrarerixApplication brarerixApp)
        {
            // Only ABrarerixApplication exposes BrarerixProjects; any other implementation or null
            // makes this a completed no-op.
            var solution = brarerixApp as ABrarerixApplication;

            if (solution == null)
            {
                return;
            }

            // Counting runs on a thread-pool thread, so ReadCountMeasurementPoints must not touch
            // UI objects.
            await Task.Run(() =>
            {
                foreach (var project in solution.BrarerixProjects)
                {
                    var localProject = project;

                    foreach (var charge in project.Charges)
                    {
                        // A failing charge is logged and skipped, so one bad charge does not stop
                        // counting for the remaining charges and projects.
                        try
                        {
                            // Null entries in Charges are skipped by the null-conditional call.
                            charge?.ReadCountMeasurementPoints(brarerixApp.BrarerixAppConfigData, localProject);
                        }
                        catch (Exception ex)
                        {
                            BrarerixLogger.LogBook.LogEntry("ReadDataPointsAsync(item)", ex);
                        }
                    }
                }
            });
        }


    }
}
