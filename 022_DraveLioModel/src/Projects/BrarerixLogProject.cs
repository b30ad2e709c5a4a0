/*
 * Defines the log project type, which keeps its data in one LOG folder not tied to the GUID while
 * its metadata goes to a per-GUID folder. It fixes the paths, icon, titles and project items, and
 * plots its chart against date and time. Sorting uses either Compare, with the field chosen by
 * SortBy, or CompareTo, which orders by creation date when one is set and by GUID otherwise.
 * Deleting the project empties the log folders and rebuilds the log repository.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;

using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.MessDaten;

namespace DraveLio.Model.Projects
{
    /// <summary>
    /// Serialized under the contract name "BrarerixLogProject" in the shared model namespace, so
    /// renaming the class does not change stored data, but changing Name or Namespace breaks
    /// reading existing files.
    /// </summary>
    [DataContract(Name = "BrarerixLogProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixLogProject : ABrarerixProject, IBrarerixCH17Project, IComparable<BrarerixLogProject>, IComparer<BrarerixLogProject>, ICloneable
    {
        #region Fields

        /// <summary>
        /// Nullable; stays null until StartLogTime is assigned.
        /// </summary>
        private DateTime? m_startLogTime;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Sets the chart x axis to date and time and assigns the GUID through the property.
        /// </summary>
        public BrarerixLogProject(IAppDBSettings settings, string guid)
            : base(settings)
        {
            XAxisLineChartPlotType = EChartXAxisPlotType.ByDateTime;
            GUID = guid;
        }

        public BrarerixLogProject(IAppDBSettings settings, DateTime? value, string guid)
            : this(settings, guid)
        {
            // A null value here makes CompareTo fall back to GUID order.
            m_datecreation = value;
            GUID = guid;
        }

        #endregion Constructors

        #region Properties

        public override string ConfileFileNameRelativ
        {
            get
            {
                // Example: GUID abc gives LOG/CONF/abc.CON, with the platform's path separator.
                var res = Path.Combine(ProjectConfDirectoryRelativ, GUID + ".CON"); return res;
            }
        }

        public override string DeviceShortName => "CH 17-log";

        public override int GroupId => 3;

        public override string ImagePath
        {
            get
            {
                return @"/DraveLio.Model;component/Resources/project-log-24x24.png";
            }
            set
            {
                m_imageImagePathDefault = value; OnNotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Returns a list of all projectelements
        /// </summary>
        /// <value>
        /// The list of project items.
        /// </value>
        public override ObservableCollection<AProjectItem> ListeOfProjectItems
        {
            set
            {
                m_listeOfDummyObjects = value; OnNotifyPropertyChanged();
            }
            get
            {
                // A new collection holding a configuration item and a log item is built on every
                // read, so changes made to a returned collection are not kept.
                return new ObservableCollection<AProjectItem>
                       {
                       new ProjectDataItemConf(),
                       new ProjectDataItemLOG()
                       };
            }
        }

        public override string Name
        {
            get
            {
                // A null or empty name falls back to the localized log project title, which is
                // then stored in _name.
                if (string.IsNullOrEmpty(_name))
                {
                    _name = DraveLio.Core.Resources.Resources.TextLogProjectTitle;
                }

                return _name;
            }
            set
            {
                _name = value; OnNotifyPropertyChanged();
            }
        }

        public override string ProjectColor => "Blue";

        public override string ProjectConfDirectoryRelativ
        {
            get
            {
                return Path.Combine("LOG", "CONF");
            }
        }

        public override EProjectType ProjectType => EProjectType.PROJECTLOG;

        public DateTime? StartLogTime
        {
            get
            {
                return m_startLogTime;
            }

            set
            {
                m_startLogTime = value; OnNotifyPropertyChanged();
            }
        }

        public override string TitleDescription
        {
            get
            {
                return DraveLio.Core.Resources.Resources.TextProjectLogCardDescription;
            }
        }

        public override string TitleHeader
        {
            get
            {
                return DraveLio.Core.Resources.Resources.TextProjectLogCardTitle;
            }
        }

        public override string Uuid
        {
            get
            {
                return GUID;
            }

            set
            {
                m_Uuid = value; OnNotifyPropertyChanged();
            }
        }

        #endregion Properties

        #region Methods

        public override object Clone()
        {
            return this.DeepClone();
        }

        /// <summary>
        /// Compares to entries
        /// </summary>
        /// <param name="project01">The project01.</param>
        /// <param name="project02">The project02.</param>
        public int Compare(BrarerixLogProject project01, BrarerixLogProject project02)
        {
            // Both arguments must be non-null; any SortBy value without its own case orders by
            // creation date, the same as DateCreation.
            switch (SortBy)
            {
                case CompareField.DateCreation: return project01.DateCreation.CompareTo(project02.DateCreation);

                case CompareField.Guid: return project01.GUID.CompareTo(project02.GUID);

                case CompareField.Name: return project01.Name.CompareTo(project02.Name);

                default: return project01.DateCreation.CompareTo(project02.DateCreation);
            }
        }

        public int CompareTo(BrarerixLogProject other)
        {
            // Only this project's creation date decides the branch: with it set, dates are
            // compared; without it, GUIDs are compared in string order. other must be non-null.
            if (m_datecreation.HasValue)
                return DateCreation.CompareTo(other.DateCreation);

            return GUID.CompareTo(other.GUID);
        }

        public override bool DeleteProjectDirectory()
        {
            try
            {
                // Targets the whole LOG folder, not a GUID subfolder, so everything under it is
                // removed, not just this project's files.
                string MessData = Path.Combine(AppDBSettings.AppDataRootDirectory, "LOG");

                if (System.IO.Directory.Exists(MessData))
                {
                    Directory.Delete(MessData, true);
                    // The folder is recreated empty right after deletion so later writes find it
                    // present.
                    AppDataContext.CreateDirectory(MessData);
                }

                MessData = Path.Combine(AppDBSettings.AppSolutionMetaData, "LOG");
                if (System.IO.Directory.Exists(MessData))
                {
                    Directory.Delete(MessData, true);
                    AppDataContext.CreateDirectory(MessData);
                }

                // Runs whether or not either folder existed, rebuilding the log data repository
                // after the reset.
                AppDBSettings.CreateLogDataRePository();
            }
            catch (Exception ex)
            {
                // A failure at any step is logged and skips the remaining steps, yet the method
                // still returns true.
                BrarerixLogger.LogBook.LogEntry("Log.Project(1)", ex, "");
            }

            return true;
        }

        public override EChargeConfigType GetChargeConfigurationType()
        {
            // Log projects report that they carry no charge configuration.
            return EChargeConfigType.NO_CHARGES;
        }

        public override string GetProjectDirectoryAbsolut()
        {
            string MessData = Path.Combine(AppDBSettings.AppDataRootDirectory, "LOG");
            // The whole path, root included, is uppercased before the folder is created.
            MessData = MessData.ToUpper();
            CreateDirectoryIfNoExists(MessData);
            return MessData;
        }

        public override string GetProjectDirectoryRelativ()
        {
            // Fixed relative path, independent of the settings and the GUID.
            var res = Path.Combine("APP", "LOG");
            return res;
        }

        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            // Unlike the data folder, metadata is kept per GUID under AppSolutionMetaData/LOG,
            // uppercased and created if missing.
            string directory = Path.Combine(AppDBSettings.AppSolutionMetaData, "LOG", GUID);
            directory = directory.ToUpper();
            CreateDirectoryIfNoExists(directory);
            return directory;
        }

        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            return GetProjectMetaDataFileNameAbs(AppDBSettings);
        }

        #endregion Methods
    }
}
