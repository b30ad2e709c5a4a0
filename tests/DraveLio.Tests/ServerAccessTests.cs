using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading.Tasks;
using DraveLio.Extension.ServiceAccess.Modul;
using DraveLio.Extension.ServiceAccess.Services;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Exceptions;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Stubs.Olo;
using Ninject.Parameters;
using Xunit;

namespace DraveLio.Tests
{
    [Collection("hsvc")]
    public class ServerAccessTests
    {
        private static readonly OloServer Server;

        static ServerAccessTests()
        {
            TestApp.Ensure();
            Server = OloServer.Start(TestApp.FreePort());
            OloServerSettings.BASE_URI = Server.BaseUri;
            DialogIoc.Instance.LoadModule<H42OloUsbApiModule>();
        }

        // As the start binds it; the settings service it takes is not used by the client.
        private static ICH17OLOFirmwareUpdateHttpApiService Service =>
            DialogIoc.Instance.Get<ICH17OLOFirmwareUpdateHttpApiService>(new ConstructorArgument("appSettingsService", null));

        private static Fake<IBrarerixDevice> Device(string serial) =>
            new Fake<IBrarerixDevice>().With("DeviceSerialNumber", serial).With("OloErrorManager", new RequestErrorManager());

        // Three bought articles whose newest versions are 1.1.0, 2.0.1 (beside 1.10.0 and 1.9.3)
        // and 1.5.0: the device's version is the highest of all, compared part by part.
        [Fact]
        public async Task FirmwareStatus_TakesTheHighestVersionOfTheBoughtArticles()
        {
            lock (Server.Data)
                Server.Data.AddArticle("30001003", ("1.5.0", "2026-02-01"));
            Server.AddTransaction("17000150", "30001002");
            Server.AddTransaction("17000150", "30001001");
            Server.AddTransaction("17000150", "30001003");
            lock (Server.Data)
                Server.Data.Devices["17000150"].IsLocked = true;
            var device = Device("17000150");

            var versions = await Service.ExtractCh17DeviceUpdateStatusFromOLOCloudAsync(device.Object);

            Assert.Equal(new[] { "1.1.0", "2.0.1", "1.5.0" }, versions.Select(v => v.Version));
            Assert.Equal("2.0.1", device.Values["OloFirmwareVersionNbr"]);
            Assert.Equal(true, device.Values["IsSerialNumberInLockList"]);
            Assert.Equal(false, device.Values["IsSerialNumberInResetList"]);
        }

        [Fact]
        public async Task SRecordDownload_GivesTheFileOfTheDevicesFirmware()
        {
            var record = await Service.GetSRecordContentDataAsync(Device("17000102").Object);

            Assert.True(record.AreRetrievedSRecordValid());
            Assert.Equal(10, record.ListOfSRecord.Count);
            var header = record.ListOfSRecord[0].Substring(8, record.ListOfSRecord[0].Length - 10);
            Assert.Equal("30001001 2.0.1", Encoding.ASCII.GetString(Enumerable.Range(0, header.Length / 2)
                .Select(i => Convert.ToByte(header.Substring(i * 2, 2), 16)).ToArray()));
        }

        [Fact]
        public async Task ReportGate_OpensOnlyWhenTheDeviceBoughtTheReportArticle()
        {
            var gate = (DraveLioReportService)DialogIoc.Instance.Resolve<IDraveLioReportService>();
            async Task<List<string>> Articles() => (await Service.GetTransactionsBySnNrAsync("17000101")).Select(t => t.ArtNr).ToList();

            gate.CheckReportFunctionsAvailable(await Articles());
            Assert.False(gate.IsReportFunctionsAvailabe);

            Server.AddTransaction("17000101", "30003082");
            gate.CheckReportFunctionsAvailable(await Articles());
            Assert.True(DialogIoc.Instance.Resolve<IDraveLioReportService>().IsReportFunctionsAvailabe);
        }

        [Fact]
        public async Task ServerError_BecomesOloServerException_AndAnUnknownDeviceIsMarked()
        {
            var error = await Assert.ThrowsAsync<BrarerixOloServerException>(() => Service.GetTransactionsBySnNrAsync("99999999"));
            Assert.Contains("Key not found", error.Message);

            var device = Device("99999999");
            await Service.ExtractCh17DeviceUpdateStatusFromOLOCloudAsync(device.Object);
            Assert.Equal(EFirmwareDeviceStatus.DEVICE_IS_NOT_IN_OLO_LIST, device.Calls["SetDeviceCurrentFirmwareStatus"][0]);
        }

        // The service is one instance: a device the server does not know, asked after a known one,
        // gets none of that device's versions and no firmware file.
        [Fact]
        public async Task UnknownDevice_AskedAfterAKnownOne_GetsNoFirmwareFile()
        {
            Assert.NotNull(await Service.GetSRecordContentDataAsync(Device("17000102").Object));

            Assert.Null(await Service.GetSRecordContentDataAsync(Device("99999998").Object));
        }
    }

    [CollectionDefinition("hsvc")]
    public class HsvcCollection
    {
    }

    /// <summary>
    /// The main view model and the application the services read through AppDataContext are WPF
    /// classes of the start (023): the tests bind stand-ins for them, with the directories a test
    /// sets.
    /// </summary>
    internal static class TestApp
    {
        private static bool _bound;

        public static Fake<IAppDBSettings> Settings { get; } = new Fake<IAppDBSettings>();

        public static void Ensure()
        {
            lock (Settings)
            {
                if (_bound)
                    return;
                var logbook = new Fake<ILogBook>().With("GetAllAbsFileNameLogPages", (Func<object[], object>)(args =>
                    (ELogErrorFileType)args[1] == ELogErrorFileType.APPLICATION
                        ? System.IO.Directory.GetFiles((string)args[0], "*.txt").ToList()
                        : new List<string>()));
                var app = new Fake<IBrarerixApplication>().With("BrarerixAppConfigData", Settings.Object).With("Logbook", logbook.Object);
                DialogIoc.Instance.Bind<IDraveLioProViewModel>().ToConstant(new Fake<IDraveLioProViewModel>().With("BrarerixApp", app.Object).Object);
                DialogIoc.Instance.Bind<IUsersCRQSActionsService>().ToConstant(new Fake<IUsersCRQSActionsService>()
                    .With("GetAllActionsFiles", (Func<object[], object>)(args => new List<string>())).Object);
                DialogIoc.Instance.LoadModule<DraveLio.Messdaten.Repository.Module.MessdatenExtractorModule>();
                _bound = true;
            }
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// An object for an interface: a property gives what was set or given (else its default), a
    /// method the function given for its name (else its default, a finished task for a Task);
    /// each call's arguments are kept.
    /// </summary>
    internal class Fake<T> : RealProxy where T : class
    {
        public Fake() : base(typeof(T))
        {
        }

        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public Dictionary<string, object[]> Calls { get; } = new Dictionary<string, object[]>();

        public T Object => (T)GetTransparentProxy();

        public Fake<T> With(string name, object value)
        {
            Values[name] = value;
            return this;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var returnType = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
            var name = call.MethodName.StartsWith("get_") ? call.MethodName.Substring(4) : call.MethodName;
            object result = null;
            lock (Values)
            {
                Calls[call.MethodName] = call.Args;
                if (call.MethodName.StartsWith("set_"))
                    Values[call.MethodName.Substring(4)] = call.Args[0];
                else if (Values.TryGetValue(name, out var value))
                    result = value is Func<object[], object> function ? function(call.Args) : value;
                else if (returnType == typeof(Task))
                    result = Task.CompletedTask;
                else if (returnType.IsValueType && returnType != typeof(void))
                    result = Activator.CreateInstance(returnType);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
