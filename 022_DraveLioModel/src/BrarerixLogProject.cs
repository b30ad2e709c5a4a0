/*
 * Defines the log project type. Its data lives in a LOG folder under the app data root, and its
 * metadata lives in a LOG folder under the solution metadata directory. It plots against charge
 * index, reports its GUID as its Uuid, and exposes a fixed pair of project items: configuration
 * and log. Projects sort by creation date when one is set and by GUID otherwise; as a comparer,
 * they use the field chosen in SortBy.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Charge;
using DraveLio.Interfaces.V1.Device;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.MDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.ViewModels.Chart;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    [DataContract(Name = "BrarerixLogProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixLogProject : ABrarerixProject, IComparable<BrarerixLogProject>, IComparer<BrarerixLogProject>, System.ICloneable
    {
        /// <summary>
        /// Sets charge-index plotting and the GUID; this constructor passes no creation date to the
        /// base.
        /// </summary>
        public BrarerixLogProject(IAppDBSettings settings, string guid) : base(settings)
        {
            XAxisLineChartPlotType = EChartXAxisPlotType.ChargeIndex;
            GUID = guid;
        }


        /// <summary>
        /// Chains to the first constructor, then stores the optional creation date. A null value
        /// keeps CompareTo ordering by GUID.
        /// </summary>
        public BrarerixLogProject(IAppDBSettings settings, DateTime? value, string guid) : this(settings, guid)
        {
            m_datecreation = value;
            GUID = guid;
        }

        public override int GroupId => 3;
        public override EProjectType ProjectType => EProjectType.BrarerixLogProject;

        /// <summary>
        /// Reads always return GUID, so for this project type Uuid and GUID are the same string.
        /// </summary>
        public override string Uuid
        {
            get { return GUID; }
            set
            {
                m_Uuid = value;
                OnNotifyPropertyChanged(nameof(Uuid));
            }
        }

    
        public override string ProjectConfDirectoryRelativ =>
            "LOG\\CONF";

       
        /// <summary>
        /// Config files are LOG\CONF\{GUID}.CON, using the .CON extension rather than the .PRJ used
        /// by the H42 project.
        /// </summary>
        public override string ConfileFileNameRelativ =>
            $"LOG\\CONF\\{GUID}.CON";
        
        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            // Uses the base helper with the current settings instead of building the path here.
            return GetProjectMetaDataFileNameAbs(AppDBSettings);
        }

        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            // The result is AppSolutionMetaData\LOG\GUID, uppercased and created if it is absent.
            var logMetaDataDirectory = Path.Combine(AppDBSettings.AppSolutionMetaData, "LOG", GUID);
            logMetaDataDirectory = logMetaDataDirectory.ToUpper();
            CreateDirectoryIfNoExists(logMetaDataDirectory);
            return  logMetaDataDirectory;

        }

        public override string GetProjectDirectoryAbsolut()
        {
            // Returns the shared LOG root under AppDataRootDirectory, not a folder for this GUID,
            // and creates it if it is missing.
            var logDirectory = Path.Combine(AppDBSettings.AppDataRootDirectory, "LOG");
            logDirectory = logDirectory.ToUpper();
            CreateDirectoryIfNoExists(logDirectory);
            return logDirectory;
        }

        /// <summary>
        /// Wipes the entire LOG data tree and the entire LOG metadata tree, recreating each as an
        /// empty folder, then calls CreateLogDataRePository. Exceptions are logged, and true is
        /// returned whether or not one occurred.
        /// </summary>
        public override bool DeleteProjectDirectory()
        {
            try
            {
                //Delete Charge Dir
                var directory = Path.Combine(AppDBSettings.AppDataRootDirectory, "LOG");
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, true);
                    // Recreated right away, so the LOG folder still exists afterwards, only empty.
                    AppDataContext.CreateDirectory(directory);
                }

                //Delete MetaData Dir
                directory = Path.Combine(AppDBSettings.AppSolutionMetaData, "LOG");
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, true);
                    AppDataContext.CreateDirectory(directory);
                }

                AppDBSettings.CreateLogDataRePository();
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Log.Project(1)", e, "");
            }

            return true;
        }

        public override string Name
        {
            get
            {
                // A null or empty name falls back to the localized log title, which is cached in
                // m_name.
                if (string.IsNullOrEmpty(m_name))
                {
                    m_name = Resources.TextLogProjectTitle;
                }
                return m_name;
            }

            set
            {
                m_name = value;
                OnNotifyPropertyChanged(nameof(Name));
            }
        }


        private DateTime? m_startLogTime;
        public DateTime? StartLogTime
        {
            get => m_startLogTime;
            set
            {
                m_startLogTime = value;
                OnNotifyPropertyChanged(nameof(StartLogTime));
            }
        }

        public override ObservableCollection<AProjectItem> ListeOfProjectItems
        {
            get
            {
                // Each read builds a new collection holding a configuration item and a log item,
                // so no two callers share an instance.
                var listeOfProjectItems = new ObservableCollection<AProjectItem>();
                listeOfProjectItems.Add(new ProjectDataItemConf());
                listeOfProjectItems.Add(new ProjectDataItemLOG());
                return listeOfProjectItems;
            }
            set
            {
                m_listeOfDummyObjects = value;
                OnNotifyPropertyChanged(nameof(ListeOfProjectItems));
            }
        }

        public override string ImagePath
        {
            // The getter returns a fixed pack URI pointing to the log icon in this assembly's
            // resources.
            get => "/DraveLio.Model;component/Resources/project-log-24x24.png";
            set
            {
                m_imageImagePathDefault = value;
                OnNotifyPropertyChanged(nameof(ImagePath));
            }
        }

        public override string ProjectColor =>
            "Blue";

        public int CompareTo(BrarerixLogProject other)
        {
            // Uses DateCreation when m_datecreation has a value, otherwise the GUID string order.
            // other must not be null.
            if (m_datecreation != null)
                return DateCreation.CompareTo(other.DateCreation);
            return GUID.CompareTo(other.GUID);
        }


        public int Compare(BrarerixLogProject project01, BrarerixLogProject project02)
        {
            // SortBy picks the key, and any other value falls back to creation date. String keys
            // use the culture-sensitive CompareTo.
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
            var clone = DeepClone(this);
            return clone;
        }

        public override string GetProjectDirectoryRelativ()
        {
            // The relative path is APP\LOG, while GetProjectDirectoryAbsolut builds on a LOG
            // folder directly under the data root.
            return "APP\\LOG";
        }

        public override EChargeConfigType GetChargeConfigurationType()
        {
            return EChargeConfigType.Log;
        }
    }
}
