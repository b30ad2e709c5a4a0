using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Devices;
using DraveLio.Repository.Modules;
using DraveLio.Repository.V1;
using Xunit;

namespace DraveLio.Tests
{
    [Collection("hsvc")]
    public class RepositoryTests
    {
        // The CH17 device service is a class of a later part: the serializer reaches it through
        // DialogIoc, where LibUsbComTests binds a stand-in that keeps what is set. That binding is
        // made first, so it stands once; here it also records what TryAddAddNewDeviceAsync receives.
        private static readonly Fake<IHydrometteCH17Service> Devices;
        private static readonly List<IBrarerixDevice> Added = new List<IBrarerixDevice>();

        static RepositoryTests()
        {
            TestApp.Ensure();
            RuntimeHelpers.RunClassConstructor(typeof(LibUsbComTests).TypeHandle);
            DialogIoc.Instance.LoadModule<RepositoryModule>();
            Devices = (Fake<IHydrometteCH17Service>)RemotingServices.GetRealProxy(DialogIoc.Instance.Resolve<IHydrometteCH17Service>());
            Devices.With("TryAddAddNewDeviceAsync", (Func<object[], object>)(args => { Added.Add((IBrarerixDevice)args[0]); return Task.CompletedTask; }));
        }

        private static IBrarerixAppSerializerService Serializer => DialogIoc.Instance.Resolve<IBrarerixAppSerializerService>();

        private static BrarerixCH17Application NewApp(string root)
        {
            var app = new BrarerixCH17Application(root, Path.Combine(root, "AppsDB"));
            app.BrarerixAppConfigData.CreateAppsDirectoriesAndFiles("");
            return app;
        }

        private static string TempRoot() => Path.Combine(Path.GetTempPath(), "repo-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public async Task GlobalSettings_AreSavedAndReadBack()
        {
            var root = TempRoot();
            var app = NewApp(root);
            app.AppAxisGlobalSettings.VolumenStromNachkommaStellen = 5;
            app.AppAxisGlobalSettings.TemperaturNachkommaStellen = 4;
            app.AppAxisGlobalSettings.DigitNachkommaStellen = 2;
            await Serializer.SerializeGlobalAppSettingsAsync(app);

            var reloaded = NewApp(root);
            await Serializer.DeSerializeGlobalAppSettingsAsync(reloaded);

            Assert.Equal(5, reloaded.AppAxisGlobalSettings.VolumenStromNachkommaStellen);
            Assert.Equal(4, reloaded.AppAxisGlobalSettings.TemperaturNachkommaStellen);
            // The digit count is kept only while the main view model asks for it.
            Assert.Equal(0, reloaded.AppAxisGlobalSettings.DigitNachkommaStellen);
        }

        [Fact]
        public async Task DeviceList_IsSavedAndRestoredIntoTheDeviceService()
        {
            var app = NewApp(TempRoot());
            var older = new BrarerixDevice("17000151", EFirmwareDeviceStatus.ACTUAL) { DateTimeLastUsbConnection = new DateTime(2026, 1, 1) };
            var newer = new BrarerixDevice("17000150", EFirmwareDeviceStatus.ACTUAL) { CustomName = "Lager", DateTimeLastUsbConnection = new DateTime(2026, 2, 1) };
            Devices.Values["ConnectedCh17Hydromettes"] = new ObservableCollection<IBrarerixDevice> { newer, older };
            Devices.Values["CurrentDeviceUsedForSolution"] = newer;
            Devices.Values["CurrentSelectedDeviceItem"] = older;
            Serializer.SerializeRecentlyConnectedDevice(app);

            Devices.Values["CurrentDeviceUsedForSolution"] = null;
            Devices.Values["CurrentSelectedDeviceItem"] = null;
            Added.Clear();
            Serializer.DeSerializeCurrentSelectedDevices(app);
            await Serializer.DeSerializeListConnectedCh17HydromettesAsync(app);

            // Oldest connection first, then the two current devices.
            Assert.Equal(new[] { "17000151", "17000150", "17000150", "17000151" }, Added.Select(d => d.DeviceSerialNumber));
            Assert.Equal("Lager", Added[1].CustomName);
            Assert.Equal("17000150", ((IBrarerixDevice)Devices.Values["CurrentDeviceUsedForSolution"]).DeviceSerialNumber);
        }

        // The device file is read through BrarerixDeviceConverter: an entry without its
        // "BrarerixType" fails the whole file, so not even the current devices are taken.
        [Fact]
        public void DeviceFile_WithoutBrarerixType_FailsWhole()
        {
            var app = NewApp(TempRoot());
            File.WriteAllText(app.BrarerixAppConfigData.ConnectedDeviceFileNameAbsolut,
                "{\"CurrentSelectedDeviceItem\":{\"BrarerixType\":\"GsDevice\",\"DeviceSerialNumber\":\"17000150\"},"
                + "\"RecentlyConnectedDevices\":[{\"DeviceSerialNumber\":\"17000151\"}]}");
            Devices.Values["CurrentSelectedDeviceItem"] = null;

            Assert.ThrowsAny<Exception>(() => Serializer.DeSerializeCurrentSelectedDevices(app));
            Assert.Null(Devices.Values["CurrentSelectedDeviceItem"]);
        }

        // A project's user settings mapped to their stored form and back keep the attached files.
        [Fact]
        public void ProjectUserSetting_KeepsAttachedFilesThroughStoredForm()
        {
            var setting = new ProjectUserSetting();
            setting.OtherData.ListBrarerixDateien.Add(new Datei(@"C:\Fotos\wand.jpg"));

            var readBack = GsProjectUserSetting.mapBrarerixChargeReverse(GsProjectUserSetting.mapBrarerixCharge(setting));

            Assert.Equal(new[] { @"C:\Fotos\wand.jpg" }, readBack.OtherData.ListBrarerixDateien.Select(d => d.FileFullName));
        }

        // A charge's measurement data in its stored form keeps both channel sensors.
        [Fact]
        public void ChargeData_KeepsItsChannelSensorsInStoredForm()
        {
            var data = new DraveLio.Model.MessDaten.ChargeGridData(null, new DraveLio.Model.Sensors.SensorMoistureWood(), new DraveLio.Model.Sensors.SensorPT100(), DateTime.Now);

            var stored = AGsAbstractChargeData.mapModelObject(data);

            Assert.Equal(new[] { "SensorMoistureWood", "SensorPT100" }, new[] { stored.SensorFirstMessKanal?.SensorType, stored.SensorSecondMessKanal?.SensorType });
        }
    }
}
