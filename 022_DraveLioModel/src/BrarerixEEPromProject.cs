/*
 * Describes an EEPROM project: its type, icon and color, and the folders it uses under the app
 * data and metadata roots. The folder getters build the paths from the project GUID and create the
 * folders on demand. DeleteProjectDirectory removes them again. MaximumChargeCount limits new
 * charges against an app-wide EEPROM total, and the comparison members order projects by creation
 * date, GUID or name.
 */
namespace DraveLio.Model
{
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Interfaces.V1;
    using Interfaces.V1.JSON;
    using Interfaces.V1.Model;
    using MessDaten;
    using Extensions;
    using Interfaces.V1.Enums;

    [DataContract(Name = "BrarerixEEPromProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixEEPromProject : AStandardProject, IComparable<BrarerixEEPromProject>, IComparer<BrarerixEEPromProject>
    {
        /// <summary>
        /// Stores the given creation date, which may be null, and the GUID. A null date makes
        /// CompareTo fall back to the GUID.
        /// </summary>
        public BrarerixEEPromProject(IAppDBSettings settings, DateTime? value, string gUID)
            : base(settings)
        {
            m_datecreation = value;

            GUID = gUID;
        }

        public override int MaximumChargeCount
        {
            get
            {
                // Any exception in the calculation leaves the default of 0, so no new charge fits.
                int maxCountProject = 0;
                try
                {
                    int maxCount = BrarerixCH17Application.MAX_PROJECT_FOLDER_EEPROM_CHARGES;
                    int countVorhandenCharges = AppDataContext.BrarerixApp.GetCountAllEEPromCharges();
                    // Remaining room; for example 20 max and 18 present charges gives 2.
                    // Negative results are clamped to 0.
                    maxCountProject = maxCount - countVorhandenCharges;
                    if (maxCountProject < 0)
                        maxCountProject = 0;
                }
                catch (Exception)
                {
                    // ignored
                }

                return maxCountProject;
            }
        }

        public override EProjectType ProjectType => EProjectType.EEPROM;

        /// <summary>
        /// Fixed group key 2 for EEPROM projects.
        /// </summary>
        public override int GroupId => 2;

        /// <summary>
        /// The getter always returns the fixed embedded icon resource path.
        /// </summary>
        public override string ImagePath
        {
            get
            {
                return "/DraveLio.Model;component/Resources/eeprom-24x24.png";
            }
            set
            {
                m_imageImagePathDefault = value;
                OnNotifyPropertyChanged("ImagePath");
            }
        }




        public override string ProjectConfDirectoryRelativ => "EEPROM\\CONF";

        /// <summary>
        /// Combines the relative CONF folder with the GUID and a ".PRJ" extension, for example
        /// "EEPROM\CONF\&lt;GUID&gt;.PRJ".
        /// </summary>
        public override string ConfileFileNameRelativ => "EEPROM\\CONF\\" + GUID + ".PRJ";

        /// <summary>
        /// Dateiname des File, wenn das Projekt serialisiert ist inkl. Pfad der File und die FileExtension
        /// </summary>
        /// <returns></returns>
        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            return GetProjectMetaDataFileNameAbs(AppDBSettings);
        }

        /// <summary>
        /// The whole combined path is uppercased, root included. A GUID "ab12" therefore gives a
        /// folder ending in "EEPROM\AB12". The folder is created on every call if it is missing.
        /// </summary>
        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            string dir = Path.Combine(AppDBSettings.AppSolutionMetaData, "EEPROM", GUID);
            dir = dir.ToUpper();
            CreateDirectoryIfNoExists(dir);
            return dir;
        }

        /// <summary>
        /// Same pattern under the data root: one uppercased folder per GUID, created on demand.
        /// </summary>
        public override string GetProjectDirectoryAbsolut()
        {
            string dir = Path.Combine(AppDBSettings.AppDataRootDirectory, "EEPROM", GUID);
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
                // Removes the project's data folder together with all its contents.
                string dir = Path.Combine(AppDBSettings.AppDataRootDirectory, "EEPROM",  GUID);
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }

                // The metadata folder is removed recursively and then recreated empty, so later
                // metadata writes still find it.
                string dirMetaData = Path.Combine(AppDBSettings.AppSolutionMetaData, "EEPROM",
                    GUID);
                if (Directory.Exists(dirMetaData))
                {
                    Directory.Delete(dirMetaData, true);
                    AppDataContext.CreateDirectory(dirMetaData);
                }

                return true;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("EEPROM.Project(1)", ex, "");
                return false;
            }
        }




        public override string ProjectColor => "OrangeRed";



        /// <summary>
        /// ListeOfDummyObjects PropertyName 
        /// Liste von Project Objekten die im Menü des Grids angezeigt werden
        /// </summary>
        public override ObservableCollection<AProjectItem> ListeOfProjectItems
        {
            // Every read builds a new collection of three items (configuration, CSV and grid).
            // Changes made to a returned collection are not kept.
            get
            {
                var tmpItems = new ObservableCollection<AProjectItem>();
                tmpItems.Add(new ProjectDataItemConf());
                tmpItems.Add(new ProjectDataItemCSV());
                tmpItems.Add(new ProjectDataItemGRID());
                return tmpItems;
            }
            set
            {
                m_listeOfDummyObjects = value;
                OnNotifyPropertyChanged("ListeOfProjectItems");
            }
        }

        /// <summary>
        /// The ordering is chosen by whether this project has a creation date. If it has one, dates
        /// are compared; otherwise GUIDs are compared ordinally by culture rules.
        /// </summary>
        public int CompareTo(BrarerixEEPromProject other)
        {
            if (m_datecreation.HasValue)
                return DateCreation.CompareTo(other.DateCreation);
            else
                return GUID.CompareTo(other.GUID);
        }

        /// <summary>
        /// The inherited SortBy selects the key. Any other value sorts by creation date, like the
        /// DateCreation case.
        /// </summary>
        public int Compare(BrarerixEEPromProject project01, BrarerixEEPromProject project02)
        {
            switch (SortBy)
            {
                case CompareField.DateCreation:
                    return project01.DateCreation.CompareTo(project02.DateCreation);
                case CompareField.Guid:
                    return project01.GUID.CompareTo(project02.GUID);
                case CompareField.Name:
                    return project01.Name.CompareTo(project02.Name);
                default:
                    return project01.DateCreation.CompareTo(project02.DateCreation);
            }
        }

        public override object Clone()
        {
            var item = this.DeepClone(this);
            return item;
        }
        /// <summary>
        /// The relative path starts with "APP", which matches the CH17 settings' AppDirectory.
        /// </summary>
        public override string GetProjectDirectoryRelativ()
        {
            var path = "APP\\EEPROM";
            return path;
        }

        public override EChargeConfigType GetChargeConfigurationType()
        {
            return EChargeConfigType.EEPromCharge;
        }
    }
}
