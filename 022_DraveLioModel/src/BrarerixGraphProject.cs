/*
 * Describes the graph project. Unlike per-GUID projects, it keeps its data in one shared GRAPH
 * folder under the data root. Its metadata folder is still keyed by GUID. Deleting the project
 * wipes both GRAPH folders and asks the settings to recreate the graph data repository. The
 * remaining members provide its type, name and color, and order projects by creation date, GUID or
 * name.
 */
namespace DraveLio.Model
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using Interfaces.V1;
    using Interfaces.V1.JSON;
    using Interfaces.V1.Model;
    using Interfaces.V1.ViewModels;
    using Extensions;
    using Interfaces.V1.Enums;
    using DraveLio.Core.Resources;

    [DataContract(Name = "BrarerixGraphProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixGraphProject : ABrarerixProject, IComparable<BrarerixGraphProject>, IComparer<BrarerixGraphProject>
    {
        /// <summary>
        /// Chains to the two-argument constructor first, then sets the standard X-axis plot type
        /// and the creation date, which may be null.
        /// </summary>
        public BrarerixGraphProject(IAppDBSettings settings, DateTime? value, string guid) : this(settings, guid)
        {
            XAxisLineChartPlotType = EChartXAxisPlotType.Standard;
            m_datecreation = value;
            GUID = guid;
        }

        public BrarerixGraphProject(IAppDBSettings settings, string guid)
            : base(settings)
        {
            GUID = guid;
        }

        public override EProjectType ProjectType => EProjectType.Graph;

        /// <summary>
        /// The getter mirrors GUID.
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



        public override string ProjectConfDirectoryRelativ => "GRAPH\\CONF";

        /// <summary>
        /// The conf file uses the ".CON" extension, for example "GRAPH\CONF\&lt;GUID&gt;.CON".
        /// </summary>
        public override string ConfileFileNameRelativ => "GRAPH\\CONF\\" + GUID + ".CON";

        /// <summary>
        /// Dateiname des File, wenn das Projekt serialisiert ist inkl. Pfad der File und die FileExtension
        /// </summary>
        /// <returns></returns>
        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            return GetProjectMetaDataFileNameAbs(AppDBSettings);
        }

        /// <summary>
        /// Uppercases the full combined path and creates the per-GUID metadata folder on demand.
        /// </summary>
        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            string dir = Path.Combine(AppDBSettings.AppSolutionMetaData, "GRAPH", GUID);
            dir = dir.ToUpper();
            CreateDirectoryIfNoExists(dir);
            return dir;
        }

        /// <summary>
        /// No GUID is appended, so every graph project resolves to the same uppercased GRAPH data
        /// folder.
        /// </summary>
        public override string GetProjectDirectoryAbsolut()
        {
            string dir = Path.Combine(AppDBSettings.AppDataRootDirectory, "GRAPH");
            dir = dir.ToUpper();
            CreateDirectoryIfNoExists(dir);
            return dir;
        }

        /// <summary>
        /// Ordner im Unterordner in der EEPROM / SDCArd -Daten Ordner 
        /// </summary>
        /// <returns></returns>
        public override bool DeleteProjectDirectory()
        {
            try
            {
                // Deletes the whole shared GRAPH data folder recursively, not just this project's
                // files.
                string dir = Path.Combine(AppDBSettings.AppDataRootDirectory, "GRAPH");
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }

                // The entire GRAPH metadata root is removed as well, including the folders of
                // every GUID.
                dir = Path.Combine(AppDBSettings.AppSolutionMetaData, "GRAPH");
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
                // Recreates the graph storage after the wipe, so the next graph project has its
                // folders again.
                AppDBSettings.CreateGraphDataRepository();
                return true;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("Graph.Project(1)", ex, "");
                return false;
            }
        }

        /// <summary>
        /// An empty name falls back to the localized graph title. That title is stored in the
        /// field, so later reads return it directly.
        /// </summary>
        public override string Name
        {
            get
            {
                if (string.IsNullOrEmpty(m_name))
                {
                    m_name = Resources.TextProjectGraphTitle;
                }
                return m_name;
            }
            set
            {
                m_name = value;
                OnNotifyPropertyChanged("Name");
            }
        }

        public override string ProjectColor => "Black";

        /// <summary>
        /// With a creation date on this project, dates decide the order; otherwise the GUIDs do.
        /// </summary>
        public int CompareTo(BrarerixGraphProject other)
        {
            if (m_datecreation.HasValue)
                return DateCreation.CompareTo(other.DateCreation);
            return GUID.CompareTo(other.GUID);
        }

        /// <summary>
        /// The inherited SortBy chooses the key. Unknown values fall back to the creation date.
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

        public override object Clone()
        {
            var item = this.DeepClone(this);
            return item;
        }

        /// <summary>
        /// Relative location under the "APP" folder.
        /// </summary>
        public override string GetProjectDirectoryRelativ()
        {
            var path = "APP\\GRAPH";
            return path;
        }
        public override EChargeConfigType GetChargeConfigurationType()
        {

            return EChargeConfigType.GraphCharge;
        }
    }
}
