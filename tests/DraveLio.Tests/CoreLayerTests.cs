using System;
using System.IO;
using System.Linq;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.DIModules;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Validations;
using DraveLio.Interfaces.V1.ViewModels;
using Xunit;

namespace DraveLio.Tests
{
    public class CoreLayerTests
    {
        static CoreLayerTests()
        {
            DialogIoc.Instance.LoadModule<BrarerixCoreModule>();
        }

        [Fact]
        public void DialogIoc_GivesTheCoreModulesSingletonAndANewSelfBoundInstanceEachTime()
        {
            var service = DialogIoc.Instance.Resolve<IGlobalApplicationService>();

            Assert.IsType<GlobalApplicationService>(service);
            Assert.Same(service, DialogIoc.Instance.Resolve<IGlobalApplicationService>());
            Assert.NotSame(DialogIoc.Instance.Resolve<GlobalApplicationService>(), DialogIoc.Instance.Resolve<GlobalApplicationService>());
        }

        // As the H42 module binds its two serial services: ResolveByWorkSpaceId picks the one
        // named by IUsbState.DeviceType.
        [Fact]
        public void ResolveByWorkSpaceId_TakesTheBindingNamedByTheUsbState()
        {
            DialogIoc.Instance.Bind<IUsbState>().ToConstant(new UsbStateStub("MicrochipSerialDevice"));
            DialogIoc.Instance.Bind<IComparable>().ToConstant("ftdi").Named("FtdiSerialDeice");
            DialogIoc.Instance.Bind<IComparable>().ToConstant("microchip").Named("MicrochipSerialDevice");

            Assert.Equal("microchip", DialogIoc.Instance.ResolveByWorkSpaceId<IComparable>(EDialogWorkspace.BL_H_42));
        }

        [Fact]
        public void Resolve_WithoutBinding_ThrowsActivationException()
        {
            Assert.Throws<Ninject.ActivationException>(() => DialogIoc.Instance.Resolve<IDraveLioState>());
            Assert.Throws<Ninject.ActivationException>(() => DialogIoc.Instance.Resolve<IGlobalApplicationService>("H42"));
        }

        [Fact]
        public void BrarerixDelegateCommand_RunsOnlyWhenItCanExecute()
        {
            object executed = null;
            var changed = 0;
            var command = new BrarerixDelegateCommand(p => executed = p, p => p != null);
            command.CanExecuteChanged += (s, e) => changed++;

            command.Execute(null);
            Assert.Null(executed);
            Assert.True(command.CanExecute("x"));
            command.Execute("x");
            Assert.Equal("x", executed);
            command.RaiseCanExecuteChanged();
            Assert.Equal(1, changed);
        }

        [Fact]
        public void LogEntry_IsReadBackByGetLogEntries()
        {
            var start = DateTime.Now.AddSeconds(-1);
            var sender = "CoreLayerTests-" + Guid.NewGuid();

            BrarerixLogger.LogBook.LogEntry(sender, new InvalidOperationException("disk full"), "while saving");

            var entry = BrarerixLogger.LogBook.GetLogEntries(start).Entries.Single(e => e.sender == sender);
            Assert.Equal(EErrorCategory.Exception, entry.category);
            Assert.Equal("while saving", entry.context);
            Assert.Equal("disk full", entry.detailsException.ExceptionMessage);
            Assert.DoesNotContain(BrarerixLogger.LogBook.GetLogEntries(DateTime.Now.AddMinutes(1)).Entries, e => e.sender == sender);
        }

        [Fact]
        public void Guards_ThrowOnMissingValues()
        {
            Assert.Throws<ArgumentNullException>(() => Guards.AgainstNull(null));
            Assert.Throws<ArgumentNullException>(() => ((object)null).ValidateArgumentNullException());
            Assert.Throws<ArgumentException>(() => Guards.AgainstNullOrEmpty(""));
            Assert.Throws<DirectoryNotFoundException>(() => Guards.AgainstDirectoryNotFound(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())));
        }

        private class UsbStateStub : IUsbState
        {
            public UsbStateStub(string deviceType) => DeviceType = deviceType;

            public string PortName => null;

            public string DeviceType { get; }

            public EBrarerixDeviceType BrarerixDeviceType => default;

            public void SetDeviceType(string deviceType) { }

            public void SetPortName(string portName) { }

            public void SetSerialDeviceType(EBrarerixDeviceType deviceType) { }

            public void SetFoundSerialDevice(ESerialDeviceType serialPort) { }

            public void PublishUsbDevicesPluggedIn() { }
        }
    }
}
