using DraveLio.Communication;
using DraveLio.Core.Helper.DataTransferObject;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Events.Devices;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using DraveLio.Model.Devices;
using DraveLio.Model.UsbDevices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace DraveLio.Model.Services
{
    /// <summary>
    /// The program's list of CH17 devices (every device ever connected, kept by the repository),
    /// the device on the USB link, the one selected and the one the loaded solution comes from,
    /// and the CH17 device events. Commands go to the device through the USB service of
    /// DraveLio.Communication. The class stands in this assembly because that service does; its
    /// namespace is the one the start imports.
    /// </summary>
    public class HydrometteCH17Service : BindableBase, IHydrometteCH17Service
    {
        private readonly object m_devicesLock = new object();

        private IBrarerixDevice m_CurrentConnectedDevice;
        private IBrarerixDevice m_CurrentDeviceUsedForSolution;
        private IBrarerixDevice m_CurrentSelectedDeviceItem;
        private bool m_IsSelectedBrarerixDeviceConnected;

        #region Events

        public event EventHandler<Ch17DeviceDisconnectedEventArgs> Ch17DeviceDisconnected;

        public event EventHandler<Ch17DeviceDisconnectedOrReadEventArgs> Ch17DeviceDisconnectedOrConnected;

        public event EventHandler<DeviceBootLoaderModeAutoDetectedArgs> DeviceBootLoaderModeDetected;

        public event EventHandler<DeviceChangedToBootLoaderArgs> DeviceChangedToBootLoader;

        public event EventHandler<DraveLioStartupTerminated> DraveLioStartupTerminated;

        public event EventHandler<BrarerixUsbEvenArgs> HydrometteDetectedAfterFirmwareUpdated;

        public event EventHandler<NewBrarerixUsbDeviceAddedArgs> HydrometteDeviceListAdded;

        public event EventHandler<BrarerixUsbEvenArgs> PelnonoUSBDeviceDetected;

        public event EventHandler<UsbDev32InfosEventArgs> PelnonoUsbDevSettingsDeciphered;

        public event EventHandler<UsbCommBrokenErrorEventArgs> UsbCommnunicationBrokenError;

        public event EventHandler<BrarerixUsbManualSearchEventArgs> UsbDevicePortPlugged;

        #endregion

        #region Properties

        public ObservableCollection<IBrarerixDevice> ConnectedCh17Hydromettes { get; set; } = new ObservableCollection<IBrarerixDevice>();

        public IBrarerixDevice CurrentConnectedDevice
        {
            get => m_CurrentConnectedDevice;
            set => SetProperty(ref m_CurrentConnectedDevice, value);
        }

        public IBrarerixDevice CurrentDeviceUsedForSolution
        {
            get => m_CurrentDeviceUsedForSolution;
            set => SetProperty(ref m_CurrentDeviceUsedForSolution, value);
        }

        public IBrarerixDevice CurrentSelectedDeviceItem
        {
            get => m_CurrentSelectedDeviceItem;
            set => SetProperty(ref m_CurrentSelectedDeviceItem, value);
        }

        /// <summary>
        /// The USB and serial devices on the bus; the CH17 part is the component of the
        /// connectivity service.
        /// </summary>
        public IDevicesManager DeviceManager { get; } = new DevicesManager();

        public bool IsDeviceFirmwareUpdateNowCompleted { get; set; }

        public bool IsSelectedBrarerixDeviceConnected
        {
            get => m_IsSelectedBrarerixDeviceConnected;
            set => SetProperty(ref m_IsSelectedBrarerixDeviceConnected, value);
        }

        #endregion

        #region Device list

        /// <summary>
        /// The device of the list with the serial number; with addDeviceToListIfNotFound a device
        /// not yet known is created and added (as a new device). An empty serial number finds
        /// nothing.
        /// </summary>
        public IBrarerixDevice FindDeviceBySerialNumber(string deviceSerialNumber, bool addDeviceToListIfNotFound)
        {
            if (string.IsNullOrEmpty(deviceSerialNumber))
            {
                return null;
            }

            var device = FindDeviceBySerialNumber(deviceSerialNumber);
            if (device == null && addDeviceToListIfNotFound)
            {
                TryAddAddNewDevice(new BrarerixDevice(deviceSerialNumber));
                device = FindDeviceBySerialNumber(deviceSerialNumber);
            }
            return device;
        }

        public IBrarerixDevice FindDeviceBySerialNumber(string deviceSerialNumber)
        {
            lock (m_devicesLock)
            {
                return ConnectedCh17Hydromettes.FirstOrDefault(device => device?.DeviceSerialNumber == deviceSerialNumber);
            }
        }

        /// <summary>
        /// A device not yet in the list is added. Outside the reading of the saved list
        /// (isInDeserializedMode) the new device is announced and the list is saved by the
        /// repository.
        /// </summary>
        public void TryAddAddNewDevice(IBrarerixDevice ganndevice, bool isInDeserializedMode = false)
        {
            if (string.IsNullOrEmpty(ganndevice?.DeviceSerialNumber))
            {
                return;
            }

            lock (m_devicesLock)
            {
                if (ConnectedCh17Hydromettes.Any(device => Equals(device, ganndevice)))
                {
                    return;
                }
                ConnectedCh17Hydromettes.Add(ganndevice);
            }

            if (isInDeserializedMode)
            {
                return;
            }

            HydrometteDeviceListAdded?.Invoke(this, new NewBrarerixUsbDeviceAddedArgs(Resources.TextBrarerixDeviceNewAddToList, ganndevice, DateTime.Now));
            SaveDeviceList();
        }

        public Task TryAddAddNewDeviceAsync(IBrarerixDevice ganndevice, bool isInDeserializedMode = false)
        {
            TryAddAddNewDevice(ganndevice, isInDeserializedMode);
            return Task.CompletedTask;
        }

        public void RemoveDeviceFromList(IBrarerixDevice selectedDevice)
        {
            lock (m_devicesLock)
            {
                ConnectedCh17Hydromettes.Remove(selectedDevice);
            }
            SaveDeviceList();
        }

        /// <summary>
        /// Each serial number stays once, as its most recently connected entry (taking a custom
        /// name another entry had); the list is ordered from the oldest connection to the newest.
        /// </summary>
        public void SortDevicesByDistinctDevices()
        {
            lock (m_devicesLock)
            {
                var devices = ConnectedCh17Hydromettes
                    .Where(device => !string.IsNullOrEmpty(device?.DeviceSerialNumber))
                    .GroupBy(device => device.DeviceSerialNumber)
                    .Select(group =>
                    {
                        var newest = group.OrderBy(device => device.DateTimeLastUsbConnection ?? DateTime.MinValue).Last();
                        if (string.IsNullOrEmpty(newest.CustomName))
                        {
                            newest.CustomName = group.Select(device => device.CustomName).FirstOrDefault(name => !string.IsNullOrEmpty(name));
                        }
                        return newest;
                    })
                    .OrderBy(device => device.DateTimeLastUsbConnection ?? DateTime.MinValue)
                    .ToList();

                ConnectedCh17Hydromettes.Clear();
                foreach (var device in devices)
                {
                    ConnectedCh17Hydromettes.Add(device);
                }
            }
        }

        /// <summary>
        /// The index of the device connected last, or -1 for an empty list.
        /// </summary>
        public int GetIndexRecentlyConnectedDevice()
        {
            lock (m_devicesLock)
            {
                var recent = ConnectedCh17Hydromettes
                    .OrderBy(device => device?.DateTimeLastUsbConnection ?? DateTime.MinValue)
                    .LastOrDefault();
                return recent == null ? -1 : ConnectedCh17Hydromettes.IndexOf(recent);
            }
        }

        /// <summary>
        /// Saves the device list with the current devices in the CH17 workspace.
        /// </summary>
        private void SaveDeviceList()
        {
            try
            {
                if (AppDataContext.BrarerixApp is ICH17Application ch17App)
                {
                    DialogIoc.Instance.TryGet<IBrarerixAppSerializerService>()?.SerializeRecentlyConnectedDevice(ch17App);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("HydrometteCH17Service.SaveDeviceList", ex);
            }
        }

        #endregion

        #region Current devices

        public string GetDeviceSerialNumberUsedForSolution()
        {
            return CurrentDeviceUsedForSolution?.DeviceSerialNumber;
        }

        public void ResetCurrentDeviceUsedForSolution()
        {
            CurrentDeviceUsedForSolution = null;
        }

        public void SetCurrentDeviceAsCurrentlySelected(string deviceerialNumber)
        {
            var selected = FindDeviceBySerialNumber(deviceerialNumber);
            if (selected == null)
            {
                return;
            }

            lock (m_devicesLock)
            {
                foreach (var device in ConnectedCh17Hydromettes)
                {
                    device.IsItemSelected = Equals(device, selected);
                }
            }
            CurrentSelectedDeviceItem = selected;
        }

        /// <summary>
        /// The loaded solution takes the connected device when it has none yet; the application
        /// header shows that device.
        /// </summary>
        public void InitializeDraveLioHeader()
        {
            if (CurrentDeviceUsedForSolution == null && CurrentConnectedDevice != null)
            {
                CurrentDeviceUsedForSolution = CurrentConnectedDevice;
            }
            OnNotifyPropertyChanged(nameof(CurrentDeviceUsedForSolution));
        }

        public void OnHandleDeviceCustomNameChanged(string name)
        {
            if (CurrentSelectedDeviceItem == null)
            {
                return;
            }
            CurrentSelectedDeviceItem.CustomName = name;
            SaveDeviceList();
        }

        public void SetDeviceOperationMode(IBrarerixDevice device, EDeviceStatus deviceStatusMode)
        {
            device?.SetDeviceOperationMode(deviceStatusMode);
        }

        /// <summary>
        /// The device (as the repository read it) is connected when it is the CH17 on the bus.
        /// </summary>
        public void UpdateDeviceUsbConnectivityFromDeviceList(IBrarerixDevice device)
        {
            if (device == null)
            {
                return;
            }
            try
            {
                device.SetCurrentDeviceConnectionStatus(DeviceManager.UsbDeviceCH17?.BrarerixDevice);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("HydrometteCH17Service.UpdateDeviceUsbConnectivityFromDeviceList", ex);
            }
        }

        public void UpdatePropertiesUsedDeviceForApplicaiton(ResponseCmd32 responseCmd32)
        {
            if (responseCmd32 != null && CurrentDeviceUsedForSolution?.DeviceSerialNumber == responseCmd32.serialNumber)
            {
                CurrentDeviceUsedForSolution.UpdateDeviceFirmwarePropeties(responseCmd32);
            }
        }

        /// <summary>
        /// The device that answered on the USB link becomes the connected device.
        /// </summary>
        public void UpdateCH17DevicePropertiesAfterUsbDeviceGoesOnline(UsbDev32InfosEventArgs eventCh17Device)
        {
            var device = FindDeviceBySerialNumber(eventCh17Device?.PelnonoDevice?.DeviceSerialNumber, true);
            if (device == null)
            {
                return;
            }
            device.IsDeviceConnected = true;
            device.DateTimeLastUsbConnection = DateTime.Now;
            CurrentConnectedDevice = device;
            IsSelectedBrarerixDeviceConnected = Equals(device, CurrentSelectedDeviceItem);
        }

        /// <summary>
        /// No device is on the USB link any more.
        /// </summary>
        public void SetUsbCommnunicationAsNonConnected()
        {
            lock (m_devicesLock)
            {
                foreach (var device in ConnectedCh17Hydromettes)
                {
                    device.IsDeviceConnected = false;
                }
            }
            CurrentConnectedDevice = null;
            IsSelectedBrarerixDeviceConnected = false;
        }

        public bool IsConnectedSerialDeviceMatchesWorkspace(EDialogWorkspace eWorkSpace)
        {
            var serialDevice = DeviceManager.UsbSerialDevice;
            return serialDevice != null
                   && DeviceWorkspace.GetDeviceShortNameBy(serialDevice.DeviceType) == DeviceWorkspace.GetDeviceShortNameBy(eWorkSpace);
        }

        #endregion

        #region Publishing

        public void BroadUsbDeviceCommunicationBroken()
        {
            UsbCommnunicationBrokenError?.Invoke(this, new UsbCommBrokenErrorEventArgs(Resources.TextUsbCommunicationBrokenDescription, CurrentConnectedDevice));
        }

        public void PublishCH17DeviceBeeingDisconnected(IBrarerixDevice device)
        {
            if (device != null)
            {
                device.IsDeviceConnected = false;
            }
            Ch17DeviceDisconnected?.Invoke(this, new Ch17DeviceDisconnectedEventArgs(DateTime.Now, "disconnected", device));
            PublishUsbDeviceDisconnectedOrConnected(device);
        }

        public void PublishUsbDeviceDisconnectedOrConnected(IBrarerixDevice device)
        {
            Ch17DeviceDisconnectedOrConnected?.Invoke(this, new Ch17DeviceDisconnectedOrReadEventArgs(DateTime.Now,
                device?.IsDeviceConnected == true ? "connected" : "disconnected", device));
        }

        public void PublishDeviceBootLoaderModeAutoDetected(IBrarerixDevice device)
        {
            DeviceBootLoaderModeDetected?.Invoke(this, new DeviceBootLoaderModeAutoDetectedArgs(device));
        }

        public void PublishEventOnDeviceChangedToBootLoader(IBrarerixDevice device)
        {
            DeviceChangedToBootLoader?.Invoke(this, new DeviceChangedToBootLoaderArgs(device));
        }

        /// <summary>
        /// A CH17 was found on the bus: the subscribers read it.
        /// </summary>
        public void PublishBrarerixDeviceConnectedViaUSBHub()
        {
            PelnonoUSBDeviceDetected?.Invoke(this, NewUsbEventArgs());
        }

        public void PublishBrarerixDeviceConnectedViaUSBHubAfterFirmwareUpdate()
        {
            IsDeviceFirmwareUpdateNowCompleted = false;
            HydrometteDetectedAfterFirmwareUpdated?.Invoke(this, NewUsbEventArgs());
        }

        public void PublishDraveLioStartupTerminated()
        {
            DraveLioStartupTerminated?.Invoke(this, new DraveLioStartupTerminated(DateTime.Now));
        }

        public void PublishPelnonoDeviceInfoDeciphered(IBrarerixDevice device, EUsbCmdReceived ehandledCommandState)
        {
            PelnonoUsbDevSettingsDeciphered?.Invoke(this, new UsbDev32InfosEventArgs(device, ehandledCommandState));
        }

        private static BrarerixUsbEvenArgs NewUsbEventArgs()
        {
            return new BrarerixUsbEvenArgs(Resources.TextMessageBoxTitleNewDetectedDevice, DateTime.Now, AppDataContext.ProductId, AppDataContext.VendorId);
        }

        #endregion

        /// <summary>
        /// The commands go through the program's one USB link (IHydrometteUSBComService).
        /// </summary>
        public void SendCommandsToHydrometteCH17(BackgroundWorker backgroundWorker, DoWorkEventArgs eventArgs, List<IRecordCmd> listOfCommands)
        {
            DialogIoc.Instance.Resolve<IHydrometteUSBComService>().SendCommandsToHydrometteCH17(backgroundWorker, eventArgs, listOfCommands);
        }

        /// <summary>
        /// Flashes the selected device when it is the one on the USB link and its status offers an
        /// update or upgrade: the firmware file from the firmware server, the bootloader (6/4), the
        /// S-record blocks (6/3), the close of the file (6/2) and the reboot (6/6); then its
        /// properties (3/2) are read again, which gives its new version and firmware status. A
        /// step without its answer ends the update and reports the USB communication as broken.
        /// </summary>
        public async Task<bool> UpdateFirmwareOfSelectedDeviceAsync()
        {
            var device = CurrentSelectedDeviceItem;
            if (device == null || !device.IsAnUpdateOrUpGradeAvailable || !device.IsDeviceConnected || !Equals(device, CurrentConnectedDevice))
            {
                return false;
            }

            var firmwareServer = DialogIoc.Instance.TryGet<ICH17OLOFirmwareUpdateHttpApiService>();
            var firmware = firmwareServer == null ? null : await firmwareServer.GetSRecordContentDataAsync(device);
            if (firmware == null || !firmware.AreRetrievedSRecordValid())
            {
                return false;
            }

            var switchToBootLoader = CommandFactoryGroup6.GetCommand_SwitchToBootLoaderMode_6_4(device);
            var commands = new List<IRecordCmd> { switchToBootLoader };
            commands.AddRange(CommandFactoryGroup6.ExtractAllFirmwareSRecordsCommand_6_3(firmware.ListOfSRecord));
            commands.Add(CommandFactoryGroup6.GetSoftwareFileCloseCommand_6_2());
            commands.Add(CommandFactoryGroup6.GetCommand_RebootCurrentlyConnectedBrarerixDevice_6_6(device));
            commands.Add(CommandFactoryGroup3.GetDevicePropertiesSingleCmd_3_2());

            var usbService = DialogIoc.Instance.Resolve<IHydrometteUSBComService>();
            foreach (var command in commands)
            {
                await usbService.SendCommandsToHydrometteCH17Async(new List<IRecordCmd> { command });
                if (!command.IsCmdACKReceived)
                {
                    BroadUsbDeviceCommunicationBroken();
                    return false;
                }
                if (command == switchToBootLoader)
                {
                    SetDeviceOperationMode(device, EDeviceStatus.BOOTLOADER_MODE);
                    PublishEventOnDeviceChangedToBootLoader(device);
                }
            }

            IsDeviceFirmwareUpdateNowCompleted = true;
            new CommonHydrometteDataUsbTransferService(this).HandleIncomingDevicePropertiesCommand_3_2(CommandFactoryGroup2Handler.ResponseCmd32);
            return true;
        }
    }
}
