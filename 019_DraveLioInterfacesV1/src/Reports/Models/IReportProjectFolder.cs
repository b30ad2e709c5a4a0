using System.Collections.ObjectModel;

namespace DraveLio.Interfaces.V1.Reports.Models
{
    /// <summary>
    /// Holds the report projects shown in the report folder and tracks which one is selected.
    /// </summary>
    public interface IReportProjectFolder
    {
        #region PROPERTIES

        /// <summary>
        /// List Report Projects
        /// </summary>
        ObservableCollection<IProjectReport> ListReportProjects { get; }

        /// <summary>
        /// Read-only here; change the selection through SetReportProjectAsSelected.
        /// </summary>
        IProjectReport SelectedReportProject { get; }

        #endregion

        #region METHODS

        /// <summary>
        /// Adds a report project to folder item
        /// <see cref="IProjectReport"/>
        /// </summary>
        void AddNewReport(IProjectReport reportProject);

        /// <summary>
        /// Raises the selection event for the current SelectedReportProject.
        /// </summary>
        void PublishProjectSelectedEvent();

        void RemoveChargeReport(IReportCharge chargeReport);

        /// <summary>
        /// Removes a whole report project, unlike RemoveChargeReport, which removes a single
        /// charge.
        /// </summary>
        void RemoveProjectReport(IProjectReport reportProject);

        /// <summary>
        /// updates selected report project as is selected
        /// </summary>
        /// <param name="projetReport"></param>
        void SetReportProjectAsSelected(IProjectReport projetReport);

        #endregion METHODS
    }
}
