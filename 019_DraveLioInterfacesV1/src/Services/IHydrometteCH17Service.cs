using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Events.Devices;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// Tracks connected CH17 devices and publishes their USB events such as connect, disconnect,
    /// bootloader and firmware update.
    /// </summary>
    public interface IHydrometteCH17Service
    {
        /// <summary>
        /// Raised only on disconnect; the next event covers both connect and disconnect.
        /// </summary>
        event EventHandler<Ch17DeviceDisconnectedEventArgs> Ch17DeviceDisconnected;

        event EventHandler<Ch17DeviceDisconnectedOrReadEventArgs> Ch17DeviceDisconnectedOrConnected;

        /// <summary>
        /// This event is responsible for setting device
        /// </summary>
        event EventHandler<DeviceBootLoaderModeAutoDetectedArgs> DeviceBootLoaderModeDetected;

        /// <summary>
        /// Raised when the program switches a device to the bootloader, while
        /// DeviceBootLoaderModeDetected is raised when that mode is found on its own.
        /// </summary>
        event EventHandler<DeviceChangedToBootLoaderArgs> DeviceChangedToBootLoader;

        /// <summary>
        /// Raised when startup is cut short.
        /// </summary>
        event EventHandler<DraveLioStartupTerminated> DraveLioStartupTerminated;

        /// <summary>
        /// This event is handled for example after firmware was updated
        /// and a new Usb device info response is wanted.
        /// </summary>
        event EventHandler<BrarerixUsbEvenArgs> HydrometteDetectedAfterFirmwareUpdated;

        /// <summary>
        /// Raised when a new device joins ConnectedCh17Hydromettes.
        /// </summary>
        event EventHandler<NewBrarerixUsbDeviceAddedArgs> HydrometteDeviceListAdded;

        /// <summary>
        /// This EventHandler's responsible for detecting usb device. e.g a device has been connected.
        /// </summary>
        event EventHandler<BrarerixUsbEvenArgs> PelnonoUSBDeviceDetected;

        /// <summary>
        /// This methods is called when Usb DataStructs are done with importing
        /// </summary>
        event EventHandler<UsbDev32InfosEventArgs> PelnonoUsbDevSettingsDeciphered;

        /// <summary>
        /// Raised when USB communication with the device breaks off.
        /// </summary>
        event EventHandler<UsbCommBrokenErrorEventArgs> UsbCommnunicationBrokenError;

        /// <summary>
        /// Raised when a plug-in is found by a manual port search.
        /// </summary>
        event EventHandler<BrarerixUsbManualSearchEventArgs> UsbDevicePortPlugged;

        #region PROPERTIES

        /// <summary>
        /// Every known device, connected or not; the selection properties below point into this
        /// list.
        /// </summary>
        ObservableCollection<IBrarerixDevice> ConnectedCh17Hydromettes { get; set; }

        /// <summary>
        /// The device on the USB link now; it can differ from the one used for the loaded solution.
        /// </summary>
        IBrarerixDevice CurrentConnectedDevice { get; set; }

        /// <summary>
        /// it is needed for application solution, this is the device serial number
        /// used for a loaded application solution e.g project->charge.
        /// </summary>
        IBrarerixDevice CurrentDeviceUsedForSolution { get; set; }

        /// <summary>
        /// The device selected in the list, which need not be connected.
        /// </summary>
        IBrarerixDevice CurrentSelectedDeviceItem { get; set; }

        IDevicesManager DeviceManager { get; }

        /// <summary>
        /// Set after a firmware update so that the next detection counts as coming after the
        /// update.
        /// </summary>
        bool IsDeviceFirmwareUpdateNowCompleted { get; set; }

        bool IsSelectedBrarerixDeviceConnected { get; set; }

        #endregion

        #region METHODS

        /// <summary>
        /// Reports that USB communication with the device has broken off.
        /// </summary>
        void BroadUsbDeviceCommunicationBroken();

        /// <summary>
        /// Searches brarerix device on the device list using serial number
        /// Optionally you can add this deviice to list if not found
        /// </summary>
        /// <param name="deviceSerialNumber"></param>
        /// <param name="addDeviceToListIfNotFound"></param>
        /// <returns></returns>
        IBrarerixDevice FindDeviceBySerialNumber(string deviceSerialNumber,
            bool addDeviceToListIfNotFound);

        /// <summary>
        /// Same lookup as above without adding a missing device.
        /// </summary>
        IBrarerixDevice FindDeviceBySerialNumber(string deviceSerialNumber);

        /// <summary>
        /// Serial number of CurrentDeviceUsedForSolution.
        /// </summary>
        string GetDeviceSerialNumberUsedForSolution();

        /// <summary>
        /// GetIndexOfLastConnectedDevice
        /// </summary>
        /// <returns></returns>
        int GetIndexRecentlyConnectedDevice();

        ///<summary>
        /// This method is called when Usb DataStructs are done with importing.
        /// It initializesesBrarerix application header
        /// </summary>
        void InitializeDraveLioHeader();

        /// <summary>
        /// True when the connected serial device belongs to the given workspace.
        /// </summary>
        bool IsConnectedSerialDeviceMatchesWorkspace(EDialogWorkspace eWorkSpace);

        /// <summary>
        /// Renames the current device.
        /// </summary>
        void OnHandleDeviceCustomNameChanged(string name);

        /// <summary>
        /// PublishCH17DeviceBeeingDisconnected
        /// </summary>
        /// <param name="device"></param>
        void PublishCH17DeviceBeeingDisconnected(IBrarerixDevice device);

        /// <summary>
        /// Raises DeviceBootLoaderModeDetected for the device.
        /// </summary>
        void PublishDeviceBootLoaderModeAutoDetected(IBrarerixDevice device);

        /// <summary>
        /// PublishSetDeviceBootLoaderMode
        /// </summary>
        /// <param name="device"></param>
        void PublishEventOnDeviceChangedToBootLoader(IBrarerixDevice device);

        /// <summary>
        /// For a device attached through a USB hub; the second method is used after a firmware
        /// update.
        /// </summary>
        void PublishBrarerixDeviceConnectedViaUSBHub();

        void PublishBrarerixDeviceConnectedViaUSBHubAfterFirmwareUpdate();

        /// <summary>
        /// Raises DraveLioStartupTerminated.
        /// </summary>
        void PublishDraveLioStartupTerminated();

        /// <summary>
        /// The command state tells which USB response was decoded.
        /// </summary>
        void PublishPelnonoDeviceInfoDeciphered(IBrarerixDevice device, EUsbCmdReceived ehandledCommandState);

        void PublishUsbDeviceDisconnectedOrConnected(IBrarerixDevice device);

        /// <summary>
        /// Removes the device from ConnectedCh17Hydromettes.
        /// </summary>
        void RemoveDeviceFromList(IBrarerixDevice selectedDevice);

        /// <summary>
        /// Clears CurrentDeviceUsedForSolution.
        /// </summary>
        void ResetCurrentDeviceUsedForSolution();

        /// <summary>
        /// Sets the device instance item as currently selected
        /// </summary>
        /// <param name="deviceerialNumber"></param>
        void SetCurrentDeviceAsCurrentlySelected(string deviceerialNumber);


        /// <summary>
        /// Sets the operating status of the device.
        /// </summary>
        void SetDeviceOperationMode(IBrarerixDevice device, EDeviceStatus deviceStatusMode);

        /// <summary>
        /// Marks USB communication as not connected.
        /// </summary>
        void SetUsbCommnunicationAsNonConnected();

        /// <summary>
        /// Sorts the device list and merges repeated entries.
        /// </summary>
        void SortDevicesByDistinctDevices();

        /// <summary>
        /// Adds ganndevice to connected ganndevice list.
        /// </summary>
        /// <param name="ganndevice"></param>
        void TryAddAddNewDevice(IBrarerixDevice ganndevice, bool isInDeserializedMode = false);

        /// <summary>
        /// Async form of TryAddAddNewDevice with the same flag.
        /// </summary>
        Task TryAddAddNewDeviceAsync(IBrarerixDevice ganndevice, bool isInDeserializedMode = false);

        /// <summary>
        /// UpdateCH17Device
        /// </summary>
        /// <param name="eventCh17Device"></param>
        void UpdateCH17DevicePropertiesAfterUsbDeviceGoesOnline(UsbDev32InfosEventArgs eventCh17Device);

        /// <summary>
        /// Update the connectivity property of a device
        /// </summary>
        /// <param name="device"></param>
        void UpdateDeviceUsbConnectivityFromDeviceList(IBrarerixDevice device);

        /// <summary>
        /// Copies the device response into the device used for the application.
        /// </summary>
        void UpdatePropertiesUsedDeviceForApplicaiton(ResponseCmd32 responseCmd32);

        /// <summary>
        /// Sends the commands to the connected CH17 inside the DoWork handler of the given worker,
        /// so progress and cancellation go through that worker.
        /// </summary>
        void SendCommandsToHydrometteCH17(System.ComponentModel.BackgroundWorker backgroundWorker,
            System.ComponentModel.DoWorkEventArgs eventArgs,
            System.Collections.Generic.List<DraveLio.Interfaces.V1.ComUSB.IRecordCmd> listOfCommands);

        /// <summary>
        /// Flashes the selected device with the firmware the server offers when its status says an
        /// update or upgrade is there; true once the device has been flashed and read again.
        /// </summary>
        Task<bool> UpdateFirmwareOfSelectedDeviceAsync();

        #endregion METHODS
    }
}
