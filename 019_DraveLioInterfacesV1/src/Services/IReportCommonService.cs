using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports.Events;
using DraveLio.Interfaces.V1.Reports.Models;
using System;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// Central event hub of the report view; every Publish method raises its matching event, so
    /// views stay in step without knowing each other.
    /// </summary>
    public interface IReportCommonService
    {
        #region EVENTS

        /// <summary>
        /// ChargeToSelectedReportAdded
        /// </summary>
        event EventHandler<ChargeAddedToReportEventArgs> ChargeToSelectedReportAdded;

        /// <summary>
        /// Event is Invoked if changes to report color map available.
        /// </summary>
        event EventHandler<ReportColorMapChangedEventArgs> ColorMapChanged;

        /// <summary>
        /// Event Is Invoked if a material selection has been currently changed
        /// </summary>
        event EventHandler<MaterialSelectedEventArgs> MaterialSelectedChanged;

        /// <summary>
        /// Report Manager Events
        /// Charge Report Added Event
        /// </summary>
        event EventHandler<ReportChargeAddedEventArgs> ReportChargeAdded;

        /// <summary>
        /// Report Manager Events
        /// Charge Report Deleted Event
        /// </summary>
        event EventHandler<ReportChargeDeletedEventArgs> ReportChargeDeleted;

        /// <summary>
        /// Report Manager Events
        /// Mesurement Charge Report Reported Edited Event
        /// </summary>
        event EventHandler<ReportChargeEditedEventArgs> ReportChargeEdited;

        /// <summary>
        /// ReportChargeSelected
        /// </summary>
        event EventHandler<ReportChargeSelectedEventArgs> ReportChargeSelected;

        /// <summary>
        /// ReportProjectDeleted
        /// </summary>
        event EventHandler<ReportProjectDeletedEventArgs> ReportProjectDeleted;

        /// <summary>
        /// ReportProjectEdited
        /// </summary>
        event EventHandler<ReportProjectEditedEventArgs> ReportProjectEdited;

        /// <summary>
        /// ReportProjectSelected
        /// </summary>
        event EventHandler<ReportProjectSelectedEventArgs> ReportProjectSelected;

        /// <summary>
        /// ReportTemplateDataChanged
        /// </summary>
        event EventHandler<ReportIconChangedEventArgs> ReportTemplateDataChanged;

        /// <summary>
        /// TabItemChanged
        /// </summary>
        event EventHandler<TabItemChangedEventArgs> TabItemChanged;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Selects which page of the report view is shown.
        /// </summary>
        CurrentViewMode CurrentDisplayModel { get; set; }


        /// <summary>
        /// The selected report charge, taken from ReportChargeSelected.
        /// </summary>
        IReportCharge CurrentSelectedCharge { get; }

        /// <summary>
        /// The selected report project, taken from ReportProjectSelected.
        /// </summary>
        IProjectReport CurrentSelectedProject { get; }

        /// <summary>
        /// Set through SetCurrentProjectFolder; the folder holds every report project.
        /// </summary>
        IReportProjectFolder ReportProjectFolder { get; }

        #endregion

        #region METHODS

        /// <summary>
        /// Raises ColorMapChanged so reports redraw with the new colours.
        /// </summary>
        void PublishColorMapChanged();

        /// <summary>
        /// Raises ChargeToSelectedReportAdded for a measured charge, while PublishReportChargeAdded
        /// handles report charges.
        /// </summary>
        void PublishBrarerixChargeAddedToReport(IBrarerixCharge charge);

        /// <summary>
        /// Notify Material Selection Changed
        /// </summary>
        void PublishMaterialSelectionChanged();

        /// <summary>
        /// Raises ReportChargeSelected.
        /// </summary>
        void PublishOnReportChargeSelected(IReportCharge reportCharge);

        /// <summary>
        /// Raises ReportChargeAdded.
        /// </summary>
        void PublishReportChargeAdded(IReportCharge reportCharge);

        /// <summary>
        /// PublishReportChargeDeleted
        /// </summary>
        /// <param name="reportCharge"></param>
        void PublishReportChargeDeleted(IReportCharge reportCharge);

        /// <summary>
        /// PublishReportChargeEdited
        /// </summary>
        /// <param name="reportCharge"></param>
        void PublishReportChargeEdited(IReportCharge reportCharge);

        /// <summary>
        /// PublishReportProjectDeleted
        /// </summary>
        /// <param name="projectReport"></param>
        void PublishReportProjectDeleted(IProjectReport projectReport);

        /// <summary>
        /// PublishReportProjectEdited
        /// </summary>
        /// <param name="projectReport"></param>
        void PublishReportProjectEdited(IProjectReport projectReport);

        /// <summary>
        /// PublishReportProjectSelected
        /// </summary>
        /// <param name="projectReport"></param>
        void PublishReportProjectSelected(IProjectReport projectReport);

        /// <summary>
        /// Notify Template Data Changed
        /// </summary>
        void PublishReportTemplateDataChanged();

        /// <summary>
        /// PublishTabControlSelectionChanged
        /// </summary>
        void PublishTabControlSelectionChanged();

        /// <summary>
        /// SetCurrentProjectFolder
        /// </summary>
        void SetCurrentProjectFolder(IReportProjectFolder reportProjectFolder);

        #endregion
    }
}
