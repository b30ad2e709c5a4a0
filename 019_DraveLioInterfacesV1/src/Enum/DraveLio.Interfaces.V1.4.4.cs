/*
 * Declares the shared contracts of the program: enums for view modes, sensor types and sides,
 * measurement systems, Y-axis slots, USB commands and actions, document types, error codes and
 * SD-card states, plus interfaces for a measurement-data extractor, sensors, application directory
 * settings, projects and a device service. Enums marked with DataContract are written and read by
 * DataContractSerializer through the string given in each EnumMember Value. Enums without it are
 * plain numeric types whose values follow declaration order. The interfaces declare properties,
 * events and methods only, and every behavior comes from the class that implements them. The
 * interfaces use these enums in their signatures, for example a sensor's side, type and axis slot.
 */
namespace DraveLio.Interfaces.V1.Enum
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// DataContract on an enum means only members carrying EnumMember can be serialized; a cast
    /// integer with no named member cannot be written by DataContractSerializer.
    /// </summary>
    [DataContractAttribute()]
    public enum EProjectViewModus
    {
        
        /// <summary>
        /// The Value string, not the member name or number, is what appears in serialized data, so
        /// changing it stops older data from reading back into this member.
        /// </summary>
        [EnumMemberAttribute(Value="PROJECTVIEWMODE_CONF")]
        PROJECTVIEWMODE_CONF = 0,
        
        [EnumMemberAttribute(Value="PROJECTVIEWMODE_CSV")]
        PROJECTVIEWMODE_CSV = 1,
        
        [EnumMemberAttribute(Value="PROJECTVIEWMODE_GRID")]
        PROJECTVIEWMODE_GRID = 2,
        
        [EnumMemberAttribute(Value="PROJECTVIEWMODE_LOG")]
        PROJECTVIEWMODE_LOG = 3,
    }
    
    /// <summary>
    /// Returned by IASensor.SensorLocation and passed to IASensor.SetSensorLocation.
    /// </summary>
    [DataContractAttribute()]
    public enum ESensorSide
    {
        
        [EnumMemberAttribute(Value="LEFT_CHANNEL")]
        LEFT_CHANNEL = 0,
        
        /// <summary>
        /// The numbers are 0 and 2 with nothing at 1, so code that casts integers to this enum must
        /// not assume a contiguous range.
        /// </summary>
        [EnumMemberAttribute(Value="RIGHT_CHANNEL")]
        RIGHT_CHANNEL = 2,
    }
    
    /// <summary>
    /// Exposed as IASensor.SensorTypId; the numbers run contiguously from 0 to 16.
    /// </summary>
    [DataContractAttribute()]
    public enum ESondeTyp
    {
        
        /// <summary>
        /// Being 0, this is also the value of an uninitialised ESondeTyp field.
        /// </summary>
        [EnumMemberAttribute(Value="NoSensor")]
        NoSensor = 0,
        
        [EnumMemberAttribute(Value="TF_STICK")]
        TF_STICK = 1,
        
        [EnumMemberAttribute(Value="B_55")]
        B_55 = 2,
        
        [EnumMemberAttribute(Value="RES_WOOD")]
        RES_WOOD = 3,
        
        [EnumMemberAttribute(Value="RES_STRUCT")]
        RES_STRUCT = 4,
        
        [EnumMemberAttribute(Value="RHT")]
        RHT = 5,
        
        [EnumMemberAttribute(Value="TF_IR_BL")]
        TF_IR_BL = 6,
        
        [EnumMemberAttribute(Value="PT100")]
        PT100 = 7,
        
        [EnumMemberAttribute(Value="K_TYPE")]
        K_TYPE = 8,
        
        [EnumMemberAttribute(Value="AIRFLOW")]
        AIRFLOW = 9,
        
        [EnumMemberAttribute(Value="PRESSURE")]
        PRESSURE = 10,
        
        [EnumMemberAttribute(Value="IR_40")]
        IR_40 = 11,
        
        [EnumMemberAttribute(Value="RFT")]
        RFT = 12,
        
        [EnumMemberAttribute(Value="MelexisIR")]
        MelexisIR = 13,
        
        [EnumMemberAttribute(Value="SHT")]
        SHT = 14,
        
        [EnumMemberAttribute(Value="IR_40_BL_TF_IR_BL")]
        IR_40_BL_TF_IR_BL = 15,
        
        [EnumMemberAttribute(Value="TEMPERATURE_COMPENSATION")]
        TEMPERATURE_COMPENSATION = 16,
    }
    
    /// <summary>
    /// Passed to IASensor.GetFriendlySeriesNameByGivenSensor to choose the unit system for the
    /// returned name.
    /// </summary>
    [DataContractAttribute()]
    public enum ESystemMeasurement
    {
        
        [EnumMemberAttribute(Value="METRIC_SYSTEM")]
        METRIC_SYSTEM = 0,
        
        [EnumMemberAttribute(Value="IMPERIAL_SYSTEM")]
        IMPERIAL_SYSTEM = 1,
    }
    
    /// <summary>
    /// Has no DataContract, so its numbers come from position: DEFAULT is 0,
    /// REQUEST_DEVICE_INFO_3_2 is 1, REBOOTING_DEVICE_1_1 is 2; it is passed to
    /// IHydrometteCH17DevicesService.PublishPelnonoDeviceInfoDeciphered.
    /// </summary>
    public enum EUsbCmdReceived
    {
        
        /// <summary>
        /// As the 0 member, DEFAULT is what an unassigned field of this type holds.
        /// </summary>
        DEFAULT,
        
        REQUEST_DEVICE_INFO_3_2,
        
        REBOOTING_DEVICE_1_1,
    }
    
    /// <summary>
    /// Numbered by position from 0, so inserting a member before EXPORT_TASK changes its stored
    /// number.
    /// </summary>
    public enum EUsbCommunicationAction
    {
        
        DEFAULT,
        
        IMPORT_TASK,
        
        EXPORT_TASK,
    }
    
    /// <summary>
    /// Explicit numbers keep each member's value fixed even if members are reordered.
    /// </summary>
    public enum EUserDocType
    {
        
        DRAVELIO_USER_DOCU = 0,
        
        PELNONO_DEVICE_USER_DOCU = 1,
    }
    
    /// <summary>
    /// Exposed as IASensor.YAxisLocation and set through IASensor.SetSensorYAxisLocation; the three
    /// left slots take 0 to 2 and the two right slots take 3 and 4.
    /// </summary>
    [DataContractAttribute()]
    public enum EYAxisLocation
    {
        
        [EnumMemberAttribute(Value="LEFT_YAXIS_01")]
        LEFT_YAXIS_01 = 0,
        
        [EnumMemberAttribute(Value="LEFT_YAXIS_02")]
        LEFT_YAXIS_02 = 1,
        
        [EnumMemberAttribute(Value="LEFT_YAXIS_03")]
        LEFT_YAXIS_03 = 2,
        
        [EnumMemberAttribute(Value="RIGHT_YAXIS_01")]
        RIGHT_YAXIS_01 = 3,
        
        [EnumMemberAttribute(Value="RIGHT_YAXIS_02")]
        RIGHT_YAXIS_02 = 4,
    }
    
    /// <summary>
    /// Every member is numbered by position from NO_ERROR at 0 upward, so adding or moving a member
    /// renumbers all later ones; anything that stores or compares these as integers depends on the
    /// order kept here.
    /// </summary>
    public enum EnErrorCode
    {
        /// <summary>
        /// Being 0, this is also the default of any unassigned EnErrorCode.
        /// </summary>
        NO_ERROR,
        
        Error,
        
        Warning,
        
        ElementNotFound,
        
        NotFreeIndexFound,
        
        Found,
        
        Invalid,
        
        Succes,
        
        NotSuccess,
        
        CONFIG_CANT_BE_READ,
        
        CRC_INVALID,
        
        DIR_NOEXISTS,
        
        DIR_NODEL,
        
        FIL_NOEXISTS,
        
        FIL_NODEL,
        
        FILE_CANT_BE_Open,
        
        FILE_CANT_BE_READ,
        
        NO_SDCARD_FOUND,
        
        CANT_INIT_SDCARD,
        
        CANT_WRITE_TOFILE,
        
        CANT_CLOSE_FILE,
        
        CANT_CREATE_FILE,
        
        CANT_WRITEDATA_TOFILE,
        
        CANT_DELETE_FILE,
        
        DIRECTORY_NOFOUND,
        
        DIRECTORY_CANT_BE_OPEN,
        
        FRAME_ID_ALREADY_WRITTEN,
        
        USB_COMMUNICATION_EXIT,
        
        BRARERIX_DEVICE_STILL_ALIVE,
        
        BRARERIX_DEVICE_UNREACHABLE_OR_NOT_ALIVE,
        
        FATAL_ERROR_DURING_COMMUNICATION,
        
        CANT_NOT_WRITE_ALL_SENT_DATA,
        
        CAN_SUCCESSFULLY_WRITE_ALL_DATA,
        
        DEVICE_UNREACHABLE,
        
        CANT_MOUNTED_LOGICAL_DRIVE,
        
        EXCEPTION_ERROR_FROM_HOST,
        
        CUSTOM_USER_MESSAGE_INFO,
        
        DIRECTORY_APP_CAN_NOT_OPENED,
        
        SDCARD_FILELENGTH_TOOLONG,
        
        CAN_NOT_READ_JSON_ATTRIBUT,
    }
    
    /// <summary>
    /// The first member is set to -1 and the rest count on from it.
    /// </summary>
    public enum ESDCard
    {
        
        /// <summary>
        /// Because this is -1, default(ESDCard) and a fresh field of this type read as Connected
        /// (0), not as this member; code wanting this state must assign it explicitly.
        /// </summary>
        SDCardDefault = -1,
        
        /// <summary>
        /// Takes 0 by following -1; NoConnected is 1 and NoAccessible is 2.
        /// </summary>
        Connected,
        
        NoConnected,
        
        NoAccessible,
    }
}
namespace DraveLio.Interfaces.V1.MessDaten
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Threading.Tasks;
    using System.CodeDom.Compiler;
    using DraveLio.Interfaces.V1.JSON;
    using DraveLio.Interfaces.V1.Enum;
    using DraveLio.Interfaces.V1.Events;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.Tools;
    using System.Collections.ObjectModel;
    using DraveLio.Interfaces.V1;
    
    
    /// <summary>
    /// Results are exposed as get-only properties, so callers read them but cannot replace them
    /// through this interface; the extraction call takes the file name, the project and the
    /// configuration type to use.
    /// </summary>
    public interface IChargeMessDataExtractor
    {
        
        /// <summary>
        /// Get-only; through this interface the value can only come from the implementing class.
        /// </summary>
        DraveLio.Interfaces.V1.JSON.AJsonChargeConfig JsonConfigDataFromCSV
        {
            get;
        }
        
        System.Data.DataTable DataTableCsv
        {
            get;
        }

        /// <summary>
        /// Returns long, so counts above int.MaxValue are representable.
        /// </summary>
        long GetFileCountOfLines(string fileName);
        
        string ColumnNameCreationDate
        {
            get;
        }
        
        System.Collections.Generic.List<DraveLio.Interfaces.V1.Model.MesspunktBeschreibung> MesspunktDescriptors
        {
            get;
        }
        
        /// <summary>
        /// Returns nothing, so any outcome is visible only through the class's other members or
        /// exceptions it raises.
        /// </summary>
        void ExtractAllMeasurementDataAsSavedInDataTable(string filename, DraveLio.Interfaces.V1.Model.IProject project, DraveLio.Interfaces.V1.JSON.EChargeConfigType typeOfJson);
    }
}
namespace DraveLio.Interfaces.V1.Model
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using DraveLio.Interfaces.V1.Enum;
    using DraveLio.Interfaces.V1.JSON;
    using DraveLio.Interfaces.V1.ViewModels;
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// Mixes settable members with get-only ones whose values can change only through the class or
    /// the Set methods below.
    /// </summary>
    public interface IASensor
    {
        
        /// <summary>
        /// Settable separately from HasAdditonalSetting; the interface links the two in no way, so
        /// callers must keep them consistent.
        /// </summary>
        string AdditionalSettings
        {
            get;
            set;
        }
        
        string Caption
        {
            get;
        }
        
        string CustomMaterialId
        {
            get;
        }
        
        string CustomMaterialIdToolTip
        {
            get;
        }
        
        string Description
        {
            get;
            set;
        }
        
        string DescriptionLarge
        {
            get;
        }
        
        /// <summary>
        /// ExtensionDataObject is the type DataContractSerializer uses to hold members unknown to
        /// the contract, so they are written back out on a round trip.
        /// </summary>
        System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
        
        bool HasAdditonalSetting
        {
            get;
            set;
        }
        
        string ImagePath
        {
            get;
            set;
        }
        
        bool IsBoundToVelocitySensor
        {
            get;
            set;
        }
        
        bool IsSelected
        {
            get;
            set;
        }
        
        bool IsValidSensorTyp
        {
            get;
        }
        
        string Manufacturer
        {
            get;
            set;
        }
        
        string MaterialSorteName
        {
            get;
        }
        
        string Name
        {
            get;
        }
        
        string NameDetails
        {
            get;
        }
        
        /// <summary>
        /// Get-only here; SetSensorLocation is the interface's route for changing it.
        /// </summary>
        DraveLio.Interfaces.V1.Enum.ESensorSide SensorLocation
        {
            get;
        }
        
        string SensorOrientation
        {
            get;
        }
        
        DraveLio.Interfaces.V1.Enum.ESondeTyp SensorTypId
        {
            get;
        }
        
        string SensorUrl
        {
            get;
        }
        
        string SorteCustomName
        {
            get;
        }
        
        int ValueNumber
        {
            get;
        }
        
        /// <summary>
        /// Get-only here; SetSensorYAxisLocation is the interface's route for changing it.
        /// </summary>
        DraveLio.Interfaces.V1.Enum.EYAxisLocation YAxisLocation
        {
            get;
        }
        
        /// <summary>
        /// Has the PropertyChanged signature, but the interface does not derive from
        /// INotifyPropertyChanged, so frameworks that look for that interface need the implementing
        /// class to declare it.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Returns object, so callers must cast the copy back to the sensor type.
        /// </summary>
        object Clone();
        
        /// <summary>
        /// Redeclaring Equals and GetHashCode adds no obligation, because the members every class
        /// inherits from object already satisfy them.
        /// </summary>
        bool Equals(object obj);
        
        /// <summary>
        /// The constraint admits any reference type, so a T the sensor does not support is up to
        /// the implementation to handle.
        /// </summary>
        T GetAPI<T>() where T : class;
        
        /// <summary>
        /// The name returned depends on the unit system passed in, metric or imperial per
        /// ESystemMeasurement.
        /// </summary>
        string GetFriendlySeriesNameByGivenSensor(DraveLio.Interfaces.V1.Enum.ESystemMeasurement unitSystem);

        int GetHashCode();
        
        int GetNachkommaStellen();
        
        bool IsLeftAxis();
        
        bool IsPressureSensor();
        
        bool IsRightAxis();
        
        /// <summary>
        /// Together with SetSensorYAxisLocation, the only members here that change location, since
        /// the matching properties have no setter.
        /// </summary>
        void SetSensorLocation(DraveLio.Interfaces.V1.Enum.ESensorSide eSensorSide);
        
        void SetSensorYAxisLocation(DraveLio.Interfaces.V1.Enum.EYAxisLocation eAxisLocation);
    }
    
    /// <summary>
    /// Most directory paths are get-and-set, so callers can repoint them; the get-only ones can
    /// come only from the implementation, and PropertyChanged lets listeners follow changes.
    /// </summary>
    public interface IBrarerixAppDBSettings
    {
        
        string AppImageDirectory
        {
            get;
            set;
        }
        
        string TempImageDirectory
        {
            get;
            set;
        }
        
        string AppsSettingsDirectory
        {
            get;
            set;
        }

        string ChangeLogsDirectory
        {
            get;
            set;
        }

        string AppsSettingsFileName
        {
            get;
            set;
        }

        string ArchiveDirectory
        {
            get;
            set;
        }
        
        string AppRootDirectory
        {
            get;
            set;
        }
        
        string DeviceDirectory
        {
            get;
            set;
        }
        
        /// <summary>
        /// Unlike the settable directories above, this and DirectoryNameArchive can only be read.
        /// </summary>
        string PathAppDataFolder
        {
            get;
        }
        
        string DirectoryNameArchive
        {
            get;
        }
        
        string LogBookDirectory
        {
            get;
            set;
        }
        
        string MainAppDirectory
        {
            get;
            set;
        }
        
        string MessDatenDirectory
        {
            get;
            set;
        }
        
        string ProjectDirectory
        {
            get;
            set;
        }
        
        string ProjectExportDir
        {
            get;
            set;
        }
        
        string ProjectImportDir
        {
            get;
            set;
        }
        
        string ProjectsTrashDirectory
        {
            get;
            set;
        }
        
        /// <summary>
        /// Same handler signature as INotifyPropertyChanged.PropertyChanged, without the interface
        /// being inherited.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        string TempDirectory
        {
            get;
            set;
        }
        
        string FileNameSerialBrarerixApp
        {
            get;
        }
        
        string FileNameSerialBrarerixViewModel
        {
            get;
        }
        
        string ConnectedDeviceFileNameAbsolut
        {
            get;
        }
        
        string FileNameSolutionDescriptor
        {
            get;
        }
        
        string AppConfigFileName
        {
            get;
        }

        /// <summary>
        /// Returned as text, not a number; UpdateProjectArchiveDirectorySizeMb is the member
        /// declared for refreshing it.
        /// </summary>
        string ProjectArchiveSizeMb { get; }
        
        string AppBackupOrdner
        {
            get;
        }
        
        void CreateAppDirectoryIfNotExits();
        
        void CreateH42DataRepository();
        
        void CreateGraphDataRepository();
        
        void CreateLogDataRePository();
        
        string AppSolutionMetaData
        {
            get;
        }
        
        string MeasurementRootApppDirectory
        {
            get;
        }
        
        string MeasurementsProjectDirectory
        {
            get;
        }
        
        string RalvoDorDirectory
        {
            get;
        }
        
        string RalvoDorConfDirectory
        {
            get;
        }
        
        string BrarerixImagesReportsDirectory
        {
            get;
        }
        
        string MeasurementsProjectConfDirectory
        {
            get;
        }
        
        bool ShouldLoadProjectFoldersAtStartUp
        {
            get;
            set;
        }
        
        void UpdateProjectArchiveDirectorySizeMb();
        
        /// <summary>
        /// Unlike the other Create methods, this one reports an outcome through its bool result and
        /// takes a name argument.
        /// </summary>
        bool CreateAppsDirectoriesAndFiles(string Name);
        
        void DeleteOldAppDraveLioGlobalFile();
        
        void CreateProjectAppImportDirectory();
    }
    
    /// <summary>
    /// Projects locate their charges by GUID, report their directories as absolute paths and expose
    /// loading and expansion flags for display.
    /// </summary>
    public interface IProject
    {
        
        /// <summary>
        /// T must be both a reference type and an IProject, so only project types can be requested.
        /// </summary>
        T GetAPI<T>() where T : class, IProject;

        IBrarerixCharge FindChargeByGuid(string guid);
        
        /// <summary>
        /// The compiler makes the implementation assign both out strings on every normal return, so
        /// callers always receive values alongside the charge.
        /// </summary>
        IBrarerixCharge FindChargeByGuid(DraveLio.Interfaces.V1.JSON.JsonEEPROMChargeConfig jsonChargeConfig, out string allDateTimeFormmated, out string allCsvDataFormatted);
        
        string GetCurrentProjectMetaDataDirectoryAbsolut(RepositoryPath repository);
        
        /// <summary>
        /// The null default is compiled into each caller's call site, and calls through this
        /// interface use this default even if an implementing class declares a different one.
        /// </summary>
        string GetAPPProjectDirectoryAbsolut(RepositoryPath appSettings = null);
        
        void SetCurrentChargeAsSelected(IBrarerixCharge charge);
        
        bool DeleteProjectDirectory();
        
        bool IsCurent
        {
            get;
            set;
        }
        
        string GetProjectMetaDataFileNameAbsolut();
        
        bool IsExpanded
        {
            get;
            set;
        }
        
        /// <summary>
        /// InternalGUID, GUID and ArchivedGUID are three separate get-only strings; nothing here
        /// ties them to each other.
        /// </summary>
        string InternalGUID
        {
            get;
        }
        
        string GUID
        {
            get;
        }
        
        string Name
        {
            get;
            set;
        }
        
        DraveLio.Interfaces.V1.Enum.EChartSeriesType SeriesType
        {
            get;
        }
        
        string DateCreation
        {
            get;
        }

        DraveLio.Interfaces.V1.ViewModels.EChartXAxisPlotType XAxisLineChartPlotType
        {
            get;
            set;
        }
        
        bool IsProgressLoading
        {
            get;
            set;
        }

        string ArchivedGUID { get; }
        
        /// <summary>
        /// Get-only means callers cannot swap the collection, but they can still add and remove
        /// entries, which raises CollectionChanged.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<string> MissingMeasurementFiles
        {
            get;
        }
        
        string ProjectConfDirectoryRelativ
        {
            get;
        }
        
        string ConfileFileNameRelativ
        {
            get;
        }
        
        object Clone();
        
        void SetSeriesLinesWith(int lineWidth);
        
        /// <summary>
        /// A second way to set the loading state besides the IsProgressLoading setter.
        /// </summary>
        void SetsProgressLoading(bool v);
        
        DraveLio.Interfaces.V1.JSON.EChargeConfigType GetChargeConfigurationType();
        
        void AddNewBrarerixCharge(IBrarerixCharge brarerixCharge);
    }
}
namespace DraveLio.Interfaces.V1.Services
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.ObjectModel;
    using DraveLio.Interfaces.V1.PelnonoNetDataService;
    using DraveLio.Interfaces.V1.SerialPorts;
    using DraveLio.Interfaces.V1.UsbCom;
    using DraveLio.Interfaces.V1.Enum;
    using DraveLio.Interfaces.V1.Events;
    using DraveLio.Interfaces.V1.Events.Devices;
    using DraveLio.Interfaces.V1.BrarerixDevice;
    using BrarerixTools;
    using System.CodeDom.Compiler;
    using DraveLio.Interfaces.V1.WebApiPelnonoNet;
    
    
    /// <summary>
    /// Two read-only integer identifiers.
    /// </summary>
    public interface IApplicationSettings
    {
        
        int VendorId
        {
            get;
        }
        
        int ProductId
        {
            get;
        }
    }
    
    /// <summary>
    /// Raises device events through EventHandler&lt;T&gt; and declares Publish methods; it holds
    /// the device list and several current-device references that callers can set.
    /// </summary>
    public interface IHydrometteCH17DevicesService
    {
        
        /// <summary>
        /// Each event carries its own EventArgs type, so handlers subscribe per event with the
        /// matching argument type.
        /// </summary>
        event System.EventHandler<UsbDev32InfosEventArgs> PelnonoUsbDevSettingsDeciphered;
        
        event System.EventHandler<DraveLioStartupTerminated> DraveLioStartupTerminated;
        
        event System.EventHandler<DeviceChangedToBootLoaderArgs> DeviceChangedToBootLoader;
        
        event System.EventHandler<BrarerixUsbEvenArgs> PelnonoUSBDeviceDetected;
        
        event System.EventHandler<NewBrarerixUsbDeviceAddedArgs> HydrometteDeviceListAdded;
        
        event System.EventHandler<Ch17DeviceDisconnectedEventArgs> Ch17DeviceDisconnected;
        
        event System.EventHandler<Ch17DeviceDisconnectedOrReadEventArgs> Ch17DeviceDisconnectedOrConnected;
        
        event System.EventHandler<UsbCommBrokenErrorEventArgs> UsbCommnunicationBrokenError;
        
        event System.EventHandler<BrarerixUsbManualSearchEventArgs> UsbDeviceManualSearchingLaunched;
        
        event System.EventHandler<BrarerixUsbEvenArgs> HydrometteDetectedAfterFirmwareUpdated;
        
        event System.EventHandler<DeviceBootLoaderModeAutoDetectedArgs> DeviceBootLoaderModeDetected;
        
        IDevicesManager DeviceManager
        {
            get;
        }
        
        IBrarerixDevice CurrentConnectedDevice
        {
            get;
            set;
        }
        
        IBrarerixDevice CurrentDeviceUsedForSolution
        {
            get;
            set;
        }
        
        /// <summary>
        /// Settable, so replacing the collection leaves handlers attached to the old instance's
        /// CollectionChanged listening to a collection no longer in use; ObservableCollection
        /// itself is not thread-safe.
        /// </summary>
        ObservableCollection<IBrarerixDevice> ConnectedCh17Hydromettes
        {
            get;
            set;
        }
        
        IBrarerixDevice CurrentSelectedDeviceItem
        {
            get;
            set;
        }
        
        bool IsSelectedBrarerixDeviceConnected
        {
            get;
            set;
        }
        
        bool IsDeviceFirmwareUpdateNowCompleted
        {
            get;
            set;
        }
        
        /// <summary>
        /// The bool controls whether a device missing from the list is added; the one-argument
        /// overload below takes no such choice.
        /// </summary>
        IBrarerixDevice FindDeviceBySerialNumber(string deviceSerialNumber, bool addDeviceToListIfNotFound);
        
        IBrarerixDevice FindDeviceBySerialNumber(string deviceSerialNumber);
        
        void UpdateCH17DevicePropertiesAfterUsbDeviceGoesOnline(UsbDev32InfosEventArgs eventCh17Device);
        
        int GetIndexRecentlyConnectedDevice();
        
        void RemoveDeviceFromList(IBrarerixDevice selectedDevice);
        
        void PublishBrarerixDeviceConnectedViaUSBHub();
        
        void PublishDraveLioStartupTerminated();
        
        void PublishBrarerixDeviceConnectedViaUSBHubAfterFirmwareUpdate();
        
        void LaunchManualBrarerixUsbDeviceSearch();
        
        void BroadUsbDeviceCommunicationBroken();
        
        void SetCurrentDeviceAsCurrentlySelected(string deviceerialNumber);
        
        /// <summary>
        /// Takes the EUsbCmdReceived value alongside the device.
        /// </summary>
        void PublishPelnonoDeviceInfoDeciphered(IBrarerixDevice device, EUsbCmdReceived ehandledCommandState);
        
        void PublishDeviceBootLoaderModeAutoDetected(IBrarerixDevice device);
        
        void PublishEventOnDeviceChangedToBootLoader(IBrarerixDevice device);

        /// <summary>
        /// The mode is given as an EDeviceStatus value.
        /// </summary>
        void SetDeviceOperationMode(IBrarerixDevice device, DraveLio.Interfaces.V1.Enum.EDeviceStatus deviceStatusMode);
        
        void SortDevicesByDistinctDevices();
        
        /// <summary>
        /// Two distinct add operations: one named for the first index and one for a new device.
        /// </summary>
        void TryAddAddFirstIndex(IBrarerixDevice ganndevice);
        
        void TryAddAddNewDevice(IBrarerixDevice ganndevice);
        
        void UpdateDeviceUsbConnectivityFromDeviceList(IBrarerixDevice device);
        
        void UpdatePropertiesUsedDeviceForApplicaiton(ResponseCmd32 responseCmd32);
        
        void PublishCH17DeviceBeeingDisconnected(IBrarerixDevice device);
        
        void PublishUsbDeviceDisconnectedOrConnected(IBrarerixDevice device);
        
        void InitializeDraveLioHeader();
        
        void OnHandleDeviceCustomNameChanged(string name);
        
        void ResetCurrentDeviceUsedForSolution();
        
        void SetUsbCommnunicationAsNonConnected();
        
        string GetDeviceSerialNumberUsedForSolution();
    }
}
