/*
 * Defines the SD card project, which stores its data and metadata in folders named after its GUID
 * under PROJECTS. It fixes the configuration file name, icon, titles and the configuration, CSV
 * and grid project items, and reports its charge count as its number of measurement series.
 * Deleting removes only this project's folders. Sorting uses Compare with the field chosen by
 * SortBy, or CompareTo, which ranks by creation date when one is set and by GUID otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model.MessDaten;

namespace DraveLio.Model.Projects
{
    /// <summary>
    /// Contract name "BrarerixProject" must stay as is for existing files to deserialize; the
    /// KnownType entries let settings and charges be read polymorphically.
    /// </summary>
    [DataContract(Name = "BrarerixProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    [KnownType(typeof(ABrarerixCharge))]
    public class BrarerixSDCardProject : AStandardProject, IBrarerixCH17Project, IComparable<BrarerixSDCardProject>, IComparer<BrarerixSDCardProject>, ICloneable, ISdCardProject
    {
        #region Constructors

        public BrarerixSDCardProject(IAppDBSettings settings, DateTime? datecreation, string guid)
            : base(settings)
        {
            // Writes the backing fields directly rather than going through the properties.
            m_datecreation = datecreation;
            m_guid = guid;
        }

        #endregion Constructors

        #region Properties

        public override string ConfileFileNameRelativ
        {
            get
            {
                // Example: GUID abc gives PROJECTS/CONF/abc.PRJ, with the platform's path
                // separator.
                string conFile = string.Concat(GUID, ".PRJ");
                string res = Path.Combine(ProjectConfDirectoryRelativ, conFile);
                return res;
            }
        }

        public override string DeviceShortName => "CH 17-sdcard";

        public override int GroupId => 1;

        public override string ImagePath
        {
            get
            {
                return @"/DraveLio.Model;component/Resources/project-icon2-24x24.png";
            }
            set
            {
                m_imageImagePathDefault = value; OnNotifyPropertyChanged();
            }
        }

        public override ObservableCollection<AProjectItem> ListeOfProjectItems
        {
            set
            {
                m_listeOfDummyObjects = value; OnNotifyPropertyChanged();
            }
            get
            {
                // Built anew on every read from a configuration, a CSV and a grid item, so edits
                // to a returned collection are lost.
                return new ObservableCollection<AProjectItem>
                {
                    new ProjectDataItemConf(),
                    new ProjectDataItemCSV(),
                    new ProjectDataItemGRID()
                };
            }
        }

        /// <summary>
        /// Equal to the number of entries in Charges at the moment of reading.
        /// </summary>
        public override int NumberMessReihen => Charges.Count;

        public override string ProjectColor => "Green";

        public override string ProjectConfDirectoryRelativ
        {
            get
            {
                return Path.Combine("PROJECTS", "CONF");
            }
        }

        public override EProjectType ProjectType => EProjectType.PROJECTSD;

        public override string TitleDescription
        {
            get
            {
                return DraveLio.Core.Resources.Resources.TextProjectSdCardDescription;
            }
        }

        public override string TitleHeader
        {
            get
            {
                return DraveLio.Core.Resources.Resources.TextProjectSdCardTitle;
            }
        }

        #endregion Properties

        #region Methods

        public override object Clone()
        {
            var res = this.DeepClone();

            return res;
        }

        public override bool DeleteProjectDirectory()
        {
            try
            {
                // Only this project's GUID folder is removed; the PROJECTS folder and other
                // projects stay, and nothing is recreated.
                string MessData = Path.Combine(AppDBSettings.AppDataRootDirectory, "PROJECTS", GUID);

                if (System.IO.Directory.Exists(MessData))
                {
                    Directory.Delete(MessData, true);
                }

                MessData = Path.Combine(AppDBSettings.AppSolutionMetaData, "PROJECTS", GUID);

                if (System.IO.Directory.Exists(MessData))
                {
                    Directory.Delete(MessData, true);
                }

                // Also true when neither folder existed, since a missing folder is simply skipped.
                return true;
            }
            catch (Exception ex)
            {
                // If the second deletion fails, the data folder is already gone while false is
                // returned.
                BrarerixLogger.LogBook.LogEntry("SDCARD.Project(1)", ex, "");
                return false;
            }
        }

        public override EChargeConfigType GetChargeConfigurationType()
        {
            // SD card projects report the SD charge configuration.
            return EChargeConfigType.CHARGE_SD;
        }

        public override string GetProjectDirectoryAbsolut()
        {
            string MessData = Path.Combine(AppDBSettings.AppDataRootDirectory, "PROJECTS", GUID);
            // The whole path, GUID included, is uppercased before the folder is created.
            MessData = MessData.ToUpper();
            CreateDirectoryIfNoExists(MessData);
            return MessData;
        }

        public override string GetProjectDirectoryRelativ()
        {
            // Fixed relative path, independent of the GUID, even though the absolute data folder
            // includes it.
            var res = Path.Combine("APP", "PROJECTS");
            return res;
        }

        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            // Unlike the data folder, this path keeps the case of the settings and the GUID; the
            // folder is created if missing.
            string directory = Path.Combine(AppDBSettings.AppSolutionMetaData, "PROJECTS", GUID);
            CreateDirectoryIfNoExists(directory);

            return directory;
        }

        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            // Delegates to the base helper with this project's settings.
            return GetProjectMetaDataFileNameAbs(AppDBSettings);
        }

        [OnDeserialized]
        private void DoThisAfterTheDeserialization(StreamingContext sc)
        {
        }

        /// <summary>
        /// Compares to entries
        /// </summary>
        /// <param name="project01">The project01.</param>
        /// <param name="project02">The project02.</param>
        public int Compare(BrarerixSDCardProject project01, BrarerixSDCardProject project02)
        {
            // Both arguments must be non-null; SortBy values without their own case order by
            // creation date.
            switch (SortBy)
            {
                case CompareField.DateCreation: return project01.DateCreation.CompareTo(project02.DateCreation);

                case CompareField.Guid: return project01.GUID.CompareTo(project02.GUID);

                case CompareField.Name: return project01.Name.CompareTo(project02.Name);

                default: return project01.DateCreation.CompareTo(project02.DateCreation);
            }
        }

        public int CompareTo(BrarerixSDCardProject other)
        {
            // A null other ranks below this project, so nulls sort first.
            if (other is null)
            {
                return 1;
            }

            // This project's creation date alone picks the branch: dates when it is set, otherwise
            // GUID string order.
            if (m_datecreation.HasValue)
                return DateCreation.CompareTo(other.DateCreation);

            return GUID.CompareTo(other.GUID);
        }

        #endregion Methods
    }
}
