/*
 * Holds the project reports loaded from the report repository and tracks which one is selected,
 * keeping each project's IsProjectSelected flag in step with SelectedReportProject. The
 * constructor loads the projects and sorts each one's charges by date and time. It then picks a
 * default project and, within it, a default charge. Removing a project or charge also removes
 * their metadata, and the selection moves when the removed item was selected or was the last one.
 * The current selection can be published through the report common service resolved from
 * DialogIoc.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Reports.Services;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Reports.Models
{
    public class ReportProjectFolder : BindableBase, IReportProjectFolder
    {
        private IProjectReport m_SelectedProject;
        private ObservableCollection<IProjectReport> m_ListReportProjects = new ObservableCollection<IProjectReport>();
        
        public ReportProjectFolder()
        {
            ListReportProjects = new ObservableCollection<IProjectReport>();
            var deserialisedProjects = DialogIoc.Instance.Resolve<IReportRepository>()?.DeserializeAllReportProjects();
            foreach (var X in deserialisedProjects)
            {
                // Only ProjectReport instances are kept; other items are skipped, and each kept
                // project has its charges sorted before it is added.
                var projectReport = X as ProjectReport;
                projectReport?.SortListChargeByDateTime();
                if (projectReport != null)
                {
                    ListReportProjects.Add(projectReport);
                }
            }

            
            // Runs after the list is filled, so the default lookup sees every loaded project.
            InitializeDefaultProjectAndChargeSelected();

        }

        private void InitializeDefaultProjectAndChargeSelected()
        {
            // With an empty list the default is null: SetReportProjectAsSelected then changes no
            // selection and both charge calls are skipped.
            var defaultProjectSelected = FindProjectSelectedSetDefault();

            //Set default selected project
            SetReportProjectAsSelected(defaultProjectSelected);

            //Set default selected Charge
            var defaultChargeSelected = defaultProjectSelected?.FindDefaultChargeSelected();
            defaultProjectSelected?.SetReportChargeAsSelected(defaultChargeSelected);
        }

        /// <summary>
        /// Returns the first project already flagged as selected, otherwise the first project in
        /// the list, or null when the list is empty.
        /// </summary>
        private IProjectReport FindProjectSelectedSetDefault()
        {
            foreach (var projectReport in ListReportProjects)
            {
                if (projectReport.IsProjectSelected)
                {
                    return projectReport;
                }
            }

            //Default no selected available then take first index
            if (ListReportProjects.Count > 0 )
            {
                return ListReportProjects[0];
            }

            return null;
        }

        /// <summary>
        /// Sets the flag only on projects whose Equals matches the argument and clears it on all
        /// others; for null or a project not in the list, every flag is cleared but
        /// SelectedReportProject keeps its old value.
        /// </summary>
        public void SetReportProjectAsSelected(IProjectReport projetReport)
        {
            foreach (var report in ListReportProjects)
            {
                if (report.Equals(projetReport))
                {
                    report.IsProjectSelected = true;
                    SelectedReportProject = report;
                }
                else
                {
                    report.IsProjectSelected = false;
                }
            }
        }

        /// <summary>
        /// Add a new Report: IProjectReport to Folder
        /// </summary>
        /// <param name="reportProject"></param>
        public void AddNewReport(IProjectReport reportProject)
        {
            // Contains uses the projects' equality, so a project equal to one already in the
            // folder is not added again; adding leaves the selection unchanged.
            if (!ListReportProjects.Contains(reportProject))
            {
                ListReportProjects.Add(reportProject);
            }
        }

        public ObservableCollection<IProjectReport> ListReportProjects
        {
            get
            {
                return m_ListReportProjects;
            }
            private set {
                m_ListReportProjects = value;
                OnNotifyPropertyChanged();
            }
        }
        public IProjectReport SelectedReportProject
        {
            get
            {
                return m_SelectedProject;
            }
            // Every assignment, even re-selecting the same project, asks the new project to update
            // its default material minimum and maximum before listeners are notified.
            private set
            {
                m_SelectedProject = value;
                m_SelectedProject?.UpdateDefaultMaterialMinimumMaximum(); 
                OnNotifyPropertyChanged();
            }
        }

        public void PublishProjectSelectedEvent()
        {
            // Publishes the current selection, which may be null; nothing is sent if the service
            // does not resolve.
            DialogIoc.Instance.Resolve<IReportCommonService>()?.PublishReportProjectSelected(SelectedReportProject);
        }

        public void RemoveProjectReport(IProjectReport reportProject)
        {
            if (reportProject == null)
            {
                return;
            }

            if (ListReportProjects.Contains(reportProject))
            {

                // Each charge's metadata is removed before the project leaves the list, and the
                // project's own metadata is deleted after it.
                foreach (IReportCharge reportCharge in reportProject.ListReportCharge)
                {
                    reportCharge?.RemoveReportChargeMetaData();
                }
                
                ListReportProjects?.Remove(reportProject);
                reportProject.DeleteAllProjectMetaData();
            }

            // With no projects left the selection is cleared; removing a selected project while
            // others remain selects a default project from those left.
            if (ListReportProjects.Count == 0)
            {
                SelectedReportProject = null;
            }
            else if (Equals(SelectedReportProject, reportProject))
            {
                // Equals here is the static object.Equals, so a null selection never matches the
                // non-null removed project.
                SetReportProjectAsSelected(FindProjectSelectedSetDefault());
            }
        }

        public void RemoveChargeReport(IReportCharge chargeReport)
        {
            // The owning project is found by charge UUIDIntern; a charge that belongs to no listed
            // project, or a null charge, is ignored.
            IProjectReport projectReport = FindProjectReport(chargeReport);
            if (projectReport == null)
            {
                return;
            }
            if (ListReportProjects.Contains(projectReport))
            {

                chargeReport?.RemoveReportChargeMetaData();

                projectReport?.RemoveReportCharge(chargeReport);
            }

            //Is last Charge reset selected
            if (projectReport?.ListReportCharge.Count == 0 )
            {
                // The charge selection is cleared only once the project's last charge is gone;
                // otherwise it is left to the project.
                projectReport?.SetReportChargeAsSelected(null);
            }
        }

        private IProjectReport FindProjectReport(IReportCharge chargeReport)
        {
            if (chargeReport == null)
            {
                return null;
            }

            foreach (IProjectReport projectReport in ListReportProjects)
            {
                foreach (IReportCharge reportCharge in projectReport.ListReportCharge)
                {
                    // Matching by UUIDIntern rather than by reference lets a different object with
                    // the same UUIDIntern find its project; the first match wins.
                    if (reportCharge.UUIDIntern.Equals(chargeReport.UUIDIntern))
                    {
                        return projectReport;
                    }
                }
            }
            return null;
        }
    }
}
