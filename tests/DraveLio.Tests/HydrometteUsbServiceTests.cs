using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Communication;
using DraveLio.Communication.DIModules;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.LibUsbCom;
using DraveLio.LibUsbCom.CommandHandlers;
using LibUsbDotNet.Simulation;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// The simulated meter and the reply handlers' state are shared: CH17 tests run alone.
    /// </summary>
    [CollectionDefinition("ch17", DisableParallelization = true)]
    public class Ch17Collection
    {
    }

    /// <summary>
    /// The CH17 jobs of part 015's service, resolved from DialogIoc as the start binds it, against
    /// the simulated meter of the LibUsbDotNet stand-in.
    /// </summary>
    [Collection("ch17")]
    public class HydrometteUsbServiceTests : IDisposable
    {
        private const int Vid = 0x04D8;
        private const int Pid = 0x0017;

        private readonly SimulatedCh17Device m_meter;
        private readonly IHydrometteUSBComService m_service;

        static HydrometteUsbServiceTests()
        {
            TestApp.Ensure();
            if (DialogIoc.Instance.TryGet<IAppSettingsService>() == null)
            {
                DialogIoc.Instance.Bind<IAppSettingsService>().ToConstant(new Fake<IAppSettingsService>().With("VendorId", Vid).With("ProductId", Pid).Object);
            }
            DialogIoc.Instance.LoadModule<ToolbarFooterHydrometteUsbModule>();
        }

        public HydrometteUsbServiceTests()
        {
            SimulatedDevices.DisconnectAll();
            m_meter = SimulatedDevices.Connect(Vid, Pid, serialNumber: "17000015");
            m_service = DialogIoc.Instance.Resolve<IHydrometteUSBComService>();
        }

        public void Dispose()
        {
            m_service.CloseUsbConnection();
            SimulatedDevices.DisconnectAll();
        }

        [Fact]
        public async Task ConnectedDeviceProperties_AreRead()
        {
            await m_service.ReadCH17HydromettePropertiesAsync();

            var properties = (ResponseCmd32)CommandFactoryGroup2Handler.ResponseCmd32;
            Assert.Equal("17000015", properties.serialNumber);
            Assert.Equal(EDeviceStatus.FIRMWARE_MODE, properties.deviceStatus);
        }

        // A second import must write again: the reply handlers skip packet ids already seen.
        [Fact]
        public void EepromProjectsAndCharges_AreImportedEachTime()
        {
            // The import writes its paths upper-cased (Windows ignores case): an upper-case folder.
            var importDirectory = "H015EEPROM" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            CommandFactoryGroup2.ImportDirectoryPath = importDirectory;
            try
            {
                for (var import = 0; import < 2; import++)
                {
                    if (Directory.Exists(importDirectory)) Directory.Delete(importDirectory, true);

                    m_service.ImportAllEEPROMProjectsAndCharges(null, new DoWorkEventArgs(null));

                    var main = ResponseGroup4.MainDirectoryEEPROMImport;
                    Assert.True(File.Exists(ResponseGroup4.EEPROMDirectoryProjectConfig + "\\PROJEC00.PRJ"));
                    Assert.True(File.Exists(ResponseGroup4.EEPROMDirectoryProjectConfig + "\\PROJEC01.PRJ"));
                    Assert.True(File.Exists(Path.Combine(main, "PROJEC00", "CONF") + "\\CHARGE02.MES"));
                    Assert.Equal(4, File.ReadAllLines(Path.Combine(main, "PROJEC01", "CSV") + "\\CHARGE01.CSV").Length);
                }
            }
            finally
            {
                if (Directory.Exists(importDirectory)) Directory.Delete(importDirectory, true);
            }
        }

        // Two left and two right values: the right columns hold the right readings, not left slots.
        [Fact]
        public void EepromChargeWithRightValues_KeepsThemInTheRightColumns()
        {
            var data = Path.Combine(Path.GetTempPath(), "h015-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(data, "sdcard"));
            File.Copy(Path.Combine(m_meter.DataDirectory, "device.json"), Path.Combine(data, "device.json"));
            File.WriteAllText(Path.Combine(data, "eeprom.json"), "{'projects':[{'GUID':'PROJEC00','index':1,'charges':[{'matIDL0':1,'matIDL1':1,"
                + "'matIDR0':1,'matIDR1':1,'valNumL':2,'valNumR':2,'measurements':[{'datetime':'d','L':[11,12],'R':[21,22]}]}]}]}");
            SimulatedDevices.DisconnectAll();
            SimulatedDevices.Connect(Vid, Pid, data);
            var importDirectory = "H015EEPROM" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            CommandFactoryGroup2.ImportDirectoryPath = importDirectory;
            try
            {
                m_service.ImportAllEEPROMProjectsAndCharges(null, new DoWorkEventArgs(null));

                var rows = File.ReadAllLines(Path.Combine(ResponseGroup4.MainDirectoryEEPROMImport, "PROJEC00", "CSV") + "\\CHARGE01.CSV");
                Assert.Equal("d;11;12;--?--;21;22;--?--", rows.Last());
            }
            finally
            {
                if (Directory.Exists(importDirectory)) Directory.Delete(importDirectory, true);
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void SdCard_IsExtractedIntoTheImportFolder()
        {
            var importDirectory = Path.Combine(Path.GetTempPath(), "h015-" + Guid.NewGuid().ToString("N"));
            CommandFactoryGroup2.ImportDirectoryPath = importDirectory;
            AppDataContext.MainViewModel.CurrentUsbCommunicationAction = EUsbCommunicationAction.Import;
            try
            {
                m_service.ExtractAllDirectoriesAndFilesFromCH17SDCard(null, new DoWorkEventArgs(null), AppDataContext.MainViewModel);

                var charge = Path.Combine(importDirectory, "APP", "PROJECTS", "PROJEC05", "CONF", "CHARGE01.MES");
                Assert.Equal(m_meter.ReadSdCardFile(@"APP\PROJECTS\PROJEC05\CONF\CHARGE01.MES"), File.ReadAllText(charge));
                var image = Path.Combine(importDirectory, "APP", "IMAGES", "SNAP0001.BMP");
                Assert.Equal(File.ReadAllBytes(Path.Combine(m_meter.DataDirectory, "sdcard", "APP", "IMAGES", "SNAP0001.BMP")), File.ReadAllBytes(image));
                // An import takes no text files.
                Assert.False(File.Exists(Path.Combine(importDirectory, "APP", "PIC", "README.TXT")));
            }
            finally
            {
                AppDataContext.MainViewModel.CurrentUsbCommunicationAction = EUsbCommunicationAction.DEFAULT;
                if (Directory.Exists(importDirectory)) Directory.Delete(importDirectory, true);
            }
        }
    }
}
