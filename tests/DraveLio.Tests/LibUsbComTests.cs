using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using DraveLio.LibUsbCom.CommandHandlers;
using DraveLio.Model.Devices;
using LibUsbDotNet.Simulation;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// The CH17 command set of part 020 over its USB transport, against the simulated meter of the
    /// LibUsbDotNet stand-in. The main view model is the tests' stand-in (TestApp); the device
    /// service and the application services are stand-ins bound here; the meter is the model's
    /// BrarerixDevice.
    /// </summary>
    public class LibUsbComTests : IDisposable
    {
        private const int Vid = 0x04D8;
        private const int Pid = 0x0017;

        private static readonly Fake<IHydrometteCH17Service> s_deviceService = new Fake<IHydrometteCH17Service>();
        private static readonly Fake<IBrarerixApplicationServices> s_appServices = new Fake<IBrarerixApplicationServices>();
        private static readonly BrarerixDevice s_meterDevice = new BrarerixDevice("17004711");
        private static readonly Fake<IDraveLioProViewModel> s_viewModel;

        private readonly SimulatedCh17Device m_meter;
        private string m_importDirectory;
        private readonly CMainHandleDataExchangeComEventDriven m_usb = new CMainHandleDataExchangeComEventDriven(new UsbProperties(Vid, Pid));

        static LibUsbComTests()
        {
            TestApp.Ensure();
            s_viewModel = (Fake<IDraveLioProViewModel>)RemotingServices.GetRealProxy(DialogIoc.Instance.Resolve<IDraveLioProViewModel>());
            // The meter is known to the device service once the view model has added it.
            var known = new List<IBrarerixDevice>();
            s_viewModel.With("TryAddAddNewDevice", (Func<object[], object>)(args => { known.Add(s_meterDevice); return null; }));
            s_deviceService.With("FindDeviceBySerialNumber", (Func<object[], object>)(args => known.FirstOrDefault()));
            DialogIoc.Instance.Bind<IHydrometteCH17Service>().ToConstant(s_deviceService.Object);
            DialogIoc.Instance.Bind<IBrarerixApplicationServices>().ToConstant(s_appServices.Object);
        }

        public LibUsbComTests()
        {
            SimulatedDevices.DisconnectAll();
            m_meter = SimulatedDevices.Connect(Vid, Pid);
        }

        public void Dispose()
        {
            m_usb.Dispose();
            SimulatedDevices.DisconnectAll();
            if (m_importDirectory != null) Directory.Delete(m_importDirectory, true);
        }

        [Fact]
        public void DeviceProperties_3_2_AreReadIntoTheConnectedDevice()
        {
            var commands = CommandFactoryGroup3.GetDevicePropertiesCmd_3_2(null);

            m_usb.SendSRecordEventDrivenToDevice(0, null, commands);

            Assert.All(commands, command => Assert.True(command.IsCmdACKReceived));
            Assert.Equal("CH17", s_meterDevice.DeviceShortName);
            Assert.Equal("1.0.7", s_meterDevice.SwCurrentVersionNo);
            Assert.Equal(EDeviceFirmwareGroup.BASIS_VERSION, s_meterDevice.DeviceCurrentSwLicenseVersion);
            Assert.True(s_meterDevice.IsSDCardConnected);
            Assert.Same(s_meterDevice, s_viewModel.Calls["SetCurrentConnectedDevice"][0]);
            Assert.True(CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved);
        }

        [Fact]
        public void SdCard_FolderIsListedAndAFileDownloadedIntoTheImportFolder()
        {
            var importDirectory = NewDirectory();
            CommandFactoryGroup2.ImportDirectoryPath = importDirectory;
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Clear();
            CommandFactoryGroup2Handler.ListeOfResponseCmd211.Clear();

            m_usb.SendSRecordEventDrivenToDevice(0, null, CommandFactoryGroup2.GetAllDirectoriesOnTheRootDirectoryApp_2_25());
            m_usb.SendSRecordEventDrivenToDevice(0, null, CommandFactoryGroup2Handler.GetSpecifiedFileContentFromSDCARDToHost_CMD_2_11(@"APP\PIC"));
            var file = CommandFactoryGroup2Handler.ListeOfResponseCmd211.Single().Files.Single();
            m_usb.SendSRecordEventDrivenToDevice(0, null, CommandFactoryGroup2Handler.GetContentOfRelatedFileName_CMD_2_12(@"APP\PIC", file));

            Assert.Contains(new HostDirectory { Directory = @"APP\PIC" }, CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths);
            Assert.Equal("README.TXT", file.Name);
            Assert.Equal(m_meter.ReadSdCardFile(@"APP\PIC\README.TXT"), File.ReadAllText(Path.Combine(importDirectory, "APP", "PIC", "README.TXT")));
        }

        // An image comes in Base64 coded blocks; the file gets the bytes.
        [Fact]
        public void SdCard_ImageIsDownloadedAsItsBytes()
        {
            var importDirectory = NewDirectory();
            CommandFactoryGroup2.ImportDirectoryPath = importDirectory;
            var image = new FileItemPelnono { Name = "SNAP0001.BMP", Size = 70 };

            m_usb.SendSRecordEventDrivenToDevice(0, null, CommandFactoryGroup2Handler.GetContentOfRelatedFileName_CMD_2_12(@"APP\IMAGES", image));

            var expected = File.ReadAllBytes(Path.Combine(m_meter.DataDirectory, "sdcard", "APP", "IMAGES", "SNAP0001.BMP"));
            Assert.Equal(expected, File.ReadAllBytes(Path.Combine(importDirectory, "APP", "IMAGES", "SNAP0001.BMP")));
        }

        [Fact]
        public void Eeprom_ProjectsWithTheirChargesAreImportedIntoTheProjectFolders()
        {
            // The import writes its paths upper-cased (as Windows ignores case), so the folder is
            // named in upper case.
            var importDirectory = "H020EEPROM" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            CommandFactoryGroup2.ImportDirectoryPath = importDirectory;
            try
            {
                m_usb.SendSRecordEventDrivenToDevice(0, null, CommandFactoryGroup4.GetAllEEPromProjects_Cmd_4_2());
                m_usb.SendSRecordEventDrivenToDevice(0, null, CommandFactoryGroup4.GetListeOfEEPROMChargeConfiguration_Cmd_4_3());
                var packetId = 0;
                var measurements = ResponseGroup4.ListeOfEEChargeConfigData
                    .SelectMany(charge => CommandFactoryGroup4.GetListeOfEEPROMCharge_CSV_MeasurmentData_Cmd_4_5(charge, ref packetId)).ToList();
                m_usb.SendSRecordEventDrivenToDevice(0, null, measurements);
                ResponseGroup4.ExtractEEPROMDataAndSaveToImportDirectory();

                var main = ResponseGroup4.MainDirectoryEEPROMImport;
                Assert.True(File.Exists(ResponseGroup4.EEPROMDirectoryProjectConfig + "\\PROJEC01.PRJ"));
                Assert.True(File.Exists(Path.Combine(main, "PROJEC00", "CONF") + "\\CHARGE02.MES"));
                var rows = File.ReadAllLines(Path.Combine(main, "PROJEC00", "CSV") + "\\CHARGE01.CSV").Skip(1).ToList();
                Assert.Equal(3, rows.Count);
                // Material 1 keeps its raw value; the others are in tenths.
                Assert.StartsWith("12.03.2026_09:20:11;" + 15.5f + ";" + 20.1f + ";651;--?--", rows[0]);
            }
            finally
            {
                if (Directory.Exists(importDirectory)) Directory.Delete(importDirectory, true);
            }
        }

        [Fact]
        public void Clock_3_14_SetsTheMeterAndPublishesTheSynchronization()
        {
            m_usb.SendSRecordEventDrivenToDevice(0, null, CommandFactoryGroup3.GetCommandDeviceDateTimeSynchronization_3_14());

            Assert.InRange((m_meter.Clock - DateTime.Now).TotalSeconds, -3, 3);
            Assert.True(s_appServices.Calls.ContainsKey("PublishHydrometteCh17DateTimeSynchronized"));
        }

        [Fact]
        public void ReplyWithWrongCrc_IsFlaggedAndTheRequestSentAgain()
        {
            UsbCommLogErrorRecorder.ClearAll();
            m_meter.InjectFault(SimulatedFault.WrongCrc);
            var command = CommandFactoryGroup3.GetDevicePropertiesSingleCmd_3_2();

            m_usb.SendSRecordEventDrivenToDevice(0, null, new List<IRecordCmd> { command });

            Assert.Equal(EnErrorCode.CRC_INVALID, UsbCommLogErrorRecorder.Entries.Single().ErrorCode);
            Assert.Equal(2, command.CounterWaitingForCommand);
            Assert.True(command.IsCmdACKReceived);
        }

        [Fact]
        public void ResetReplyWithWrongCrc_IsFlaggedAndTheRequestSentAgain()
        {
            UsbCommLogErrorRecorder.ClearAll();
            m_meter.InjectFault(SimulatedFault.WrongCrc);
            var commands = CommandFactoryGroup3.GetCommandResetDevicePassword_3_12();

            m_usb.SendSRecordEventDrivenToDevice(0, null, commands);

            Assert.Equal(EnErrorCode.CRC_INVALID, UsbCommLogErrorRecorder.Entries.Single().ErrorCode);
            Assert.Equal(2, commands[0].CounterWaitingForCommand);
        }

        [Fact]
        public void RefusedRequest_IsSentAgainUntilTheMeterAnswers()
        {
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Clear();
            m_meter.InjectFault(SimulatedFault.Nak);
            var commands = CommandFactoryGroup2.GetAllDirectoriesOnTheRootDirectoryApp_2_25();

            m_usb.SendSRecordEventDrivenToDevice(0, null, commands);

            Assert.Equal(2, commands[0].CounterWaitingForCommand);
            Assert.Equal(3, CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Count);
        }

        private string NewDirectory()
        {
            m_importDirectory = Path.Combine(Path.GetTempPath(), "h020-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_importDirectory);
            return m_importDirectory;
        }
    }
}
