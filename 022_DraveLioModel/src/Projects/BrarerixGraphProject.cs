/*
 * Describes the CH17 graph project kind. Its data lives in a single GRAPH folder under the
 * app-data root, whose path has no GUID part. Its metadata lives in a GRAPH\GUID folder under the
 * solution metadata root. The UUID always reads back as the GUID, and the default name comes from
 * a resource string. Deleting removes both GRAPH trees whole, then asks the settings to rebuild
 * the graph repository. Ordering follows SortBy, as in the other project kinds.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Model.Projects
{

    [DataContract(Name = "BrarerixGraphProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixGraphProject : ABrarerixProject, IBrarerixCH17Project, IComparable<BrarerixGraphProject>, IComparer<BrarerixGraphProject>, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Runs the two-argument constructor first, so GUID is set twice. Only this constructor
        /// sets the date-offset x-axis and the creation date.
        /// </summary>
        public BrarerixGraphProject(IAppDBSettings settings, DateTime? value, string guid) : this(settings, guid)
        {
            XAxisLineChartPlotType = EChartXAxisPlotType.DateTimeOffset;
            m_datecreation = value;
            GUID = guid;
        }

        /// <summary>
        /// Leaves the creation date unset, so CompareTo falls back to GUID ordering for projects
        /// built this way.
        /// </summary>
        public BrarerixGraphProject(IAppDBSettings settings, string guid) : base(settings)
        {
            GUID = guid;
        }

        #endregion

        #region Properties

        public override string DeviceShortName
        {
            get { return "CH 17-graph"; }
        }

        public override string ConfileFileNameRelativ
        {
            // Unlike the other project kinds, the configuration file uses the .CON extension.
            get { return "GRAPH" + "\\CONF\\" + GUID + ".CON"; }
        }

        /// <summary>
        /// An empty or null name is replaced on read by the graph title resource and kept in _name
        /// from then on.
        /// </summary>
        public override string Name
        {
            get
            {
                if(string.IsNullOrEmpty(_name))
                {
                    _name = Resources.TextProjectGraphTitle;
                }

                return _name;
            }
            set
            {
                _name = value;
                OnNotifyPropertyChanged("Name");
            }
        }

        public override string ProjectColor
        {
            get { return "Black"; }
        }

        public override string ProjectConfDirectoryRelativ
        {
            get { return "GRAPH" + "\\CONF"; }
        }

        public override EProjectType ProjectType
        {
            get { return EProjectType.Project_CH17_GRAPH; }
        }

        public override string TitleDescription
        {
            get { return Resources.TextProjectGraphDescription; }
        }

        public override string TitleHeader
        {
            get { return Resources.TextProjectGraphTitle; }
        }

        /// <summary>
        /// Reads always return GUID. A set value only updates m_Uuid and raises the change
        /// notification.
        /// </summary>
        public override string Uuid
        {
            get
            {
                return GUID;
            }

            set
            {
                m_Uuid = value;
                OnNotifyPropertyChanged("Uuid");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes the entire GRAPH folder in both roots, not just this GUID's, then rebuilds the
        /// graph repository. Exceptions are logged and give false.
        /// </summary>
        public override bool DeleteProjectDirectory()
        {
            try
            {
                string appsDbRootDir = Path.Combine(AppDBSettings.AppDataRootDirectory, "GRAPH");
                if (Directory.Exists(appsDbRootDir))
                {
                    Directory.Delete(appsDbRootDir, true);
                }

                appsDbRootDir = Path.Combine(AppDBSettings.AppSolutionMetaData, "GRAPH");
                if (Directory.Exists(appsDbRootDir))
                {

                    Directory.Delete(appsDbRootDir, true);
                }

                // Runs only after both deletions succeed, so the repository is rebuilt from an
                // empty state.
                AppDBSettings.CreateGraphDataRepository();

                return true;
            }
            catch (Exception exp)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", exp, "");
            }

            return false;
        }

        /// <summary>
        /// Shared by every graph project, because the path has no GUID part. It is upper-cased and
        /// created when missing.
        /// </summary>
        public override string GetProjectDirectoryAbsolut()
        {
            string appsDbRootDir = Path.Combine(AppDBSettings.AppDataRootDirectory, "GRAPH");

            appsDbRootDir = appsDbRootDir.ToUpper();
            CreateDirectoryIfNoExists(appsDbRootDir);

            return appsDbRootDir;
        }

        /// <summary>
        /// Metadata is kept per GUID, unlike the shared data folder.
        /// </summary>
        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            string appsDbRootDir = Path.Combine(AppDBSettings.AppSolutionMetaData, "GRAPH", GUID);

            appsDbRootDir = appsDbRootDir.ToUpper();
            CreateDirectoryIfNoExists(appsDbRootDir);

            return appsDbRootDir;
        }

        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            return GetProjectMetaDataFileNameAbs(AppDBSettings);
        }

        public override object Clone()
        {
            return this.DeepClone();
        }

        /// <summary>
        /// Uses this instance's SortBy. The default case sorts by creation date, the same as
        /// DateCreation.
        /// </summary>
        public int Compare(BrarerixGraphProject x, BrarerixGraphProject y)
        {
            switch (SortBy)
            {
                case CompareField.DateCreation:
                    return x.DateCreation.CompareTo(y.DateCreation);
                case CompareField.Guid:
                    return x.GUID.CompareTo(y.GUID);
                case CompareField.Name:
                    return x.Name.CompareTo(y.Name);
                default:
                    return x.DateCreation.CompareTo(y.DateCreation);
            }
        }

        /// <summary>
        /// Checks only this instance's date field. Without a date, GUIDs are compared as strings.
        /// </summary>
        public int CompareTo(BrarerixGraphProject other)
        {
            if (m_datecreation != null)
                return DateCreation.CompareTo(other.DateCreation);

            return GUID.CompareTo(other.GUID);
        }

        public override EChargeConfigType GetChargeConfigurationType()
        {
            return EChargeConfigType.CH17_Graph;
        }

        public override string GetProjectDirectoryRelativ()
        {
            // Relative form "APP\GRAPH", with no GUID part.
            String directory = "APP" + "\\" + "GRAPH";
            return directory;
        }
        #endregion
    }
}
