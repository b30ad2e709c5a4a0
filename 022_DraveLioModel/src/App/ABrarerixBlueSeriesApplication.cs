/*
 * Base for the Blue-series applications, which keep H42 devices in a serial USB device manager
 * alongside the usual app state. GetAppStates copies the app fields and each known device into a
 * BlueSeriesAppStates DTO, and SerializeAppStatesAsJson writes that DTO to disk. FillAppStates
 * does the reverse and rebuilds H42Device entries from the DTOs. GetAppStates ensures a GUID
 * before copying, and FillAppStates after copying. DeepClone copies an instance by a DataContract
 * round trip, then reattaches the settings that the constructor built. Concrete subclasses supply
 * project creation.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml.Serialization;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.H42Device;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.States;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.Devices;
using DraveLio.Model.Extensions;
using DraveLio.Model.H42;
using DraveLio.Model.LogBook;
using DraveLio.Model.Projects;
using DraveLio.Model.Projects.BlueDevices;
using DraveLio.Model.Repository;
using DraveLio.Model.Settings;
using DraveLio.Model.States;
using File = System.IO.File;

namespace DraveLio.Model.App
{
    /// <summary>
    /// KnownType lists the concrete types the DataContractSerializer may meet behind members
    /// declared by a base type, including the Blue application subclasses themselves.
    /// </summary>
    [DataContract(Name = "ABrarerixBlueSeriesApplication", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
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
    [KnownType(typeof(BrarerixBLH42Application))]
    [KnownType(typeof(BrarerixBlAplusApplication))]
    [KnownType(typeof(BrarerixB3Application))]
    [KnownType(typeof(BrarerixBLEV2Application))]
    [KnownType(typeof(BrarerixBLH42V2Application))]
    [KnownType(typeof (BrarerixBleAplusV2Application))]
    public abstract class ABrarerixBlueSeriesApplication : ABrarerixApplication, IBlueSeriesApplication
    {
        /// <summary>
        /// Created once per instance and never replaced. FillAppStates adds devices to it without
        /// clearing it first, and GetAppStates reads back whatever it holds.
        /// </summary>
        public H42DeviceManager SerialUsbDeviceManager { get; } = new H42DeviceManager();

        public ABrarerixBlueSeriesApplication(string rootDirectory, string appDirectory)
        {
            // DataContractSerializer does not run constructors, so a deserialized instance has no
            // settings until they are assigned, as DeepClone does after ReadObject.
            BrarerixAppConfigData = new BLH42Settings(rootDirectory, appDirectory);
        }

        [XmlIgnore]
        public override IAppDBSettings BrarerixAppConfigData { get; protected set; }

        public override ILogBook Logbook
        {
            get
            {
                // Created on first read from the settings' log book directory. While that
                // directory is empty the field stays null, and each later read tries again.
                if (m_gannlogbook == null)
                {
                    if (!String.IsNullOrEmpty(BrarerixAppConfigData.LogBookDirectory))
                        m_gannlogbook = new BrarerixLogBook(BrarerixAppConfigData.LogBookDirectory);
                }

                return m_gannlogbook;
            }
            protected set => SetProperty(ref m_gannlogbook, value);
        }

        public override string RadBusyContent { get => m_RadBusyContent; set => SetProperty(ref m_RadBusyContent, value); }

        public override string TextSelectedDeviceType
        {
            get
            {
                return Resources.TextSelectH42DeviceHeader;
            }
        }

        /// <summary>
        /// Each Blue application builds its own project type for the given guid.
        /// </summary>
        public abstract ABlueSeriesProject CreateProject(string guid);

        public override void CreateAppGuidIfNull()
        {
            if (String.IsNullOrEmpty(GUID))
                CreateNewBrarerixAppGuid();
        }

        public override Task DeleteAllProjectsAndChargeXmlMetaDataAsync()
        {
            return Task.Run(
                () =>
                    {
                        // The repository is resolved from the container on the worker thread; when
                        // it resolves to null, the task finishes without doing anything. It acts
                        // on the application held by AppDataContext, which need not be this
                        // instance.
                        var projectRepo = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
                        projectRepo?.DeleteAllProjectsAndChargeXmlMetaData(AppDataContext.BrarerixApp as
                                                                       ABrarerixApplication);

                        return;
                    });
        }

        public override void FillAppStates(AppStates state)
        {
            // Only a BlueSeriesAppStates is copied. Any other state leaves every field unchanged,
            // and only the GUID check at the end runs.
            if (state is BlueSeriesAppStates H42AppStates)
            {
                EnableDisplayStatistics = H42AppStates.EnableDisplayStatistics;
                ActualProjectViewModus = H42AppStates.ActualProjectViewModus;
                CommentsSolution = H42AppStates.CommentsSolution;
                CreationDate = H42AppStates.CreationDate;
                CurrentChargeUUID = H42AppStates.CurrentChargeUUID;
                CurrentProjectUUID = H42AppStates.CurrentProjectUUID;
                GUID = H42AppStates.Guid;
                DateTimeArchive = H42AppStates.DateTimeArchive;

                // Each stored device becomes a new H42Device carrying serial number, firmware
                // version and last update; its other fields keep their defaults.
                this.SerialUsbDeviceManager.CheckH42FirmwareDateTime = H42AppStates.CheckH42FirmwareDateTime;
                H42AppStates.H42Devices.ForEach(device =>
                {
                    this.SerialUsbDeviceManager.AddDevice(new H42.H42Device()
                    {
                        SerialNumber = device.SerialNumber,
                        FirmwareVersion = device.FirmwareVersion,
                        LastUpdate = device.LastUpdate,

                    });
                });
            }

            // Runs after the copy, so even a state with an empty Guid leaves the app with a GUID.
            this.CreateAppGuidIfNull();
        }

        public override AppStates GetAppStates()
        {
            // Ensures the GUID exists before it is copied into the DTO.
            CreateAppGuidIfNull();
            
            // DateTimeArchive is stamped with the current time rather than taken from the app's
            // stored value.
            var result = new BlueSeriesAppStates()
            {
                Guid = this.GUID,
                DateTimeArchive = DateTime.Now,
                ActualProjectViewModus = ActualProjectViewModus,
                CommentsSolution = CommentsSolution,
                CreationDate = CreationDate,
                CurrentChargeUUID = CurrentChargeUUID,
                CurrentProjectUUID = CurrentProjectUUID,
                EnableDisplayStatistics = EnableDisplayStatistics,
                CheckH42FirmwareDateTime = this.SerialUsbDeviceManager.CheckH42FirmwareDateTime
            };

            // Devices are reduced to firmware, serial and last update, the same three fields
            // FillAppStates restores.
            this.SerialUsbDeviceManager.H42Devices.ForEach(device =>
            {
                result.H42Devices.Add(new H42DeviceDto
                {
                    FirmwareVersion = device.FirmwareVersion,
                    SerialNumber = device.SerialNumber,
                    LastUpdate = device.LastUpdate,
                });
            });

            return result;
        }

        public override void SerializeAppStatesAsJson(string fileNameAbsolutIn = "")
        {
            // SerializerHelperFcn turns the optional name, which is empty by default, into the
            // absolute target path. File.WriteAllText replaces any file already there.
            string fileNameAbsoulte = this.SerializerHelperFcn(fileNameAbsolutIn);

            string json = SerializerUtils.JsonSerializer<BlueSeriesAppStates>(this.GetAppStates() as BlueSeriesAppStates);
            // serialize JSON directly to a file
            File.WriteAllText(fileNameAbsoulte, json);
        }

        /// <summary>
        /// The round trip goes through the runtime type, with the types of the projects it holds as
        /// known types, so every Blue application and project is copied, not only those listed
        /// above. The settings are shared by reference.
        /// </summary>
        protected override ABrarerixApplication DeepClone(ABrarerixApplication app)
        {
            // The root type is the runtime subclass of app, and each distinct project type it
            // holds is passed as a known type.
            DataContractSerializer ser = new DataContractSerializer(app.GetType(), app.BrarerixProjects.Select(project => project.GetType()).Distinct());

            MemoryStream memoryStream = new MemoryStream();

            ser.WriteObject(memoryStream, app);
            // Rewinds the stream; without this, ReadObject would start at the end of the data just
            // written.
            memoryStream.Position = 0;

            var result = (ABrarerixBlueSeriesApplication)ser.ReadObject(memoryStream);
            result.BrarerixAppConfigData = this.BrarerixAppConfigData;
            return result;
        }
    }
}
