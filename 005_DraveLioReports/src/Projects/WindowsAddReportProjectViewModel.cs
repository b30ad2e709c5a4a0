/*
 * Holds the editable fields of a new report project for binding: name, description, note and
 * document path. Each setter raises a change notification under its property's name. On
 * construction, a generated name is requested from the report repository resolved through
 * DialogIoc, and a failure is logged instead of thrown. Setting Name also recomputes
 * UserEnterReportName, which is true only for names longer than three characters.
 */
using System;

using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using static DraveLio.Interfaces.V1.AppDataContext;
using LogBook = DraveLio.Interfaces.V1.BrarerixLogger.LogBook;
using DraveLio.Interfaces.V1.Reports.Services;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Services;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Reports.Projects
{
    public class WindowsAddReportProjectViewModel : BindableBase
    {
        private bool m_UserEnterReportName;
        /// <summary>
        /// Keeps its initial value if name generation fails; UserEnterReportName then stays false,
        /// because its setter is never called.
        /// </summary>
        private string m_name = "";
        private string m_description = "";
        private string m_DocumentFileNameAbsolut;
        private string m_Notiz;

        public WindowsAddReportProjectViewModel()
        {
            // Both commands report they can always execute.
            this.LoadedRichBoxTextCommand = new BrarerixDelegateCommand(
                this.ExecuteLoadedRichBoxTextCommand,
                p => true);
            this.UnloadedRichBoxTextCommand = new BrarerixDelegateCommand(
                this.ExecuteUnloadedRichBoxTextCommand,
                p => true);

            this.InitializeProjectName();
        }

        private void ExecuteUnloadedRichBoxTextCommand(object obj)
        {
        }

        private void ExecuteLoadedRichBoxTextCommand(object obj)
        {
        }

        private void InitializeProjectName()
        {
            try
            {
                IReportRepository repository = DialogIoc.Instance.Resolve<IReportRepository>();
                // Assigns through the Name setter, so UserEnterReportName is updated from the
                // generated value as well.
                this.Name = repository.GenerateNewReportGuid();
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("InitializeProjectName()", ex);
            }
        }

        public string Name
        {
            set
            {
                this.m_name = value;
                this.OnNotifyPropertyChanged("Name");

                // Example: "abcd" (4 characters) sets true, while "abc" sets false.
                this.UserEnterReportName = m_name.Length > 3;
            }
            get
            {
                return this.m_name;
            }
        }

        public string Description
        {
            set
            {
                this.m_description = value;
                this.OnNotifyPropertyChanged("Description");
            }
            get
            {
                return this.m_description;
            }
        }

        public string Notiz
        {
            get { return this.m_Notiz; }
            set { this.m_Notiz = value; this.OnNotifyPropertyChanged("Notiz"); }
        }

        public string DocumentFileNameAbsolut
        {
            get { return this.m_DocumentFileNameAbsolut; }
            set { this.m_DocumentFileNameAbsolut = value; this.OnNotifyPropertyChanged("DocumentFileNameAbsolut"); }
        }

        /// <summary>
        /// Derived from Name's length on every Name assignment, but it can also be set directly.
        /// </summary>
        public bool UserEnterReportName
        {
            set
            {
                this.m_UserEnterReportName = value;
                this.OnNotifyPropertyChanged("UserEnterReportName");
            }
            get
            {
                return this.m_UserEnterReportName;
            }
        }

        public BrarerixDelegateCommand LoadedRichBoxTextCommand { get; }
        public BrarerixDelegateCommand UnloadedRichBoxTextCommand { get; }
    }
}
