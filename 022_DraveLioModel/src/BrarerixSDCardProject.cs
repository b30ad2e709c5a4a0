using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.XMLProject;
using DraveLio.Model.MessDaten;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// The contract name stays "BrarerixProject" rather than the class name, so stored data keeps
    /// deserializing; the known types let the serializer resolve user settings and charge items.
    /// </summary>
    [DataContract(Name = "BrarerixProject")]
    [KnownType(typeof(ProjectUserSetting))]
    [KnownType(typeof(ABrarerixCharge))]
    public class BrarerixSDCardProject : AStandardProject, IComparable<BrarerixSDCardProject>, IComparer<BrarerixSDCardProject>, ISdCardProject
    {
        
        public override int GroupId { get { return 1;  } }
       
        /// <summary>
        /// Konstruktore
        /// </summary>
        public BrarerixSDCardProject(IAppDBSettings settings, DateTime? datecreation, string guid)
            : base(settings)
        {
            // A null creation date makes CompareTo fall back to ordering by GUID.
            this.m_datecreation = datecreation;
            this.m_guid = guid;
        }

        public override EProjectType ProjectType { get { return EProjectType.SDCardProject; } }

        /// <summary>
        /// Get the corresponding project item of the appropriate new import project 
        /// </summary>
        /// <param name="project">this project has already been imported and contains the passwords</param>
        /// <param name="guidNew">this is the id of the corresponding import project</param>
        private ABrarerixCharge GetAnAlreadyExistingProjectItem(ABrarerixCharge project, string guidNew)
        {
            // Null entries in Charges are skipped; only the first charge whose GUID matches
            // guidNew is returned, or null if none does.
            var listOfImpElemenst = from elem in this.Charges where elem != null && elem.GUID == guidNew select elem;

            ABrarerixCharge projectElementWithTheSameName = listOfImpElemenst.FirstOrDefault();

            return projectElementWithTheSameName;
        }

        public override string ProjectConfDirectoryRelativ { get { return "PROJECTS\\CONF"; } }

        /// <summary>
        /// gets teh full path of the xml config file for the use of the dll
        /// this file needs to be inside this dll
        /// </summary>
        public override string ConfileFileNameRelativ { get { return "PROJECTS\\CONF\\"  + GUID + ".PRJ"; } }

  
        /// <summary>
        ///  returns the absolut xml metadata file path and name
        /// </summary>
        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            // The path comes from the shared static helper on the settings alone, not from this
            // project's GUID.
            return BrarerixSDCardProject.GetProjectMetaDataFileNameAbs(AppDBSettings);
        }

        /// <summary>
        /// returns the full Meta Data directory for the project
        /// </summary>
        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            // Calling this getter creates the metadata folder as a side effect, so callers can
            // write into the returned path at once.
            string ordner = Path.Combine(AppDBSettings.AppSolutionMetaData, "PROJECTS", GUID);
            CreateDirectoryIfNoExists(ordner);
            return ordner;
        }

      
        public override string GetProjectDirectoryAbsolut()
        {
            // The path is upper-cased and created before it is returned, so reading it already
            // touches the disk.
            String path = Path.Combine(AppDBSettings. AppDataRootDirectory                       , "PROJECTS", GUID);
            path = path.ToUpper();
            CreateDirectoryIfNoExists(path);
            return path;
        }

        /// <summary>
        /// Delete the root project directory with all contents
        /// </summary>
        /// <returns>false if error occured like an open lock</returns>
        public override bool DeleteProjectDirectory()
        {
            try
            {
                // The data folder is built without upper-casing, unlike
                // GetProjectDirectoryAbsolut.
                string directory = Path.Combine(AppDBSettings.AppDataRootDirectory, "PROJECTS", GUID);

                if (Directory.Exists(directory))
                    Directory.Delete(directory, true);

                // The metadata folder is removed as well; a missing folder is no error and is
                // simply skipped.
                string directory2 = Path.Combine(AppDBSettings.AppSolutionMetaData, "PROJECTS", GUID);
                if (Directory.Exists(directory2))
                    Directory.Delete(directory2, true);
                return true;
            }
            catch (Exception e)
            {
                // Any failure, such as a locked file, is logged and reported as false instead of
                // being thrown, and a folder deleted before the failure stays deleted.
                AppDataContext.LogBook.LogEntry("SDCARD.Project(1)", e, "");
                return false;
            }

        }
        #region ---- Standard Properties --- --

        override public string ImagePath
        {
            get
            {
                // The getter always returns this fixed resource icon, so a value given to the
                // setter is stored but never read back here.
                return "/DraveLio.Model;component/Resources/project-icon2-24x24.png";
            }
            set
            {
                m_imageImagePathDefault = value;
                OnNotifyPropertyChanged("ImagePath");
            }
        }

        public override string ProjectColor
        {
            get { return "Green"; }
        }

        #endregion --- Standard Properties --- ---
        #region --- Sortieren --- ---

        /// <summary>
        /// List.Sort() muss IComparable<T> und IComparer<T>  interface implementieren
        /// </summary>
        /// <param name="other"></param>
        public int CompareTo(BrarerixSDCardProject other)
        {
            // A null other sorts before this project.
            if (other == null)
                return 1;
            // Only this project's date is checked for null; the other project's date is compared
            // as it stands.
            if (m_datecreation != null)
                return DateCreation.CompareTo(other.DateCreation);
            else
                return GUID.CompareTo(other.GUID);
        }

        /// <summary>
        /// Interface implementation compare two archive objects (BrarerixProject)
        /// For sorting in a LIST<T> or OBSERBVABLECOLLECTION<T> (BindingView DataGrid)
        /// </summary>
        /// <param name="project01"></param>
        /// <param name="project02"></param>
        /// <returns>-1 if 01 smaller then 02; 0 same; +1 if 01 bigger than 02</returns>
        public int Compare(BrarerixSDCardProject project01, BrarerixSDCardProject project02)
        {
            // SortBy picks the field; any value not listed sorts by creation date, and neither
            // argument is checked for null.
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
        #endregion --- Sortieren --- ---
        #region --- Project.Commands - Management ------------
        public override int NumberMessReihen
        {
            get
            {
                // The series count equals the number of charges, including any null entries.
                return Charges.Count;
            }
        }

        public override ObservableCollection<AProjectItem> ListeOfProjectItems
        {
            get
            {
                // A new list of the three fixed data item kinds is built on every read, so the
                // setter's value never reaches the getter.
                ObservableCollection<AProjectItem> dummyList = new ObservableCollection<AProjectItem>();

                dummyList.Add(new ProjectDataItemConf());
                dummyList.Add(new ProjectDataItemCSV());
                dummyList.Add(new ProjectDataItemGRID());
                return dummyList;

            }
            set
            {
                m_listeOfDummyObjects = value;
                OnNotifyPropertyChanged("ListeOfProjectItems");
            }
        }



        public override object Clone()
        {
            // The clone is a deep copy, so changes to it do not reach this project.
            return this.DeepClone<BrarerixSDCardProject>(this);
        }

        
        [System.Runtime.Serialization.OnDeserialized]
        private void DoThisAfterTheDeserialization(System.Runtime.Serialization.StreamingContext sc)
        {
        }


        #endregion

        public override string GetProjectDirectoryRelativ()
        {
            // The relative path is always APP\PROJECTS and does not include the GUID.
            String path = Path.Combine("APP", "PROJECTS");
            return path;
        }

        public override EChargeConfigType GetChargeConfigurationType()
        {
            return EChargeConfigType.ChargeSDCardConfig;
        }
    }
}
