/*
 * Holds the CH17 application model: its config settings, projects, device state and the state
 * snapshots that are saved. The constructor builds a BrarerixCH17AppDBSettings for the given
 * roots. The DataContract hooks keep the trash list, the recent-projects list and the creation
 * date consistent when the object is written and read back. GetAppStates and FillAppStates move a
 * subset of fields through CH17AppStates, which SerializeAppStatesAsJson writes as JSON. The
 * device members combine the injected services with a LibUsbDotNet scan, which raises
 * MultipleUsbDevicesConnected when more than one matching device is attached.
 */
namespace DraveLio.Model
{
    using Interfaces.V1;
    using Interfaces.V1.LogBook;
    using Interfaces.V1.Model;
    using LibUsbCom;
    using LibUsbDotNet;
    using LibUsbDotNet.Main;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using Interfaces.V1.Ninjects;
    using Interfaces.V1.Services;
    using Interfaces.V1.States;
    using LogBook;
    using Repository;
    using States;
    using Extensions;
    using Interfaces.V1.Utilities;
    using Interfaces.V1.BrarerixDevice;
    using Interfaces.V1.Enums;

    /// <summary>
    /// The KnownType list lets DataContractSerializer resolve the project, charge, logbook and
    /// device subtypes that appear under base-typed members.
    /// </summary>
    [DataContract(Name = "BrarerixCH17Application", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(Interfaces.V1.ViewModels.BindableBase))]
    [KnownType(typeof(ABrarerixProject))]
    [KnownType(typeof(BrarerixSDCardProject))]
    [KnownType(typeof(BrarerixEEPromProject))]
    [KnownType(typeof(BrarerixLogBook))]
    [KnownType(typeof(MessReihe))]
    [KnownType(typeof(BrarerixDocument))]
    [KnownType(typeof(ChargeContainer))]
    [KnownType(typeof(Interfaces.V1.Enums.EDataDisplayMode))]
    [KnownType(typeof(BrarerixLogProject))]
    [KnownType(typeof(BrarerixAppAxisSettings))]
    [KnownType(typeof(DevicesComp.BrarerixDevice))]
    public class BrarerixCH17Application : ABrarerixApplication, ICH17Application
    {
        /// <summary>
        /// Upper bound of EEPROM charges across all EEPROM projects of the app;
        /// BrarerixEEPromProject.MaximumChargeCount derives its remaining capacity from it.
        /// </summary>
        public const int MAX_PROJECT_FOLDER_EEPROM_CHARGES = 20;
        /// <summary>
        /// This value carries no DataMember, so it is never serialized. Every deserialized or
        /// cloned instance has to get it assigned again.
        /// </summary>
        private IAppDBSettings m_BrarerixAppConfigData;

        public BrarerixCH17Application(string rootDirectory, string appDirectory)
        {
            BrarerixAppConfigData = new BrarerixCH17AppDBSettings(rootDirectory, appDirectory);
        }

        [XmlIgnore]
        public override IAppDBSettings BrarerixAppConfigData
        {
            get => m_BrarerixAppConfigData;
            protected set => SetProperty(ref m_BrarerixAppConfigData, value);
        }


        public override string TextSelectedDeviceType => Core.Resources.Resources.TextSelectaCH17Device;

        public override string AppConfigFile
        {
            get
            {
                var configFileName = BrarerixAppConfigData.AppConfigFileName;
                return configFileName;
            }
        }


        /// <summary>
        /// The logbook is created lazily on the first read. If LogBookDirectory is empty, the
        /// getter returns null until a value is set.
        /// </summary>
        public override ILogBook Logbook
        {
            get
            {
                if (m_gannlogbook == null)
                {
                    if (!string.IsNullOrEmpty(BrarerixAppConfigData.LogBookDirectory))
                        m_gannlogbook = new BrarerixLogBook(BrarerixAppConfigData.LogBookDirectory);
                }

                return m_gannlogbook;
            }
            protected set
            {
                base.SetProperty(ref m_gannlogbook, value);
            }
        }

        /// <summary>
        /// The work runs on the thread pool. If the repository cannot be resolved, nothing happens.
        /// The app passed along is the global AppDataContext.BrarerixApp, not necessarily this
        /// instance.
        /// </summary>
        public override Task DeleteAllProjectsAndChargeXmlMetaDataAsync()
        {
            return Task.Run(() =>
            {
                var metaService = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
                metaService?.DeleteAllProjectsAndChargeXmlMetaData(AppDataContext.BrarerixApp as BrarerixCH17Application);
            });
        }

        /// <summary>
        /// A GUID is generated only when the current one is null or empty. An existing GUID is
        /// never replaced.
        /// </summary>
        public override void CreateAppGuidIfNull()
        {
            if (string.IsNullOrEmpty(GUID))
            {
                CreateNewBrarerixAppGuid();
            }

        }

        /// <summary>
        /// Makes a deep copy by writing the app to a memory stream with DataContractSerializer and
        /// reading it back. The stream position is reset to 0 between the write and the read.
        /// </summary>
        protected override ABrarerixApplication DeepClone(ABrarerixApplication app)
        {
            var dcs = new DataContractSerializer(typeof(BrarerixCH17Application));
            using (var ms = new MemoryStream())
            {
                dcs.WriteObject(ms, app);
                ms.Position = 0;
                var item = (BrarerixCH17Application)dcs.ReadObject(ms);
                // The settings object is not part of the contract, so the clone would come back
                // without it. The clone is given this instance's settings by reference.
                item.BrarerixAppConfigData = BrarerixAppConfigData; // Copy runtime config aus
                return item;
            }
        }

        /// <summary>
        /// Both GUIDs must be present. The project type is then chosen in order: a ProjectGuid of
        /// "log" or "graph" (any case) comes first, and after that Memory of "EEPROM" or "SDCARD"
        /// (any case). If nothing matches or no charge is found, nothing is added. For example,
        /// ProjectGuid "abc" with Memory "sdcard" searches the SD card projects.
        /// </summary>
        public void AssociateImportedImagesToProjectOrCharge(BrarerixDocument datei)
        {
            if (string.IsNullOrEmpty(datei?.ProjectGuid) || string.IsNullOrEmpty(datei?.ChargeGuid))
                return;
            try
            {
                ABrarerixCharge actualCharge = null;

                //Projekttyp erkennen
                if (!string.IsNullOrEmpty(datei?.ProjectGuid) && datei.ProjectGuid.ToLower().Equals("log"))
                    actualCharge = FindChargeByGuid(typeof(BrarerixLogProject), datei?.ProjectGuid, datei?.ChargeGuid) as
                        ABrarerixCharge;
                else if (!string.IsNullOrEmpty(datei?.ProjectGuid) && datei.ProjectGuid.ToLower().Equals("graph"))
                    actualCharge = FindChargeByGuid(typeof(BrarerixGraphProject), datei?.ProjectGuid, datei?.ChargeGuid) as
                        ABrarerixCharge;
                else if (!string.IsNullOrEmpty(datei?.Memory) && datei.Memory.ToUpper().Equals("EEPROM"))
                    actualCharge = FindChargeByGuid(typeof(BrarerixEEPromProject), datei?.ProjectGuid, datei?.ChargeGuid) as
                        ABrarerixCharge;
                else if (!string.IsNullOrEmpty(datei?.Memory) && datei.Memory.ToUpper().Equals("SDCARD"))
                {
                    actualCharge = FindChargeByGuid(typeof(BrarerixSDCardProject), datei?.ProjectGuid, datei?.ChargeGuid) as
                        ABrarerixCharge;
                }

                // The image entry uses the document's full file name both as its path and as its
                // relative name.
                if (actualCharge != null)
                {
                    var txtbody = new MessObjectImage();
                    txtbody.ImagePath = datei.FileFullName;
                    txtbody.ChargeGUID = datei.ChargeGuid;
                    txtbody.Description = datei.Description;
                    txtbody.ChargeGUID = datei.ChargeGuid;
                    txtbody.ImageFileNameRelativ = datei.FileFullName;
                    actualCharge?.AddImageAssociatedToCharge(txtbody);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a bad import does not stop the
                // caller.
                AppDataContext.LogBook.LogEntry("AssociateImported(10.07)", ex, "");
            }
        }

        /// <summary>
        /// Raised through OnMultipleUsbDevicesConnectionDetected when the USB scan finds more than
        /// one device with the configured vendor and product IDs.
        /// </summary>
        public event EventHandler<MultiUsbDeviceConnectedEventArgs> MultipleUsbDevicesConnected;

        /// <summary>
        /// Identity is the GUID alone, compared case-insensitively. If either side's GUID is
        /// missing, or the other object is not a CH17 application, the result is false.
        /// </summary>
        public override bool Equals(object otherProject)
        {
            var app = otherProject as BrarerixCH17Application;
            if (string.IsNullOrEmpty(app?.GUID))
            {
                return false;
            }

            if (string.IsNullOrEmpty(GUID))
            {
                return false;
            }

            return string.Equals(GUID, app.GUID, StringComparison.OrdinalIgnoreCase);
        }

        #region Override OnSerializing/Serialized

        /// <summary>
        /// Stamps the current time as the creation date before writing if none is set, so saved
        /// apps always carry one.
        /// </summary>
        [OnSerializing]
        private void BeforeSerializing(StreamingContext ctx)
        {
            if (!CreationDate.HasValue)
            {
                CreationDate = DateTime.Now;
            }
        }

        /// <summary>
        /// Constructors do not run during DataContract deserialization. The trash list is therefore
        /// created here, so CompleteDeserialization can iterate it even when the data has no
        /// ListProjectTrash element.
        /// </summary>
        [OnDeserializing]
        private void BeforeDeserialization(StreamingContext sc)
        {
            if (this != null)
            {
                if (ListProjectTrash == null)
                {
                    ListProjectTrash = new List<string>();
                }
            }

            ImportedImagesFromCH17.CleanUpSavedImage(BrarerixAppConfigData);
            ImportedImagesFromCH17.CleanUpChargeImageFiles(BrarerixAppConfigData);
        }

        /// <summary>
        /// Runs after all members have been read. It rebuilds the runtime recent-projects list,
        /// fills in a missing creation date and tries to remove the directories queued in the trash
        /// list.
        /// </summary>
        [OnDeserialized]
        private void CompleteDeserialization(StreamingContext sc)
        {
            if (this == null) return;
            // MaxSizeRecentProjects is set to 5 only when the collection had to be created here.
            if (OpenedProjects == null)
            {
                OpenedProjects = new ObservableCollection<ABrarerixProject>();
                MaxSizeRecentProjects = 5;
            }

            // Only projects flagged IsRecentOpen are added to OpenedProjects, in the order of
            // BrarerixProjects.
            foreach (ABrarerixProject project in BrarerixProjects)
            {
                if (project.IsRecentOpen)
                   OpenedProjects.Add(project);    
            }

            
            if (!CreationDate.HasValue)
            {
                CreationDate = DateTime.Now;
            }

            if (this != null)
            {
                foreach (string toDelete in ListProjectTrash)
                {
                    try
                    {
                        // The delete is not recursive, so it throws for a directory that is
                        // missing or not empty. Each failure is logged, and the loop continues
                        // with the next entry.
                        Directory.Delete(toDelete);
                    }
                    catch (Exception ex)
                    {
                        if (this != null && Logbook != null)
                            Logbook.LogEntry("BrarerixApplication._HookMethod().", ex, "");
                    }
                }
            }
        }

        #endregion Override OnSerializing/Serialized



        /// <summary>
        /// Returns the first SD card project whose GUID equals guidNew exactly (case-sensitive), or
        /// null.
        /// </summary>
        private ABrarerixProject GetAnAlreadyExistingProjectItem(ABrarerixProject project, string guidNew)
        {
            ABrarerixProject item =
                (from elem in BrarerixProjects
                 where elem != null
                 where elem.GetType() == typeof(BrarerixSDCardProject) &&
                     elem.GUID == guidNew
                 select elem).FirstOrDefault();

            return item;
        }

        /// <summary>
        /// Serialized first among the members (Order 1). It holds the directory paths that are
        /// deleted after the next load.
        /// </summary>
        [DataMember(Name = "ListProjectTrash", Order = 1)]
        public List<string> ListProjectTrash
        {
            get
            {
                return m_listProjectsTrash;
            }
            set
            {
                m_listProjectsTrash = value;
            }
        }

        #region ICH17Application


        public TimeSpan SwUpdateCheckInterval
        {
            get => m_deviceCheckUpdateInterval;
            set => SetProperty(ref m_deviceCheckUpdateInterval, value);
        }

        /// <summary>
        /// The getter computes the value again on every read and overwrites the backing field
        /// without raising a change notification. It is true only if the CH17 device exists, equals
        /// the currently selected item, and the device manager reports it connected. Any exception
        /// is logged and gives false.
        /// </summary>
        public bool IsSelectedBrarerixDeviceConnected
        {
            get
            {
                m_isSelectedBrarerixDeviceConnected = false;
                try
                {
                    m_isSelectedBrarerixDeviceConnected = Service.DeviceManager?.UsbDeviceCH17.BrarerixDevice != null &&
                            (Service.CurrentSelectedDeviceItem.Equals(Service.DeviceManager?.UsbDeviceCH17.BrarerixDevice) &&
                            Service.DeviceManager.IsCH17UsbDeviceConnected);
                }
                catch (Exception ex)
                {
                    AppDataContext.LogBook.LogEntry("IsSelectedBrarerixDeviceConnected(1)", ex, "");
                }

                return m_isSelectedBrarerixDeviceConnected;
            }
            set
            {
                SetProperty(ref m_isSelectedBrarerixDeviceConnected, value);
            }
        }

        /// <summary>
        /// Gives an empty string, or the archive time in the current culture's full date/time
        /// pattern ("F").
        /// </summary>
        public string DateArchive
        {
            get
            {
                string retVal = "";
                if (m_dateZipped != null)
                    retVal = DateTimeArchive.Value.ToString("F");

                return retVal;
            }
        }

        /// <summary>
        /// Takes a snapshot from GetAppStates, serializes it to JSON and overwrites the target file
        /// completely. The path comes from SerializerHelperFcn, based on the optional argument.
        /// </summary>
        public override void SerializeAppStatesAsJson(string fileNameAbsolutIn = "")
        {
            var fileName = SerializerHelperFcn(fileNameAbsolutIn);
            var appStates = GetAppStates() as CH17AppStates;
            string serializerString = SerializerUtils.JsonSerializer(appStates);
            File.WriteAllText(fileName, serializerString);
        }

        /// <summary>
        /// Both IDs are resolved from the settings service on every read, not cached.
        /// </summary>
        public int VendorId => DialogIoc.Instance.Resolve<IAppSettingsService>().VendorId;
        public int ProductId => DialogIoc.Instance.Resolve<IAppSettingsService>().ProductId;

        /// <summary>
        /// The flag is reset first, so it reflects only this scan. For example, two attached
        /// devices with a matching VID and PID set the flag, raise the event with both registry
        /// entries and return true. One device or none returns false and raises no event.
        /// </summary>
        public bool PublishAreMultipleDevicesConnectionDetectedFound(int vendorId, int productId)
        {
            AreMultiplePelnonoUsbDevicesConnected = false;
            bool ret = false;

            var pelnonoDevices =
                UsbDevice.AllDevices.Where(device => device.Vid == vendorId)
                .Where(device => device.Pid == productId);

            List<UsbRegistry> allnclDevices = new List<UsbRegistry>();
            foreach (var pelnonoDevice in pelnonoDevices)
            {
                allnclDevices.Add(pelnonoDevice);
            }

            AreMultiplePelnonoUsbDevicesConnected = allnclDevices.Count > 1 ? true : false;

            if (allnclDevices.Count > 1)
            {
                var message = string.Format("The Application has Detected more than one USB Device Connected {0}",
                    DateTime.Now.ToString());
                OnMultipleUsbDevicesConnectionDetected(new MultiUsbDeviceConnectedEventArgs(DateTime.Now, message,
                    allnclDevices));
                ret = true;
            }

            return ret;

        }

        protected void OnMultipleUsbDevicesConnectionDetected(MultiUsbDeviceConnectedEventArgs e)
        {
            MultipleUsbDevicesConnected?.Invoke(this, e);
        }

        public bool IsZipArchivedAlreadyExtracted
        {
            get => m_IsZipArchivedAlreadyExtracted;
            set => SetProperty(ref m_IsZipArchivedAlreadyExtracted, value);
        }

        /// <summary>
        /// Created on first access, so the deserialization hooks can call its cleanup methods
        /// without a null check.
        /// </summary>
        public ImportedImagesFromCH17 ImportedImagesFromCH17
        {
            get
            {
                if (m_ImportedImagesFromCH17 == null)
                    m_ImportedImagesFromCH17 = new ImportedImagesFromCH17();
                return m_ImportedImagesFromCH17;
            }
            set => m_ImportedImagesFromCH17 = value;
        }

        public IBrarerixDevice CurrentConnectedDevice
        {
            get => m_CurrentConnectedDevice;
            set => SetProperty(ref m_CurrentConnectedDevice, value);
        }

        public override string RadBusyContent
        {
            get => m_RadBusyContent;
            set => SetProperty(ref m_RadBusyContent, value);
        }
        /// <summary>
        /// Filters by ProjectType membership. Calling it with no arguments returns an empty list.
        /// </summary>
        public List<ABrarerixProject> GetProjectsByType(params EProjectType[] listProjectTypes)
        {
            var list = BrarerixProjects.Where(elem => listProjectTypes.Contains(elem.ProjectType)).ToList();
            return list;
        }
        #endregion ICH17Application


        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        /// <summary>
        /// "APP" and "AppMetaData" match AppDirectory and AppMetaDataRelativPath in the settings
        /// class.
        /// </summary>
        public override List<string> GetListBackupDirectories()
        {
            var list = new List<string>
            {
                "APP",
                "AppImage",
                "AppMetaData"
            };
            return list;
        }

        /// <summary>
        /// Builds a fresh, empty app under this app's data folder. No project data is copied,
        /// unlike DeepClone.
        /// </summary>
        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            BrarerixCH17Application app = new BrarerixCH17Application(BrarerixAppConfigData.PathAppDataFolder,appDirectory);
            return app;
        }

        /// <summary>
        /// The GUID is ensured first, so every snapshot carries an identity. DateTimeArchive is
        /// stamped with the current time, not copied from the app.
        /// </summary>
        public override AppStates GetAppStates()
        {
            CreateAppGuidIfNull();
            var states = new CH17AppStates()
            {
                Guid = GUID,
                DateTimeArchive = DateTime.Now,
                ActualProjectViewModus = ActualProjectViewModus,
                CommentsSolution = CommentsSolution,
                CreationDate = CreationDate,
                CurrentChargeUUID = CurrentChargeUUID,
                CurrentDeviceUsedForSolution = CurrentDeviceUsedForSolution as DevicesComp.BrarerixDevice,
                CurrentProjectUUID = CurrentProjectUUID,
                EnableDisplayStatistics = EnableDisplayStatistics,
                NameSolution = NameSolution
            };
            return states;
        }

        /// <summary>
        /// Only a CH17AppStates argument is copied, field by field. With any other type nothing is
        /// restored, but a missing GUID is still generated.
        /// </summary>
        public override void FillAppStates(AppStates state)
        {
            if (state is CH17AppStates ch17AppStates)
            {
                EnableDisplayStatistics = ch17AppStates.EnableDisplayStatistics;
                ActualProjectViewModus = ch17AppStates.ActualProjectViewModus;
                CommentsSolution = ch17AppStates.CommentsSolution;
                CreationDate = ch17AppStates.CreationDate;
                CurrentChargeUUID = ch17AppStates.CurrentChargeUUID;
                CurrentDeviceUsedForSolution = ch17AppStates.CurrentDeviceUsedForSolution;
                CurrentProjectUUID = ch17AppStates.CurrentProjectUUID;
                GUID = ch17AppStates.Guid;
                DateTimeArchive = ch17AppStates.DateTimeArchive;
                NameSolution = ch17AppStates.NameSolution;
            }
            // If the restored GUID is empty, a new one is created here. Snapshots written by
            // GetAppStates therefore always keep their original GUID.
            CreateAppGuidIfNull();
        }

        /// <summary>
        /// Prefers the serial number of the live connected device. It falls back to the service's
        /// solution device, and it can still return null.
        /// </summary>
        public override string GetConnectedDevice()
        {
            string ret = CurrentConnectedDevice?.DeviceSerialNumber;
            ret = string.IsNullOrEmpty(ret) ? Service?.CurrentDeviceUsedForSolution?.DeviceSerialNumber : ret;
            return ret;
        }
    }
}
