using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Threading.Tasks;
using DraveLio.Communication;
using DraveLio.Core.Helper.DataTransferObject;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using DraveLio.Model.App;
using DraveLio.Model.Devices;
using DraveLio.Model.Services;
using LibUsbDotNet.Simulation;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// The CH17 device service and the USB transfer service against the simulated meter and the
    /// local firmware server. DialogIoc already holds the device service stand-in the other
    /// classes bind, so the services under test are made here; the USB service, the firmware
    /// server client and the repository come from DialogIoc as the start binds them.
    /// </summary>
    [Collection("ch17")]
    public class Ch17DeviceServiceTests : IDisposable
    {
        private const int Vid = 0x04D8;
        private const int Pid = 0x0017;

        private readonly HydrometteCH17Service m_service = new HydrometteCH17Service();
        private readonly List<string> m_directories = new List<string>();

        static Ch17DeviceServiceTests()
        {
            RuntimeHelpers.RunClassConstructor(typeof(HydrometteUsbServiceTests).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ServerAccessTests).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RepositoryTests).TypeHandle);
            // The connectivity service is the start's (part 023): a stand-in hands out the device
            // component as it does.
            if (DialogIoc.Instance.TryGet<ICH17UsbDeviceConnectivityService>() == null)
            {
                var component = new USBDeviceCH17Component();
                DialogIoc.Instance.Bind<ICH17UsbDeviceConnectivityService>().ToConstant(new Fake<ICH17UsbDeviceConnectivityService>()
                    .With("UsbDeviceCH17", component).With("GetApi", component).Object);
            }
        }

        public Ch17DeviceServiceTests()
        {
            SimulatedDevices.DisconnectAll();
            SimulatedDevices.Connect(Vid, Pid, serialNumber: "17000102");
        }

        public void Dispose()
        {
            DialogIoc.Instance.Resolve<IHydrometteUSBComService>().CloseUsbConnection();
            SimulatedDevices.DisconnectAll();
            foreach (var directory in m_directories)
                if (Directory.Exists(directory)) Directory.Delete(directory, true);
        }

        [Fact]
        public async Task ConnectedDevice_IsFoundAndItsSerialNumberFirmwareAndFirmwareStatusRead()
        {
            // As the main window does on a plug-in: search the bus, ask the device, hand the reply on.
            m_service.DeviceManager.UsbDeviceCH17.SearchForConnectedHydrometteCH17s();
            Assert.True(m_service.DeviceManager.IsCH17UsbDeviceConnected);
            await DialogIoc.Instance.Resolve<IHydrometteUSBComService>().ReadConnectedCH17PropertiesAsync();
            new CommonHydrometteDataUsbTransferService(m_service).HandleIncomingDevicePropertiesCommand_3_2(CommandFactoryGroup2Handler.ResponseCmd32);

            var device = m_service.CurrentConnectedDevice;
            Assert.Equal("17000102", m_service.DeviceManager.UsbDeviceCH17.BrarerixDevice.DeviceSerialNumber);
            Assert.Same(device, m_service.FindDeviceBySerialNumber("17000102"));
            Assert.Same(device, m_service.CurrentDeviceUsedForSolution);
            Assert.Equal("1.0.7", device.SwCurrentVersionNo);
            // The server offers 2.0.1 for the device's article.
            for (var wait = 0; wait < 100 && device.DateFirmwareCheck == null; wait++)
                await Task.Delay(100);
            Assert.Equal("2.0.1", device.OloFirmwareVersionNbr);
            Assert.Equal(EFirmwareDeviceStatus.UPDATE_DEVICE, device.CurrentFirmwareStatus);
        }

        // The server offers 3.2.4 to meter 17000104: the update button's sequence flashes it, and
        // the meter, read again, is up to date and not flashed a second time.
        [Fact]
        public async Task FirmwareUpdate_FlashesTheSelectedDeviceWithTheOfferedVersion()
        {
            var meter = ConnectMeterNeedingAnUpdate();
            var device = await ReadDeviceAndItsFirmwareStatusAsync();

            Assert.True(await m_service.UpdateFirmwareOfSelectedDeviceAsync());

            Assert.Equal("3.2.4", meter.SoftVersion);
            Assert.Equal("3.2.4", device.SwCurrentVersionNo);
            Assert.Equal(EFirmwareDeviceStatus.ACTUAL, device.CurrentFirmwareStatus);
            Assert.False(await m_service.UpdateFirmwareOfSelectedDeviceAsync());
        }

        // Unplugged once in its bootloader, the meter gets no block: the update ends at once with
        // the USB communication reported broken, and the meter keeps its firmware.
        [Fact]
        public async Task FirmwareUpdate_OfAMeterUnpluggedInItsBootloader_EndsAsBroken()
        {
            var meter = ConnectMeterNeedingAnUpdate();
            await ReadDeviceAndItsFirmwareStatusAsync();
            var broken = 0;
            m_service.DeviceChangedToBootLoader += (sender, e) => SimulatedDevices.Disconnect(meter);
            m_service.UsbCommnunicationBrokenError += (sender, e) => broken++;

            var update = m_service.UpdateFirmwareOfSelectedDeviceAsync();

            Assert.Same(update, await Task.WhenAny(update, Task.Delay(20000)));
            Assert.False(await update);
            Assert.Equal(1, broken);
            Assert.Equal("3.1.0", meter.SoftVersion);
        }

        [Fact]
        public void NewDevice_IsAddedOnceAnnouncedAndSavedByTheRepository()
        {
            var app = NewApp();
            // DialogIoc's device service stand-in gives the repository this service's devices.
            var viewModel = (Fake<IDraveLioProViewModel>)RemotingServices.GetRealProxy(AppDataContext.MainViewModel);
            var devices = (Fake<IHydrometteCH17Service>)RemotingServices.GetRealProxy(DialogIoc.Instance.Resolve<IHydrometteCH17Service>());
            var saved = new Dictionary<string, object>(devices.Values);
            var savedApp = viewModel.Values["BrarerixApp"];
            devices.With("ConnectedCh17Hydromettes", m_service.ConnectedCh17Hydromettes).With("CurrentDeviceUsedForSolution", null).With("CurrentSelectedDeviceItem", null);
            viewModel.With("BrarerixApp", app);
            var announced = new List<IBrarerixDevice>();
            m_service.HydrometteDeviceListAdded += (sender, e) => announced.Add(e.BrarerixDevice);
            try
            {
                m_service.TryAddAddNewDevice(new BrarerixDevice("17000777"));
                m_service.TryAddAddNewDevice(new BrarerixDevice("17000777"));

                Assert.Single(m_service.ConnectedCh17Hydromettes);
                Assert.Single(announced);
                Assert.Contains("\"17000777\"", File.ReadAllText(app.BrarerixAppConfigData.ConnectedDeviceFileNameAbsolut));
            }
            finally
            {
                viewModel.With("BrarerixApp", savedApp);
                devices.Values.Clear();
                foreach (var value in saved) devices.Values[value.Key] = value.Value;
            }
        }

        [Fact]
        public async Task BackgroundImport_BringsTheDevicesEepromProjectsIntoTheWorkspace()
        {
            var app = NewApp();
            // The reply handlers write upper-cased paths: an upper-case import folder.
            var importDirectory = "H028IMPORT" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            m_directories.Add(importDirectory);
            CommandFactoryGroup2.ImportDirectoryPath = importDirectory;
            var transfer = new CommonHydrometteDataUsbTransferService(m_service);

            await transfer.ImportDataFromDeviceAsync(app);

            var data = app.BrarerixAppConfigData.AppDataRootDirectory;
            Assert.True(File.Exists(Path.Combine(data, "EEPROM", "CONF", "PROJEC00.PRJ")));
            Assert.True(File.Exists(Path.Combine(data, "EEPROM", "PROJEC00", "CONF", "CHARGE02.MES")));
            Assert.Equal(4, File.ReadAllLines(Path.Combine(data, "EEPROM", "PROJEC01", "CSV", "CHARGE01.CSV")).Length);
            Assert.False(AppDataContext.MainViewModel.IsImportOrExportTaskStarted);
            Assert.False(transfer.BackgroundWorkerImport.IsBusy);
        }

        // Only the newest import backups stay; other folders of the backup folder are not touched.
        [Fact]
        public async Task BackupCleanUp_KeepsTheNewestImportBackupsOnly()
        {
            var app = NewApp();
            var backups = app.BrarerixAppConfigData.AppBackupDirectory;
            for (var day = 10; day < 22; day++)
                Directory.CreateDirectory(Path.Combine(backups, "BACKUP_IMPORT_202601" + day + "_120000_000"));
            Directory.CreateDirectory(Path.Combine(backups, "Projekte-alt"));

            await new CommonHydrometteDataUsbTransferService(m_service).CleanUpBackupDirectoryAsync(app);

            var left = Directory.GetDirectories(backups).Select(Path.GetFileName).OrderBy(name => name).ToList();
            Assert.Equal(11, left.Count);
            Assert.Equal("BACKUP_IMPORT_20260112_120000_000", left[0]);
            Assert.Equal("Projekte-alt", left[10]);
        }

        // The entries of one serial number become one: the latest connection, keeping a name.
        [Fact]
        public void DeviceList_SortedWithOneEntryPerSerialNumber()
        {
            m_service.ConnectedCh17Hydromettes.Add(new BrarerixDevice("17000151") { DateTimeLastUsbConnection = new DateTime(2026, 3, 1) });
            m_service.ConnectedCh17Hydromettes.Add(new BrarerixDevice("17000150") { CustomName = "Lager", DateTimeLastUsbConnection = new DateTime(2026, 1, 1) });
            m_service.ConnectedCh17Hydromettes.Add(new BrarerixDevice("17000150") { DateTimeLastUsbConnection = new DateTime(2026, 2, 1) });

            m_service.SortDevicesByDistinctDevices();

            Assert.Equal(new[] { "17000150", "17000151" }, m_service.ConnectedCh17Hydromettes.Select(d => d.DeviceSerialNumber));
            Assert.Equal(new DateTime(2026, 2, 1), m_service.ConnectedCh17Hydromettes[0].DateTimeLastUsbConnection);
            Assert.Equal("Lager", m_service.ConnectedCh17Hydromettes[0].CustomName);
            Assert.Equal(1, m_service.GetIndexRecentlyConnectedDevice());
        }

        private static SimulatedCh17Device ConnectMeterNeedingAnUpdate()
        {
            SimulatedDevices.DisconnectAll();
            var meter = SimulatedDevices.Connect(Vid, Pid, serialNumber: "17000104");
            meter.SoftVersion = "3.1.0";
            return meter;
        }

        /// <summary>As the main window and the firmware page do: the device read, checked with the server and selected.</summary>
        private async Task<IBrarerixDevice> ReadDeviceAndItsFirmwareStatusAsync()
        {
            m_service.DeviceManager.UsbDeviceCH17.SearchForConnectedHydrometteCH17s();
            await DialogIoc.Instance.Resolve<IHydrometteUSBComService>().ReadConnectedCH17PropertiesAsync();
            new CommonHydrometteDataUsbTransferService(m_service).HandleIncomingDevicePropertiesCommand_3_2(CommandFactoryGroup2Handler.ResponseCmd32);
            var device = m_service.CurrentConnectedDevice;
            for (var wait = 0; wait < 100 && device.DateFirmwareCheck == null; wait++)
                await Task.Delay(100);
            Assert.Equal(EFirmwareDeviceStatus.UPDATE_DEVICE, device.CurrentFirmwareStatus);
            m_service.CurrentSelectedDeviceItem = device;
            return device;
        }

        private BrarerixCH17Application NewApp()
        {
            var root = Path.Combine(Path.GetTempPath(), "h028-" + Guid.NewGuid().ToString("N"));
            m_directories.Add(root);
            var app = new BrarerixCH17Application(root, Path.Combine(root, "AppsDB"));
            app.BrarerixAppConfigData.CreateAppsDirectoriesAndFiles("");
            return app;
        }
    }
}
