namespace DraveLio.Interfaces.V1.ViewModels
{
    using System;
    using System.CodeDom.Compiler;
    using DraveLio.Interfaces.V1.ComUSB;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Events;
    using DraveLio.Interfaces.V1.Events.Devices;
    using DraveLio.Interfaces.V1.BrarerixDevice;
    using DraveLio.Interfaces.V1.JSON;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.SerialPorts;
    using DraveLio.Interfaces.V1.Services;
    using DraveLio.Interfaces.V1.UsbCom;
    using DraveLio.Interfaces.V1.VM;
    using LibUsbDotNet;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// The main application view model, shared by the views and the services.
    /// (Its older form in the 4.4 bundle was named IApplicationViewModel.)
    /// </summary>
    public interface IDraveLioProViewModel : IViewModelBase
    {
        
        event System.EventHandler<UnitSystemChangedEventArgs> UnitSytemChanged;
        
        string AppName
        {
            get;
            set;
        }
        
        bool IsProjectMetaDataTabPanelVisible
        {
            get;
            set;
        }
        
        bool IsDigitNachkommaStelleReset
        {
            get;
            set;
        }
        
        bool IsChartPlottingStarted
        {
            get;
            set;
        }
        
        bool IsProgressBarVisible
        {
            get;
            set;
        }
        
        int CountWin32Error
        {
            get;
            set;
        }
        
        DraveLio.Interfaces.V1.VM.IProjectMainContentViewModel VMProjectMainUI
        {
            get;
        }

        int CountErrorNumber31
        {
            get;
            set;
        }

        int CountErrorNumber22
        {
            get;
            set;
        }
        
        string AdditonnalMessageTag
        {
            get;
            set;
        }
        
        DraveLio.Interfaces.V1.Enums.EAction ActionCommand
        {
            get;
        }
        
        bool IsActualConnectedDeviceABasisBrarerixDeviceClass();
        
        bool IsDeviceDriverAlreadyInstalled
        {
            get;
            set;
        }
        
        bool IsH42DeviceDriverAlreadyInstalled
        {
            get;
            set;
        }
        
        string ProxyServerAdresse
        {
            get;
            set;
        }
        
        string ProxyServerPort
        {
            get;
            set;
        }
        
        DraveLio.Interfaces.V1.VM.IRibbonBarBrarerixViewModel RibbonBarBrarerixVM
        {
            get;
            set;
        }
        
        IBrarerixMainWindowViewModel MainWindowViewModel
        {
            get;
            set;
        }
        
        bool IsMenuChangedFromTreeViewSelection
        {
            get;
            set;
        }
        
        bool IsImportOrExportTaskStarted
        {
            get;
            set;
        }
        
        bool IsUsbBackgroundTaskRunning
        {
            get;
            set;
        }
        
        bool IsProgressRingVisible
        {
            get;
            set;
        }
        
        bool IsUSBComTerminationOK
        {
            get;
            set;
        }
        
        DraveLio.Interfaces.V1.BrarerixDevice.IBrarerixDevice CurrentDeviceUsedForSolution
        {
            get;
        }
        
        void ClearCurrentWorkspace();
        
        LibUsbDotNet.UsbDevice UsbDeviceConnected
        {
            get;
            set;
        }
        
        System.Collections.Generic.List<string> ListOfCustomHelperLogs
        {
            get;
        }
        
        /// <summary>
        /// Provides both a synchronous and an asynchronous form. Use the async one so the interface
        /// thread is not blocked.
        /// </summary>
        void SerializeCurrentBrarerixApp();
        
        System.Threading.Tasks.Task SerializeCurrentBrarerixAppAsync();
        
        void AddCustomLog(string logInfo);
        
        bool HasCollectionChanged
        {
            get;
            set;
        }
        
        System.Collections.Generic.List<DraveLio.Interfaces.V1.Enums.CustomBlobFile> ListeOfLogFilesBrarerixDevices
        {
            get;
            set;
        }
        
        System.Collections.Generic.List<DraveLio.Interfaces.V1.Enums.CustomBlobFile> ListeOfLogFilesDraveLio
        {
            get;
            set;
        }
        
        string LanguageID
        {
            get;
        }
        
        string TextStatusBarMessage
        {
            get;
            set;
        }
        
        int ProgressBarValue
        {
            get;
            set;
        }
        
        DraveLio.Interfaces.V1.UsbCom.IProgressBarModel UsbDataTransfer
        {
            get;
        }
        
        DraveLio.Interfaces.V1.BrarerixDevice.IBrarerixDevice CurrentConnectedDevice
        {
            get;
        }
        
        DraveLio.Interfaces.V1.Model.IAppDBSettings BrarerixAppConfigData
        {
            get;
        }
        
        DraveLio.Interfaces.V1.Enums.ESystemMeasurement CurrentUsedMeasurementSystem
        {
            get;
            set;
        }
        
        DraveLio.Interfaces.V1.Enums.ECloseableType TabItemCloseableSelected
        {
            get;
            set;
        }
        
        bool IsSRecordUploadTaskLaunched
        {
            get;
            set;
        }
        
        void RequestPermission();
        
        void StartCommand(DraveLio.Interfaces.V1.Enums.EAction action);
        
        void BroadUsbDeviceCommunicationBroken();
        
        void CloseExistingUSBConnection();
        
        void WriteBrarerixAppObject();
        
        void SetCurrentConnectedDevice(IBrarerixDevice p);

        void SerializeToJsonObjectViewModel();

        bool IsAdministrator
        {
            get;
            set;
        }
        
        bool IsPelnonoFirmwareServiceAvailable
        {
            get;
            set;
        }
        
        /// <summary>
        /// The duration is given in seconds.
        /// </summary>
        void StartTimerForDeviceFirmwareSystemNotification(int durationSeconds);
        
        void SetDeviceOperationMode(IBrarerixDevice device, EDeviceStatus eDeviceStatus);
        
        System.Collections.Generic.List<DraveLio.Interfaces.V1.ComUSB.IRecordCmd> ListeSRecordRawDataFirmwareUpdate
        {
            get;
        }
        
        bool IsFirmwareUpgradeCurrentlyRunning
        {
            get;
            set;
        }
        
        bool IsTabItemDefaultModeDisplay
        {
            get;
            set;
        }
        
        bool IsMainTabItemFullModeDisplay
        {
            get;
            set;
        }
        
        void TryAddAddNewDevice(ResponseCmd32 deviceSerialNumber);
        
        void UpdateAllDevicesFirmwareStatus(ResponseCmd32 responseCmd);

        string RadBusyContent { get; set; }

        bool IsRadBusyIndeterminate { get; set; }

        bool IsCh17DeviceFirmWareUpdateViewLoaded { get; set; }
        
        EUsbCommunicationAction CurrentUsbCommunicationAction
        {
            get;
            set;
        }
        
        bool ShouldImportImagesFromCH17
        {
            get;
            set;
        }
        
        bool IsMenuToolBarAboveThreshold
        {
            get;
            set;
        }
        
        bool IgnorePrecondition
        {
            get;
            set;
        }

        int CountAutomaticCheckForUpdates { get; set; }

        int ProgressBarMaximum { get; set; }

        string LastSelectedDirectory { get; set; }

        bool IsH42FeaturesReleased { get; }
        
        /// <summary>
        /// The defaults show an indeterminate busy indicator with no content text.
        /// </summary>
        void EnableRadProgressBusy(bool isBusyIndertiminate = true, string content = null);
        
        void DisableRadProgressBusy();

        /// <summary>
        /// The application of the current workspace.
        /// </summary>
        IBrarerixApplication BrarerixApp { get; }

        EDialogWorkspace CurrentWorkspaceView { get; set; }

        IBrarerixLanguage CurrentAppLanguage { get; }

        string DeviceShortName { get; }

        string NameSolutionCaption { get; set; }

        string Autor { get; }

        System.Guid? BrarerixSolutionGUID { get; }

        System.DateTime? LastFirmwareUpdateDateTime { get; }

        bool IsFirmwareUpdatesRunning { get; set; }

        bool IsSensorsSelectionAppliedForAllBatches { get; set; }

        void SerializeDraveLioProStates();

        void CreateGUIDIfNotAlreadyExists();

        void CheckIfNoProjectsExistsAndCreateGUID();

        void UpdateCurrentUserMeasurementUnitSystem();

        System.Threading.Tasks.Task WaitUntilMainSplashScreenCloseAsync();
    }
}
