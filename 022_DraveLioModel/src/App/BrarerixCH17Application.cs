/*
 * Application for CH17 devices. It holds the projects, tracks which CH17 device is connected and
 * selected, attaches imported images to charges and saves its state. GetAppStates and
 * FillAppStates map the app to and from a CH17AppStates DTO, which SerializeAppStatesAsJson writes
 * as JSON. The DataContract hooks stamp a creation date, prepare the trash list and clean up
 * imported images before reading, then delete the directories listed in ListProjectTrash after
 * reading. PublishAreMultipleDevicesConnectionDetectedFound scans the LibUsbDotNet registry and
 * raises MultipleUsbDevicesConnected when more than one matching device is present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml.Serialization;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.States;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using DraveLio.Model.Devices;
using DraveLio.Model.Extensions;
using DraveLio.Model.LogBook;
using DraveLio.Model.Projects;
using DraveLio.Model.Repository;
using DraveLio.Model.Settings;
using DraveLio.Model.States;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using File = System.IO.File;
using BrarerixLogger = DraveLio.Interfaces.V1.BrarerixLogger;

namespace DraveLio.Model.App
{
    /// <summary>
    /// KnownType lists the concrete types the DataContractSerializer may meet behind members
    /// declared by a base type.
    /// </summary>
    [DataContract(Name = "BrarerixCH17Application", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(BindableBase))]
    [KnownType(typeof(ABrarerixProject))]
    [KnownType(typeof(BrarerixSDCardProject))]
    [KnownType(typeof(BrarerixEEPromProject))]
    [KnownType(typeof(BrarerixLogBook))]
    [KnownType(typeof(MessReihe))]
    [KnownType(typeof(BrarerixDocument))]
    [KnownType(typeof(ChargeContainer))]
    [KnownType(typeof (EDataDisplayMode))]
    [KnownType(typeof(BrarerixLogProject))]
    [KnownType(typeof(BrarerixAppAxisSettings))]
    [KnownType(typeof(BrarerixDevice))]
    public class BrarerixCH17Application : ABrarerixApplication, ICH17Application
    {
        public const int MAX_PROJECT_FOLDER_EEPROM_CHARGES = 20;
        /// <summary>
        /// Backing field for the settings. Assignment goes through SetProperty, so bindings are
        /// told of the change.
        /// </summary>
        private IAppDBSettings m_BrarerixAppConfigData;

        public BrarerixCH17Application(string rootDirectory, string appDirectory)
        {
            // Built here because DataContract deserialization skips constructors; copies made by
            // DeepClone have the settings assigned afterwards.
            BrarerixAppConfigData = new CH17Settings(rootDirectory, appDirectory);
        }

        /// <summary>
        /// Null when there are no settings or when they are not ICH17AppDBSettings.
        /// </summary>
        public string AppConfigFile => (BrarerixAppConfigData as ICH17AppDBSettings)?.AppConfigFileName;

        public IBrarerixDevice CurrentConnectedDevice
        {
            get
            {
                return m_CurrentConnectedDevice;
            }
            set => SetProperty(ref m_CurrentConnectedDevice, value);
        }

        public string DateArchive => GetDateArchive();
        /// <summary>
        /// Empty text while no archive time is set; otherwise the time in the current culture's
        /// full date/time pattern "F".
        /// </summary>
        private string GetDateArchive()
        {
            string result = "";
            if (m_DateTimeArchive.HasValue)
            {
                result = DateTimeArchive.Value.ToString("F");
            }
            return result;
        }

        [XmlIgnore]
        public override IAppDBSettings BrarerixAppConfigData
        {
            get => m_BrarerixAppConfigData;
            protected set => SetProperty(ref m_BrarerixAppConfigData, value);
        }

        /// <summary>
        /// Created on first read, so the deserialization hooks that clean up images always find an
        /// instance.
        /// </summary>
        public ImportedImagesFromCH17 ImportedImagesFromCH17
        {
            get
            { 
                if(m_ImportedImagesFromCH17 == null)
                    m_ImportedImagesFromCH17 = new ImportedImagesFromCH17();

                return m_ImportedImagesFromCH17; 
            }

            set { m_ImportedImagesFromCH17 = value; }
        }

        /// <summary>
        /// The getter recomputes the state on every read and overwrites the field. A value set
        /// through the setter lasts only until the next read.
        /// </summary>
        public bool IsSelectedBrarerixDeviceConnected
        {
            get
            {
                return IsSelectedDevice();
            }

            set => SetProperty(ref m_isSelectedBrarerixDeviceConnected, value);
        }

        /// <summary>
        /// True only when the device manager has a CH17 USB device with a BrarerixDevice, that
        /// device equals Service.CurrentSelectedDeviceItem, and the manager reports it connected.
        /// Any exception, for example from a null selected item, is logged and leaves the result
        /// false.
        /// </summary>
        private bool IsSelectedDevice()
        {
            m_isSelectedBrarerixDeviceConnected = false;
            try
            {
                IBrarerixDevice connectedDevice = Service.DeviceManager?.UsbDeviceCH17?.BrarerixDevice;
                if (connectedDevice != null &&
                    Service.CurrentSelectedDeviceItem.Equals(connectedDevice) &&
                    Service.DeviceManager.IsCH17UsbDeviceConnected)
                {
                    m_isSelectedBrarerixDeviceConnected = true;
                }
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("IsSelectedBrarerixDeviceConnected(1)", ex, "");
            }

            return m_isSelectedBrarerixDeviceConnected;
        }

        public override bool IsZipArchivedAlreadyExtracted
        {
            get => m_IsZipArchivedAlreadyExtracted;
            set => SetProperty(ref m_IsZipArchivedAlreadyExtracted, value);
        }

        public override ILogBook Logbook
        {
            get => GetLogBook();
            protected set => SetProperty(ref m_gannlogbook, value);
        }

        /// <summary>
        /// Uses ?. on the settings, so a missing settings object gives a null log book instead of
        /// an exception. The book is created on the first read after a directory is known.
        /// </summary>
        private ILogBook GetLogBook()
        {
            if (m_gannlogbook == null)
            {
                if(!String.IsNullOrEmpty(BrarerixAppConfigData?.LogBookDirectory))
                    m_gannlogbook = new BrarerixLogBook(BrarerixAppConfigData.LogBookDirectory);
            }

            return m_gannlogbook;
        }

        /// <summary>
        /// Resolved from the settings service on every read and never cached here; VendorId works
        /// the same way.
        /// </summary>
        public int ProductId
        {
            get
            {
                var appSettingsService = DialogIoc.Instance.Resolve<IAppSettingsService>();
                return appSettingsService.ProductId;
            }
        }

        public override string RadBusyContent { get => m_RadBusyContent; set => SetProperty(ref m_RadBusyContent, value); }

        public TimeSpan SwUpdateCheckInterval
        {
            get => m_deviceCheckUpdateInterval;
            set => SetProperty(ref m_deviceCheckUpdateInterval, value);
        }

        public override string TextSelectedDeviceType
        {
            get
            {
                return Resources.TextSelectaCH17Device;
            }
        }

        public int VendorId
        {
            get
            {
                var appSettingsService = DialogIoc.Instance.Resolve<IAppSettingsService>();
                return appSettingsService.VendorId;
            }
        }
        public void AssociateImportedImagesToProjectOrCharge(BrarerixDocument datei)
        {
            // Both the project guid and the charge guid are required; otherwise nothing is looked
            // up.
            if (string.IsNullOrEmpty(datei?.ProjectGuid) || String.IsNullOrEmpty(datei?.ChargeGuid))
                return;

            try
            {
                ABrarerixCharge? charge = null;

                // The project guid is tested first, ignoring case, and then the memory name; the
                // first match wins. For example, a ProjectGuid of "LOG" picks the log project even
                // when Memory is "EEPROM". If nothing matches, charge stays null and no image is
                // added.
                if (!String.IsNullOrEmpty(datei?.ProjectGuid) && datei.ProjectGuid.ToLower().Equals("log"))
                {
                    charge = FindChargeByGuid(typeof(BrarerixLogProject), datei?.ProjectGuid, datei?.ChargeGuid) as ABrarerixCharge;
                }
                else if (!string.IsNullOrEmpty(datei?.ProjectGuid) && datei.ProjectGuid.ToLower().Equals("graph"))
                {
                    charge = FindChargeByGuid(typeof(BrarerixGraphProject), datei?.ProjectGuid, datei?.ChargeGuid) as ABrarerixCharge;
                }
                else if (!string.IsNullOrEmpty(datei?.Memory) && datei.Memory.ToUpper().Equals("EEPROM"))
                {
                    charge = FindChargeByGuid(typeof(BrarerixEEPromProject), datei?.ProjectGuid, datei?.ChargeGuid) as ABrarerixCharge;
                }
                else if (!string.IsNullOrEmpty(datei?.Memory) && datei.Memory.ToUpper().Equals("SDCARD"))
                {
                    charge = FindChargeByGuid(typeof(BrarerixSDCardProject), datei?.ProjectGuid, datei?.ChargeGuid) as ABrarerixCharge;
                }

                // The image path and the relative file name both take FileFullName, and the charge
                // stores the image through AddImageAssociatedToCharge.
                if (charge != null)
                {
                    //now add it to the list
                    var imageFile = new MessObjectImage();
                    imageFile.ImagePath = datei.FileFullName;
                    imageFile.ChargeGUID = datei.ChargeGuid;
                    imageFile.Description = datei.Description;
                    imageFile.ChargeGUID = datei.ChargeGuid;
                    imageFile.ImageFileNameRelativ = datei.FileFullName;
                    charge?.AddImageAssociatedToCharge(imageFile);
                }
            }
            catch(System.Exception ex)
            {
                // Errors from the lookup or from adding the image are logged and not rethrown, so
                // the caller gets no result either way.
                BrarerixLogger.LogBook.LogEntry("AssociateImported(10.07)", ex, "");
            }
        }

        public override void CreateAppGuidIfNull()
        {
            if (String.IsNullOrEmpty(GUID))
                CreateNewBrarerixAppGuid();
        }
        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            // The new app uses this app's PathAppDataFolder as its root directory, together with
            // the given app directory.
            return new BrarerixCH17Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override Task DeleteAllProjectsAndChargeXmlMetaDataAsync()
        {
            return Task.Run(
                () =>
                    {
                        // Acts on the application in AppDataContext. If that application is not a
                        // BrarerixCH17Application, the cast gives null and the repository receives
                        // null. If the repository resolves to null, nothing happens.
                        var projectRepo = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
                        projectRepo?.DeleteAllProjectsAndChargeXmlMetaData(AppDataContext.BrarerixApp as
                                                                       BrarerixCH17Application);

                        return;
                    });
        }

        /// <summary>
        /// Runs before the members are read. When the stream has no ListProjectTrash, the empty
        /// list survives, so CompleteDeserialization can count it. The image cleanups use whatever
        /// settings the instance holds at this point.
        /// </summary>
        [OnDeserializing]
        private void BeforeDeserialization(StreamingContext sc)
        {
            if(this != null && ListProjectTrash == null)
                this.ListProjectTrash = new List<string>();
            
            ImportedImagesFromCH17.CleanUpSavedImage(BrarerixAppConfigData);
            
            ImportedImagesFromCH17.CleanUpChargeImageFiles(BrarerixAppConfigData);
        }

        [OnSerializing]
        void BeforeSerializing(StreamingContext ctx)
        {
            // Stamps the current time so the written data always carries a creation date.
            if (!CreationDate.HasValue)
                CreationDate = DateTime.Now;
        }

        [OnDeserialized]
        void CompleteDeserialization(StreamingContext sc)
        {
            if (this == null)
                return;

            // Data written without a creation date gets the time of loading.
            if (!CreationDate.HasValue)
                CreationDate = DateTime.Now;

            //wir müssen aufräumen
            for (int i = 0; this != null && i < ListProjectTrash.Count; i++)
            {
                // Each listed path is deleted with the non-recursive Directory.Delete. A failure,
                // such as a directory that is not empty or no longer exists, is logged and the
                // loop moves on to the next path. The list itself is left unchanged.
                var path = ListProjectTrash[i];
                try
                {
                    Directory.Delete(path);
                }
                catch (System.Exception ex)
                {
                    // Failures are logged only when a log book can be created; otherwise they are
                    // dropped.
                    if (this != null && Logbook != null)
                        Logbook.LogEntry("BrarerixApplication._HookMethod().", ex, "");
                }
            }
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override bool Equals(object otherProject)
        {
            // Equality requires both apps to be CH17 apps with non-empty GUIDs, compared ignoring
            // case. For example, "ab12" equals "AB12", but an app with an empty GUID equals
            // nothing, itself included.
            if (otherProject is not BrarerixCH17Application proj)
            {
                return false;
            }

            if (String.IsNullOrEmpty(proj?.GUID))
                return false;

            if (String.IsNullOrEmpty(GUID))
                return false;

            return string.Equals(this.GUID, proj.GUID, StringComparison.OrdinalIgnoreCase);
        }

        public override void FillAppStates(AppStates state)
        {
            // Only a CH17AppStates is copied, including the solution name and the device used for
            // the solution. After that, a missing GUID is created.
            if (state is CH17AppStates CH17AppStates)
            {
                EnableDisplayStatistics = CH17AppStates.EnableDisplayStatistics;
                ActualProjectViewModus = CH17AppStates.ActualProjectViewModus;
                CommentsSolution = CH17AppStates.CommentsSolution;
                CreationDate = CH17AppStates.CreationDate;
                CurrentChargeUUID = CH17AppStates.CurrentChargeUUID;
                CurrentDeviceUsedForSolution = CH17AppStates.CurrentDeviceUsedForSolution;
                CurrentProjectUUID = CH17AppStates.CurrentProjectUUID;
                GUID = CH17AppStates.Guid;
                DateTimeArchive = CH17AppStates.DateTimeArchive;
                NameSolution = CH17AppStates.NameSolution;
            }

            this.CreateAppGuidIfNull();
        }

        /// <summary>
        /// The archive time is always stamped as now, not the stored DateTimeArchive. The device is
        /// carried over only when it is a BrarerixDevice; otherwise it becomes null.
        /// </summary>
        public override AppStates GetAppStates()
        {
            CreateAppGuidIfNull();

            return new CH17AppStates
            {
                Guid = this.GUID,
                DateTimeArchive = DateTime.Now,
                ActualProjectViewModus = ActualProjectViewModus,
                CommentsSolution = CommentsSolution,
                CreationDate = CreationDate,
                CurrentChargeUUID = CurrentChargeUUID,
                CurrentDeviceUsedForSolution = CurrentDeviceUsedForSolution as BrarerixDevice,
                CurrentProjectUUID = CurrentProjectUUID,
                EnableDisplayStatistics = EnableDisplayStatistics,
                NameSolution = NameSolution
            };
        }

        public override string GetConnectedDevice()
        {
            // Prefers the connected device's serial. When that is null or empty, it falls back to
            // the serial of Service's device used for the solution, and yields null if neither
            // exists.
            string result = CurrentConnectedDevice?.DeviceSerialNumber;
            result = string.IsNullOrEmpty(result)
                          ? Service?.CurrentDeviceUsedForSolution?.DeviceSerialNumber
                          : result;
            return result;
        }
        public override List<string> GetListBackupDirectories()
        {
            // Returns a new list holding the same three folder names on every call.
            return new List<string>
            {
                "APP",
                "App-Images",
                "App-MetaData"
            };
        }
        public List<ABrarerixProject> GetProjectsByType(params EProjectType[] listProjectTypes)
        {
            // Keeps the projects whose ProjectType is among the arguments, in their stored order;
            // calling it with no arguments gives an empty list.
            return this.BrarerixProjects.Where(elem => listProjectTypes.Contains(elem.ProjectType)).ToList();
        }

        public event EventHandler<MultiUsbDeviceConnectedEventArgs>? MultipleUsbDevicesConnected;

        /// <summary>
        /// Raises the event only when a handler is attached; the USB scan below calls it.
        /// </summary>
        protected void OnMultipleUsbDevicesConnectionDetected(MultiUsbDeviceConnectedEventArgs e)
        {
            this.MultipleUsbDevicesConnected?.Invoke(this, e);
        }

        public bool PublishAreMultipleDevicesConnectionDetectedFound(int vendorId, int productId)
        {
            List<UsbRegistry> availableSerialPorts;
            // The flag is reset before the scan, so it reflects only this call.
            AreMultiplePelnonoUsbDevicesConnected = false;
            bool result = false;
            // Matches every registered LibUsbDotNet device whose VID and PID both equal the given
            // values.
            var usbDevices =
                from device in UsbDevice.AllDevices
                where device.Vid == vendorId
                where device.Pid == productId
                select device;

            var serialDevices = new List<UsbRegistry>();
            foreach (var device in usbDevices)
            {
                serialDevices.Add(device);
            }

            availableSerialPorts = serialDevices;
            AreMultiplePelnonoUsbDevicesConnected = availableSerialPorts.Count > 1;

            // For example, two matching devices give a count of 2, so the flag and the result
            // become true and the event carries both registry entries. With zero or one device,
            // none of this happens.
            if (availableSerialPorts.Count > 1)
            {
                string message =
                    $"The Application has Detected more than one USB Device Connected {DateTime.Now.ToString()}";
                OnMultipleUsbDevicesConnectionDetected(
                    new MultiUsbDeviceConnectedEventArgs(DateTime.Now, message, availableSerialPorts));
                result = true;
            }

            return result;
        }

        public override void SerializeAppStatesAsJson(string fileNameAbsolutIn = "")
        {
            // The helper resolves the target path, and the JSON of GetAppStates overwrites any
            // file already there.
            string fileNameAbsoulte = this.SerializerHelperFcn(fileNameAbsolutIn);

            string json = SerializerUtils.JsonSerializer<CH17AppStates>(this.GetAppStates() as CH17AppStates);
            // serialize JSON directly to a file
            File.WriteAllText(fileNameAbsoulte, json);
        }

        /// <summary>
        /// Deep copy by a DataContract round trip through memory, with the types of the projects
        /// held as known types (the graph project is not listed above). The settings are not part
        /// of the contract, so they are shared by reference rather than copied.
        /// </summary>
        protected override ABrarerixApplication DeepClone(ABrarerixApplication app)
        {
            // The root contract is always BrarerixCH17Application, whatever the runtime type of
            // app.
            DataContractSerializer ser = new DataContractSerializer(typeof(BrarerixCH17Application), app.BrarerixProjects.Select(project => project.GetType()).Distinct());

            MemoryStream memoryStream = new MemoryStream();

            ser.WriteObject(memoryStream, app);
            // Rewinds so ReadObject reads from the start of the data just written.
            memoryStream.Position = 0;

            var result = (BrarerixCH17Application)ser.ReadObject(memoryStream);
            result.BrarerixAppConfigData = this.BrarerixAppConfigData;
            return result;
        }

        /// <summary>
        /// Directory paths that CompleteDeserialization deletes after each load; serialized as a
        /// data member with Order 1.
        /// </summary>
        [DataMember(Name = "ListProjectTrash", Order = 1)]
        public List<string> ListProjectTrash
        {
            get { return m_listProjectsTrash; }
            set { m_listProjectsTrash = value; }
        }
    }
}
