/*
 * Represents the H42 edition of the application. It owns the H42 device manager, the H42 database
 * settings built in the constructor, and a log book created on first use. Application state moves
 * through H42AppStates: GetAppStates snapshots the solution fields and known devices, and
 * SerializeAppStatesAsJson writes that snapshot to a file. FillAppStates copies a snapshot back
 * and adds its devices to the manager. Both state methods make sure a GUID exists, and DeepClone
 * copies the object through a DataContractSerializer round trip while keeping the same settings
 * object.
 */
using DraveLio.H42UartSerialCom;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Core;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.H42Device;
using DraveLio.Interfaces.V1.ICompanies;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.States;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.DevicesComp;
using DraveLio.Model.Extensions;
using DraveLio.Model.H42;
using DraveLio.Model.LogBook;
using DraveLio.Model.Repository;
using DraveLio.Model.States;
using DraveLio.Model.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DraveLio.Core.Resources;
using DraveLio.Model.Ninject;
using DraveLio.Model.Repository.DeleteService;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model.Commands;
using System.Runtime.Serialization;
using System.IO.Compression;
using DraveLio.Model.ViewModel;
using DraveLio.Model.Commands;
using DraveLio.Model.MessDaten;

namespace DraveLio.Model
{
    [DataContract(Name = "BrarerixH42Application", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(BindableBase))]
    [KnownType(typeof(ABrarerixProject))]
    [KnownType(typeof(BrarerixSDCardProject))]
    [KnownType(typeof(BrarerixEEPromProject))]
    [KnownType(typeof(LogBook.BrarerixLogBook))]
    [KnownType(typeof(MessReihe))]
    [KnownType(typeof(BrarerixDocument))]
    [KnownType(typeof(ChargeContainer))]
    [KnownType(typeof(EDataDisplayMode))]
    [KnownType(typeof(BrarerixLogProject))]
    [KnownType(typeof(BrarerixAppAxisSettings))]
    [KnownType(typeof(DevicesComp.BrarerixDevice))]
    public class BrarerixH42Application : ABrarerixApplication, IH42Application
    {
        /// <summary>
        /// Created along with the application and exposed read-only. Its device list and firmware
        /// check time are what GetAppStates and FillAppStates carry.
        /// </summary>
        public H42DeviceManager H42DeviceManager { get; } = new H42DeviceManager();

        public BrarerixH42Application(string rootDirectory, string appDirectory)
        {
            // Both directories go straight into the H42 settings, which supply the config file
            // name and log book directory used below.
            BrarerixAppConfigData = new H42AppDBSettings(rootDirectory, appDirectory);
        }

        public override List<string> GetListBackupDirectories()
        {
            // Only the H42 folder is named for backup.
            var productListe = new List<string> { "H42" };
            return productListe;
        }

        /// <summary>
        /// Excluded from XML serialization. DeepClone assigns it explicitly after its round trip.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override IAppDBSettings BrarerixAppConfigData { get; protected set; }

        public override string RadBusyContent { get => m_RadBusyContent;
            set => SetProperty(ref m_RadBusyContent, value);
        }

        public override string TextSelectedDeviceType =>
            DraveLio.Core.Resources.Resources.TextSelectH42DeviceHeader;

        public override string AppConfigFile
        {
            get { return BrarerixAppConfigData.AppConfigFileName; }
        }

        public override ILogBook Logbook
        {
            get
            {
                // The log book is created on first read, and only when LogBookDirectory is
                // non-empty. Otherwise null is returned and creation is tried again on the next
                // read.
                if (m_gannlogbook == null)
                {
                    if (!string.IsNullOrEmpty(BrarerixAppConfigData.LogBookDirectory))
                        m_gannlogbook = new BrarerixLogBook(BrarerixAppConfigData.LogBookDirectory);
                }
                return m_gannlogbook;
            }
            protected set { SetProperty(ref m_gannlogbook, value); }
        }

        public override Task DeleteAllProjectsAndChargeXmlMetaDataAsync()
        {
            // Runs on the thread pool and does nothing when the repository is not registered. The
            // repository is given the global AppDataContext.BrarerixApp, which need not be this
            // instance.
            return Task.Run(() =>
                {
                    var serviceMeta = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
                    if (serviceMeta == null) return;
                    serviceMeta.DeleteAllProjectsAndChargeXmlMetaData(AppDataContext.BrarerixApp as ABrarerixApplication);
                }
            );
        }

        public override void SerializeAppStatesAsJson(string fileNameAbsolutIn = "")
        {
            // SerializerHelperFcn turns the optional argument into the target path; an existing
            // file there is overwritten.
            var fileName = SerializerHelperFcn(fileNameAbsolutIn);

            //serialize
            //----------------------------------
            var states = GetAppStates() as H42AppStates;
            // GetAppStates in this class builds an H42AppStates, so the as cast keeps the object.
            var jsonString = DraveLio.Interfaces.V1.Utilities.SerializerUtils.JsonSerializer(states);

            //Save to file
            //-----------------------------
            File.WriteAllText(fileName, jsonString);
        }

        public override void CreateAppGuidIfNull()
        {
            if (string.IsNullOrEmpty(GUID))
            {
                CreateNewBrarerixAppGuid();
            }
        }

        /// <summary>
        /// Writes app into a memory stream and reads it back as a new BrarerixH42Application. The
        /// clone then gets this instance's settings object, not app's, so original and copy share
        /// one IAppDBSettings.
        /// </summary>
        protected override ABrarerixApplication DeepClone(ABrarerixApplication app)
        {
            var serializer = new DataContractSerializer(typeof(BrarerixH42Application));
            var memStream = new MemoryStream();
            serializer.WriteObject(memStream, app);
            memStream.Position = 0;
            var deserializedPerson = (BrarerixH42Application)serializer.ReadObject(memStream);
            deserializedPerson.BrarerixAppConfigData = BrarerixAppConfigData;
            return deserializedPerson;

        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            // The new application uses this one's PathAppDataFolder as its root; no state is
            // copied.
            var app = new BrarerixH42Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
            return app;
        }

        /// <summary>
        /// Returns H42- plus the USB device serial number, or H42- plus the app GUID when the
        /// serial is null or empty. For example, serial 12345 gives H42-12345.
        /// </summary>
        public override string GetConnectedDevice()
        {
            var serialPort = Service.DeviceManager.UsbDeviceSerialPort;
            var usbDeviceSerialNumber = serialPort.DeviceSerialNumber;
            usbDeviceSerialNumber = string.IsNullOrEmpty(usbDeviceSerialNumber)
                ? GUID
                : usbDeviceSerialNumber;
            usbDeviceSerialNumber = "H42" + "-"+usbDeviceSerialNumber;
            return usbDeviceSerialNumber;
        }

        public override AppStates GetAppStates()
        {
            // Runs first so that a missing GUID is created before it is copied into the snapshot.
            CreateAppGuidIfNull();
            var state = new H42AppStates()
            {
                Guid = GUID,
                DateTimeArchive = DateTime.Now,
                ActualProjectViewModus = ActualProjectViewModus,
                CommentsSolution = CommentsSolution,
                CreationDate = CreationDate,
                CurrentChargeUUID = CurrentChargeUUID,
                CurrentProjectUUID = CurrentProjectUUID,
                EnableDisplayStatistics = EnableDisplayStatistics,
                NameSolution = NameSolution,
                CheckH42FirmwareDateTime = H42DeviceManager.CheckH42FirmwareDateTime
            };

            // Devices are copied as DTOs that hold only serial number and firmware version.
            H42DeviceManager.H42Devices.ForEach(device=> state.H42Devices.Add( 
                new H42DeviceDto(){
                    FirmwareVersion = device.FirmwareVersion,
                    SerialNumber = device.SerialNumber}));

            return state;
        }

        public override void FillAppStates(AppStates state)
        {
            // Only an H42AppStates is applied. Any other state object leaves the properties
            // untouched, though the GUID check at the end still runs.
            if ((state is H42AppStates hydrate))
            {
                EnableDisplayStatistics = hydrate.EnableDisplayStatistics;
                ActualProjectViewModus = hydrate.ActualProjectViewModus;
                CommentsSolution = hydrate.CommentsSolution;
                CreationDate = hydrate.CreationDate;
                CurrentChargeUUID = hydrate.CurrentChargeUUID;
                CurrentProjectUUID = hydrate.CurrentProjectUUID;
                GUID = hydrate.Guid;
                DateTimeArchive = hydrate.DateTimeArchive;
                NameSolution = hydrate.NameSolution;
                H42DeviceManager.CheckH42FirmwareDateTime = hydrate.CheckH42FirmwareDateTime;
                // Each stored device is passed to AddDevice without clearing the manager first;
                // AddDevice decides how duplicates are handled.
                hydrate.H42Devices.ForEach(device => H42DeviceManager.AddDevice(new Model.H42.H42Device()
                {
                    SerialNumber = device.SerialNumber,
                    FirmwareVersion = device.FirmwareVersion
                }));
            }

            // Runs after hydration, so a snapshot with an empty Guid still leaves the app with
            // one.
            CreateAppGuidIfNull();
        }
    }
}
