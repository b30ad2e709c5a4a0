/*
 * Describes the CH17 EEPROM project kind: its fixed title, description, colour, icon and the three
 * item entries listed for it. It also gives the folders it uses under the app-data root and the
 * solution metadata root, both named by GUID. MaximumChargeCount works out how many batches may
 * still be added from a count taken across the whole app. DeleteProjectDirectory clears the
 * project's data folder and resets its metadata folder. Ordering follows SortBy, falling back to
 * GUID when no creation date is set.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Core.Resources;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Repository;
using DraveLio.Model.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Ports;
using System.Runtime.Serialization;

namespace DraveLio.Model.Projects
{
    [DataContract(Name = "BrarerixEEPromProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixEEPromProject : AStandardProject, IBrarerixCH17Project, IComparable<BrarerixEEPromProject>, IComparer<BrarerixEEPromProject>, ICloneable
    {
        
        #region Constructors

        /// <summary>
        /// The creation date may be null. CompareTo then orders this project by GUID instead of by
        /// date.
        /// </summary>
        public BrarerixEEPromProject(IAppDBSettings settings, DateTime? value, string gUID) : base(settings)
        {
            m_datecreation = value;
            GUID = gUID;
        }

        #endregion

        #region Properties

        #region Overrides of ABrarerixProject

        public override string ConfileFileNameRelativ
        {
            get
            {
                // Gives EEPROM\CONF\GUID.PRJ, relative to a root that this class does not choose.
                return "EEPROM" + "\\CONF" + "\\" + GUID + ".PRJ";
            }
        }

        public override string DeviceShortName
        {
            get { return "CH 17-eeprom"; }
        }

        /// <summary>
        /// Places this project kind in the group selected by GET_READ_SOLUTION_DATA.
        /// </summary>
        public override int GroupId => (int)EProjectGroupType.GET_READ_SOLUTION_DATA;

        public override string ImagePath
        {
            // The getter always returns this fixed component resource path. The setter only stores
            // the value in a field and raises the change notification.
            get { return "/DraveLio.Model;component/Resources/eeprom-24x24.png"; }

            set 
            { 
                m_imageImagePathDefault = value;
                OnNotifyPropertyChanged("ImagePath");
            }
        }

        public override ObservableCollection<AProjectItem> ListeOfProjectItems
        {
            get
            {
                // Each read builds a new collection with the Conf, CSV and GRID items, so changes
                // made to a returned collection are not kept for the next read.
                return new ObservableCollection<AProjectItem>()
                {
                   new ProjectDataItemConf(),
                   new ProjectDataItemCSV(),
                   new ProjectDataItemGRID()
                };
            }
            set
            {
                m_listeOfDummyObjects = value;
                OnNotifyPropertyChanged("ListeOfProjectItems");
            }
        }

        /// <summary>
        /// Gives the number of batches still allowed, counting across all EEPROM projects. For
        /// example, a limit of 10 with 4 existing batches gives 6. Any error gives 0.
        /// </summary>
        public override int MaximumChargeCount
        {
            get
            {
                Int32 maxChargesPerProject = 0;
                try
                {
                    // The limit is the numeric value of an enum member, cast to int.
                    Int32 maxChargesCount = (int)EConstants.MAX_CHARGES_COUNT_EEPROM;
                    Int32 curChargesCount = AppDataContext.BrarerixApp.GetCountAllEEPromCharges();
                    maxChargesPerProject = maxChargesCount - curChargesCount;

                    // Clamps a negative result: a limit of 10 with 12 existing batches gives -2,
                    // which is raised to 0.
                    if(maxChargesPerProject < 0)
                        maxChargesPerProject = 0;
                }
                catch (Exception)
                {
                    
                }

                return maxChargesPerProject;
            }
        }

        public override string ProjectColor
        {
            get { return "OrangeRed"; }
        }

        public override string ProjectConfDirectoryRelativ
        {
            get { return "EEPROM" + "\\CONF"; }
        }

        public override EProjectType ProjectType
        {
            get { return EProjectType.Project_CH17_EEPROM; }
        }

        public override string TitleDescription
        {
            get { return Resources.TextProjectEEPromCardDescription; }
        }

        public override string TitleHeader
        {
            get { return Resources.TextProjectEEPromCardTitle; }
        }

        #endregion

        #endregion

        #region Public Methods

        #region Overrides of ABrarerixProject

        public override object Clone()
        {
            return this.DeepClone();
        }

        /// <summary>
        /// Uses this instance's SortBy. Any value other than Guid or Name sorts by creation date.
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

        /// <summary>
        /// Only this instance's date is checked. When it is null, GUIDs are compared as strings.
        /// </summary>
        public int CompareTo(BrarerixEEPromProject other)
        {
            if (m_datecreation != null)
                return DateCreation.CompareTo(other.DateCreation);

            return GUID.CompareTo(other.GUID);
        }

        /// <summary>
        /// Removes the project's data folder under AppDataRootDirectory\EEPROM\GUID, then handles
        /// the metadata folder under AppSolutionMetaData. Exceptions are logged and give false.
        /// </summary>
        public override bool DeleteProjectDirectory()
        {
            try
            {

                string appsDbRootDir = Path.Combine(AppDBSettings.AppDataRootDirectory, "EEPROM", GUID);
                if (Directory.Exists(appsDbRootDir))
                {
                    Directory.Delete(appsDbRootDir, true);
                }

                appsDbRootDir = Path.Combine(AppDBSettings.AppSolutionMetaData, "EEPROM", GUID);
                if (Directory.Exists(appsDbRootDir))
                {

                    // The metadata folder is emptied and recreated only when it already existed. A
                    // missing one is left missing.
                    Directory.Delete(appsDbRootDir, true);

                    AppDataContext.CreateDirectory(appsDbRootDir);
                }

                return true;
            }
            catch (Exception exp)
            {
                BrarerixLogger.LogBook.LogEntry("EEPROM.Project(1)", exp, "");
            }

            return false;
        }

        public override EChargeConfigType GetChargeConfigurationType()
        {
            return EChargeConfigType.EEPROM;
        }

        /// <summary>
        /// The path is upper-cased and created if absent, so callers always receive an existing
        /// directory.
        /// </summary>
        public override string GetProjectDirectoryAbsolut()
        {
            string appsDbRootDir = Path.Combine(AppDBSettings.AppDataRootDirectory, "EEPROM", GUID);

            appsDbRootDir = appsDbRootDir.ToUpper();
            CreateDirectoryIfNoExists(appsDbRootDir);

            return appsDbRootDir;
        }

        public override string GetProjectDirectoryRelativ()
        {
            // Unlike the absolute path, this relative form has no GUID part.
            String directory = "APP" + "\\" + "EEPROM";
            return directory;
        }

        /// <summary>
        /// Per-GUID metadata folder, upper-cased and created on demand in the same way as the data
        /// folder.
        /// </summary>
        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            string appsDbRootDir = Path.Combine(AppDBSettings.AppSolutionMetaData, "EEPROM", GUID);

            appsDbRootDir = appsDbRootDir.ToUpper();
            CreateDirectoryIfNoExists(appsDbRootDir);

            return appsDbRootDir;
        }

        /// <summary>
        /// Passes AppDBSettings to the base helper that builds the metadata file name.
        /// </summary>
        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            return GetProjectMetaDataFileNameAbs(AppDBSettings);
        }

        #endregion

        #endregion

    }
}
