/*
 * Serves as a shared event hub for the report views: callers invoke a Publish method, and the
 * service raises the matching event to all subscribers with the affected project, charge or a
 * message. It also keeps the current project folder, the selected project and the selected charge.
 * These are changed only by SetCurrentProjectFolder, PublishReportProjectSelected and
 * PublishOnReportChargeSelected. Every event except ReportTemplateDataChanged is raised
 * synchronously on the caller's thread. ReportTemplateDataChanged is raised later, from a
 * DispatcherTimer tick.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Events;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Reports.Services;
using DraveLio.Interfaces.V1.Services;
using System;

namespace DraveLio.Reports.Services
{
    public class ReportCommonService : IReportCommonService
    {
        public event EventHandler<MaterialSelectedEventArgs> MaterialSelectedChanged;
        public event EventHandler<TabItemChangedEventArgs> TabItemChanged;
        public event EventHandler<ChargeAddedToReportEventArgs> ChargeToSelectedReportAdded;
        public event EventHandler<ReportIconChangedEventArgs> ReportTemplateDataChanged;
        public event EventHandler<ReportChargeSelectedEventArgs> ReportChargeSelected;
        public event EventHandler<ReportChargeDeletedEventArgs> ReportChargeDeleted;
        public event EventHandler<ReportChargeEditedEventArgs> ReportChargeEdited;
        public event EventHandler<ReportChargeAddedEventArgs> ReportChargeAdded;
        public event EventHandler<ReportProjectSelectedEventArgs> ReportProjectSelected;
        public event EventHandler<ReportProjectDeletedEventArgs> ReportProjectDeleted;
        public event EventHandler<ReportProjectEditedEventArgs> ReportProjectEdited;
        public event EventHandler<ReportColorMapChangedEventArgs> ColorMapChanged;

        public CurrentViewMode CurrentDisplayModel { get; set; }

        public IReportProjectFolder ReportProjectFolder { get; private set; }
        public IProjectReport CurrentSelectedProject { get; private set; }

        public IReportCharge CurrentSelectedCharge { get; private set; }

        public void SetCurrentProjectFolder(IReportProjectFolder reportProjectFolder) => ReportProjectFolder = reportProjectFolder;

        public void PublishReportProjectSelected(IProjectReport projectReport)
        {
            // The project is stored before the event is raised, so handlers that read
            // CurrentSelectedProject already see the new one.
            CurrentSelectedProject = projectReport;
            ReportProjectSelected?.Invoke(this, new ReportProjectSelectedEventArgs(projectReport));
        }
        public void PublishReportProjectDeleted(IProjectReport projectReport) => ReportProjectDeleted?.Invoke(this, new ReportProjectDeletedEventArgs(projectReport));

        public void PublishReportProjectEdited(IProjectReport projectReport) => ReportProjectEdited?.Invoke(this, new ReportProjectEditedEventArgs(projectReport));

        public void PublishOnReportChargeSelected(IReportCharge reportCharge)
        {
            // Null is ignored, and passing the charge that is already selected raises nothing, so
            // handlers run only on a real change; nothing here ever sets CurrentSelectedCharge
            // back to null.
            if (reportCharge != null && CurrentSelectedCharge != reportCharge)
            {
                CurrentSelectedCharge = reportCharge;
                ReportChargeSelected?.Invoke(this, new ReportChargeSelectedEventArgs(reportCharge));
            }
        }

        public void PublishBrarerixChargeAddedToReport(IBrarerixCharge charge)
        {
            ChargeToSelectedReportAdded?.Invoke(this, new ChargeAddedToReportEventArgs(charge));
        }

        public void PublishReportChargeDeleted(IReportCharge reportCharge) => ReportChargeDeleted?.Invoke(this, new ReportChargeDeletedEventArgs(reportCharge));
        public void PublishReportChargeEdited(IReportCharge reportCharge) => ReportChargeEdited?.Invoke(this, new ReportChargeEditedEventArgs(reportCharge));
        public void PublishReportChargeAdded(IReportCharge reportCharge) => ReportChargeAdded?.Invoke(this, new ReportChargeAddedEventArgs(reportCharge));

        public void PublishColorMapChanged() => ColorMapChanged?.Invoke(this, new ReportColorMapChangedEventArgs());

        /// <summary>
        /// The text passed here does not survive: OnRefreshGridViewChanged sets its own message
        /// before raising the event.
        /// </summary>
        public void PublishMaterialSelectionChanged() => OnRefreshGridViewChanged(new MaterialSelectedEventArgs("Dropdown change"));
        public void PublishTabControlSelectionChanged() => TabItemChanged?.Invoke(this, new TabItemChangedEventArgs("The tabitem has changed"));

        /// <summary>
        /// Refresh GridView
        /// </summary>
        protected virtual void OnRefreshGridViewChanged(MaterialSelectedEventArgs e)
        {
            // Copying the delegate to a local makes the null check and the call use the same
            // delegate, even if a handler unsubscribes in between.
            var handler = MaterialSelectedChanged;
            if (handler != null)
            {
                var message = string.Format("Dropdown change at {0}", DateTime.Now.ToString());
                e.Message += message;
                // After these steps, Message holds only "Dropdown change at " plus the current
                // time, whatever the args carried before; Datetime gets the current time as well.
                e.Datetime = DateTime.Now;
                e.Message = message;
                handler(this, e);
            }
        }

        /// <summary>
        /// One timer is shared by all calls; the parameterless constructor binds it to the
        /// dispatcher of the thread that creates the service, and its ticks run on that thread.
        /// </summary>
        System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
        public void PublishReportTemplateDataChanged()
        {
            dispatcherTimer.Tick += DispatcherTimer_Tick;
            // The arguments are days 0, hours 0, minutes 0, seconds 1 and milliseconds 100, so the
            // event comes about 1.1 seconds after the call.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 1, 100);
            dispatcherTimer.Start();
        }
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer and removing the handler make it fire once, so each call raises
            // ReportTemplateDataChanged one time and leaves the timer detached for the next call.
            dispatcherTimer.Stop();
            dispatcherTimer.Tick -= DispatcherTimer_Tick;
            ReportTemplateDataChanged?.Invoke(this, new ReportIconChangedEventArgs("report icon changed..."));
        }
    }
}
