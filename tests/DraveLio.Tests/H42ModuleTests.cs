using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Extension.ViewModel;
using DraveLio.H42.Modul;
using DraveLio.H42.Modul.Modul;
using DraveLio.H42UartSerialCom.Services;
using DraveLio.Stubs.Olo;
using FTD2XX_NET.Simulated;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.App;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// Part 013, the workspace of the Blue-series serial devices, on the start's services
    /// (DraveLioStartServices) in an own application domain, as StartWiringTests runs them; the
    /// H42 workspace's application is the one the main view model holds.
    /// </summary>
    [Collection("domains")]
    public class H42ModuleTests
    {
        private static T InStart<T>(Func<T> work)
        {
            var domain = AppDomain.CreateDomain("h013-" + Guid.NewGuid().ToString("N"), null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                var runner = (StartWiringTests.Runner)domain.CreateInstanceAndUnwrap(typeof(StartWiringTests.Runner).Assembly.FullName, typeof(StartWiringTests.Runner).FullName);
                return (T)runner.Run(work);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Runs the work on an H42 workspace that the main view model holds. The loader upper-cases
        /// the CSV path, so the workspace is a relative folder with an upper-case name (as in
        /// MessdatenRepositoryTests).
        /// </summary>
        private static string[] InH42Workspace(Func<BrarerixBLH42Application, string[]> work)
        {
            var folder = "H013" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            try
            {
                var viewModel = (DraveLioProViewModel)DialogIoc.Instance.Resolve<IDraveLioProViewModel>();
                var app = new BrarerixBLH42Application(folder, Path.Combine(folder, "APPSDB"));
                viewModel.InitBrarerixApplication(app);
                viewModel.CurrentWorkspaceView = EDialogWorkspace.BL_H_42;
                return work(app);
            }
            finally
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        // Readings saved as the start's Blue-series service stores what the device sends, then the
        // tree's Loaded command.
        [Fact]
        public void LoadedCommand_ReadsTheSavedH42ProjectsIntoTheTree()
        {
            var result = InStart(() => InH42Workspace(app =>
            {
                var data = new BlMessdaten { ChargeIndex = 3 };
                data.AddSensorData(new BlSensorData { MaterialId = 3, Humidity = 12.34f, Temperature = 21.9f });
                data.AddSensorData(new BlSensorData { MaterialId = 3, Humidity = 15f, Temperature = 20f });
                DialogIoc.Instance.Resolve<IBlueSeriesDevicesMessdatenService>().SaveBlueSeriesIncomingChargeMessdaten(app.BrarerixAppConfigData, data, "1234");
                // The project writes BL-H42\PROJECTS\CONF and the loader reads AppDataRootDirectory
                // "PROJECTS/CONF": one folder on Windows, two here; and Mono matches the loader's
                // "*.csv" by case.
                var written = Path.Combine(app.BrarerixAppConfigData.AppsDbDirectory, "BL-H42\\PROJECTS");
                var conf = Directory.CreateDirectory(Path.Combine(app.BrarerixAppConfigData.AppDataRootDirectory, "PROJECTS", "CONF")).FullName;
                File.Move(Path.Combine(written, "CONF", "PROJEC01.PRJ"), Path.Combine(conf, "PROJEC01.PRJ"));
                File.Move(Path.Combine(written, "PROJEC01", "CSV", "CHARGE03.CSV"), Path.Combine(written, "PROJEC01", "CSV", "CHARGE03.csv"));
                var display = new Fake<IAppMeasurementDataDisplayService>();
                DialogIoc.Instance.Bind<IAppMeasurementDataDisplayService>().ToConstant(display.Object);

                new ProjectContentH42ViewViewModel().LoadedCommand.Execute(null);
                for (var wait = 0; wait < 100 && !display.Calls.ContainsKey("ShowSelectedChargeMessdatenDetails"); wait++)
                    Task.Delay(100).Wait();

                var charge = app.CurrentProject?.SelectedCharge;
                return app.BrarerixProjects.Select(p => p.GUID + ":" + string.Join(",", p.Charges.Select(c => c.GUID)))
                    .Concat(new[] { charge?.GUID, charge?.ChargeFileCsvData?.DataTable?.Rows.Count.ToString(), display.Calls.Count.ToString() }).ToArray();
            }));

            // The tree's one project with its charge, selected with both readings, its details shown.
            Assert.Equal(new[] { "PROJEC01:CHARGE03", "CHARGE03", "2", "1" }, result);
        }

        /// <summary>
        /// Loads the H42 module as App does, plugs in the simulated H42 and gives the serial
        /// service the module binds, once it has found the meter's adapter.
        /// </summary>
        private static IUsbBlueSeriesSerialDeviceService FoundMeter()
        {
            DialogIoc.Instance.LoadModule<H42UartSerialComModul>();
            SimulatedH42.PlugIn();
            var service = DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>();
            service.SerialPort.ScanAllSerialComportUsbDevicesAsync().Wait();
            return service;
        }

        // Only the meter's FTDI adapter is attached: the MicroChip scan after the FTDI one finds
        // nothing and keeps the FTDI adapter found.
        [Fact]
        public void Scan_OnlyAnFtdiAdapter_StaysFoundAsFtdi()
        {
            var found = InStart(() => { FoundMeter(); return ((UsbState)DialogIoc.Instance.Resolve<IUsbState>()).SerialDeviceFound.ToString(); });

            Assert.Equal("FTDI", found);
        }

        // 1/1 and 1/2 from the meter, saved through the module's IH42MessdatenService.
        [Fact]
        public void ImportFromDevice_SavesEachValidChannelAsAChargeOfTheBlueSeriesProject()
        {
            var result = InStart(() => InH42Workspace(app =>
            {
                var service = FoundMeter();
                H42Exchange.Run(service, service.GetListValidChargeCommand_1_1());
                H42Exchange.Run(service, service.GetCommand_1_2());

                var project = Path.Combine(app.BrarerixAppConfigData.AppsDbDirectory, "BL-H42\\PROJECTS", "PROJEC01");
                return Directory.GetFiles(Path.Combine(project, "CSV")).OrderBy(f => f)
                    .Select(f => Path.GetFileName(f) + ":" + (File.ReadAllLines(f).Length - 1))
                    .Concat(new[] { File.ReadAllText(Path.Combine(project, "CONF", "CHARGE01.MES")).Contains("\"devSerNum\":\"FT4H42A7\"").ToString() })
                    .Concat(new[] { File.ReadAllText(Path.Combine(project, "CONF", "CHARGE01.MES")).Contains("\"manCompTempL\":201,").ToString() })
                    .ToArray();
            }));

            // The charge's compensation temperature is the first reading's 20.1 °C in tenths.
            Assert.Equal(new[] { "CHARGE01.CSV:3", "CHARGE02.CSV:2", "CHARGE04.CSV:1", "True", "True" }, result);
        }

        // The ribbon's firmware checks show their outcome in WPF message boxes (no PresentationFramework
        // here), so their service calls run one by one: the meter identified (1/3) while the ribbon
        // is up, its match with the workspace (an A PLUS meter belongs to another one), the manual
        // check (ping, then the server's version against the meter's) and the automatic one
        // (against the workspace's known devices, where the ribbon put the meter).
        [Fact]
        public void RibbonFirmwareCheck_KeepsTheMeterAndFindsTheLatestVersionOnTheFirmwareServer()
        {
            var result = InStart(() => InH42Workspace(app =>
            {
                DraveLio.Interfaces.V1.Services.OloServerSettings.BASE_URI = OloServer.Start(TestApp.FreePort()).BaseUri;
                var service = FoundMeter();
                new RibbonMenuH42ViewViewModel(app);
                H42Exchange.Run(service, service.GetSerialUsbDeviceIdCommand_1_3());
                var deviceService = DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
                var matches = deviceService.IsConnectedSerialDeviceMatchesWorkspace(EDialogWorkspace.BL_H_42);

                var manual = service.IsNewFirmwareUpdatesAvailableAsync(EDialogWorkspace.BL_H_42).Result;
                var automatic = service.IsNewFirmwareUpdatesAvailableAsync(app.SerialUsbDeviceManager).Result;
                SimulatedH42.Current.DeviceType = (int)EBrarerixDeviceType.BL_A_PLUS;
                H42Exchange.Run(service, service.GetSerialUsbDeviceIdCommand_1_3());
                return new[] { service.PingAsync().Result.Content, service.SerialPort.FirmwareVersionAsString,
                    string.Join(",", app.SerialUsbDeviceManager.H42Devices.Select(device => device.SerialNumber + ":" + device.FirmwareVersion)),
                    matches + ":" + deviceService.IsConnectedSerialDeviceMatchesWorkspace(EDialogWorkspace.BL_H_42),
                    manual.Item2 + ":" + manual.Item1.FirmwareVersion,
                    automatic.Item2 + ":" + automatic.Item1.FirmwareVersion + ">" + automatic.Item1.NewFirmwareVersion,
                    service.DeviceFirmwareAvailabilityChecks(EDialogWorkspace.BL_H_42).IsFirmwareChecked.ToString() };
            }));

            Assert.Equal(new[] { "OK", "1.2.3", "FT4H42A7:123", "True:False", "True:215", "True:123>215", "False" }, result);
        }

        // "Switch to CH17" in the H42 ribbon at run time (NavigateToCh17 sets the workspace): the
        // view model that the start opened in BL H 42 takes the CH17 application of its data folder.
        [Fact]
        public void SwitchToCh17_TheViewModelTakesTheCh17ApplicationOfTheDataFolder()
        {
            var result = InStart(() =>
            {
                var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h013-" + Guid.NewGuid().ToString("N"))).FullName;
                DialogIoc.Instance.Resolve<ICoreDomainAppService>().SetDefaultRootPath(folder);
                var viewModel = (DraveLioProViewModel)DialogIoc.Instance.Resolve<IDraveLioProViewModel>();
                viewModel.PathAppDataFolder = folder;
                viewModel.CurrentWorkspaceView = EDialogWorkspace.BL_H_42;
                viewModel.DeserializeBrarerixAppStates();
                var h42 = viewModel.BrarerixApp;

                viewModel.CurrentWorkspaceView = EDialogWorkspace.DevCH17;
                return new[] { h42.GetType().Name, viewModel.BrarerixApp.GetType().Name,
                    (h42.BrarerixAppConfigData.AppRootDirectory == viewModel.BrarerixApp.BrarerixAppConfigData.AppRootDirectory).ToString() };
            });

            Assert.Equal(new[] { nameof(BrarerixBLH42Application), nameof(BrarerixCH17Application), "True" }, result);
        }
    }
}
