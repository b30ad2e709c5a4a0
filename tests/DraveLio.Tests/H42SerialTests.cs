using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Threading.Tasks;
using DraveLio.H42UartSerialCom;
using DraveLio.H42UartSerialCom.MeasuremntParser;
using DraveLio.H42UartSerialCom.Models;
using DraveLio.H42UartSerialCom.Services;
using DraveLio.H42UartSerialCom.Services.Ftdi;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Extensions;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using FTD2XX_NET;
using FTD2XX_NET.Simulated;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// The H42 link of part 018 against the simulated H42 behind the FTDI stand-in. Mono's
    /// SerialPort cannot reach the simulator, so each test writes the frames the FTDI service
    /// builds through the FTDI handle and hands each reply frame to the service's
    /// ReceivedCommandHandler, as the service's receive path does.
    /// </summary>
    [Collection("hsvc")]
    public class H42SerialTests : IDisposable
    {
        private static readonly List<H42Messdaten> s_saved = new List<H42Messdaten>();
        private static readonly UsbFtdiSerialDeviceService s_service;

        private readonly SimulatedH42 m_meter = SimulatedH42.PlugIn();
        private readonly string m_logs = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h42-" + Guid.NewGuid().ToString("N"))).FullName;

        static H42SerialTests()
        {
            TestApp.Ensure();
            // The CH17 device service is the LibUsbCom tests' stand-in; the FTDI scan reads its
            // device manager.
            RuntimeHelpers.RunClassConstructor(typeof(LibUsbComTests).TypeHandle);
            var ch17 = (Fake<IHydrometteCH17Service>)RemotingServices.GetRealProxy(DialogIoc.Instance.Resolve<IHydrometteCH17Service>());
            ch17.With("DeviceManager", new Fake<IDevicesManager>().Object);
            if (DialogIoc.Instance.TryGet<IUsbState>() == null)
                DialogIoc.Instance.Bind<IUsbState>().ToConstant(new Fake<IUsbState>().Object);
            DialogIoc.Instance.Bind<IH42MessdatenService>().ToConstant(new Fake<IH42MessdatenService>()
                .With("SaveH42IncomingMeasurementData", (Func<object[], object>)(args => { s_saved.Add((H42Messdaten)args[1]); return null; })).Object);
            s_service = new UsbFtdiSerialDeviceService();
        }

        public H42SerialTests()
        {
            TestApp.Settings.Values["LogBookDirectory"] = m_logs;
            s_service.SerialPort.ScanAllSerialComportUsbDevicesAsync().Wait();
        }

        public void Dispose()
        {
            SimulatedH42.Unplug();
            Directory.Delete(m_logs, true);
        }

        [Fact]
        public void DeviceId_1_3_IdentifiesTheH42AndItsFirmware()
        {
            var detected = new List<int>();
            s_service.SerialPort.FdtiSerialDeviceHandler.UartSerialUsDetected += (s, e) => detected.Add(e.FirmwareVersion);
            var commands = s_service.GetSerialUsbDeviceIdCommand_1_3();

            var handlers = Exchange(commands);

            Assert.Equal("COM7", s_service.SerialPort.PortName);
            Assert.Equal("FT4H42A7", s_service.SerialPort.DeviceSerialNumber);
            Assert.True(s_service.SerialPort.IsFdtiUsbSerialConnected);
            Assert.True(commands[0].IsCmdACKReceived);
            Assert.Equal("1.2.3", s_service.SerialPort.FirmwareVersionAsString);
            Assert.Equal(new[] { 123 }, detected);
            Assert.Equal(200, handlers[0].BufferSize.BUFFER_SIZE_PAYLOAD);
        }

        [Fact]
        public void Import_1_1_And_1_2_ReadsTheValidChannelsAndTheirMeasurements()
        {
            UartSerialComportResponse.ClearAll();
            s_saved.Clear();

            Exchange(s_service.GetListValidChargeCommand_1_1());
            var channels = s_service.GetCommand_1_2();
            Exchange(channels);

            Assert.Equal(new[] { 1, 2, 4 }, UartSerialComportResponse.MessPunktH42.Select(charge => charge.ChargeIndex));
            Assert.All(channels, command => Assert.True(command.IsCmdACKReceived));
            Assert.Equal(new[] { 1, 2, 4 }, s_saved.Select(data => data.ChargeIndex));
            Assert.Equal(new[] { 3, 2, 1 }, s_saved.Select(data => data.ListSensorDaten.Count));
            var first = s_saved[0].ListSensorDaten[0];
            Assert.Equal(15.2f, first.Humidity, 3);
            Assert.Equal(20.1f, first.Temperature, 3);
            Assert.Equal(7, first.MaterialId);
        }

        [Fact]
        public void Firmware_2_2_EveryGroupOfSRecordsIsAcknowledged()
        {
            var records = Enumerable.Range(0, 10).Select(index => SRecord(index * 16)).ToList();
            var groups = records.Select((record, index) => new { record, index }).GroupBy(item => item.index / CommandSRecord.SIZE_SENT_SRECORD)
                .Select(group => string.Concat(group.Select(item => "{" + item.record + "}")))
                .Select(payload => new SRecordFormatted { SRecord = payload, SRecordCount = (byte)SerialComHelper.GetCountStartEndBracket(payload).Item1 })
                .ToList();
            var commands = s_service.GetSRecordCommand_2_2(groups);

            Exchange(commands);

            Assert.Equal(3, commands.Count);
            Assert.Equal(commands.Count, commands.Count(command => command.IsCmdACKReceived));
            Assert.Equal(records, m_meter.FirmwareRecords);
        }

        [Fact]
        public void Firmware_2_2_AFrameWithABadCrcIsRefused()
        {
            var command = s_service.GetSRecordCommand_2_2(new List<SRecordFormatted> { new SRecordFormatted { SRecord = "{" + SRecord(0) + "}", SRecordCount = 1 } })[0];
            var frame = command.TransmitCommandFromHost;
            var broken = new CommandSRecord { GroupCmdID = 2, CommandID = 2, PacketId = command.PacketId, CountSentSRecord = 1,
                TransmitCommandFromHost = frame.Substring(0, 7) + "00000000" + frame.Substring(15) };

            var handler = Exchange(new List<IRecordCmd> { broken }).Single();

            Assert.Equal(0x15, handler.ACKCmd);
            Assert.False(broken.IsCmdACKReceived);
            Assert.Empty(m_meter.FirmwareRecords);
        }

        [Fact]
        public void Firmware_2_2_AReplyToNoSentCommandIsNotAcknowledged()
        {
            var command = s_service.GetSRecordCommand_2_2(new List<SRecordFormatted> { new SRecordFormatted { SRecord = "{" + SRecord(0) + "}", SRecordCount = 1 } })[0];
            var reply = "\u000202#02#\u0006#00000000#" + (command.PacketId + 1).ToString("X8") + "#OK;[1,1,1,1]\u0003";

            var handler = new ReceivedCommandHandler(s_service, reply, new List<IRecordCmd> { command }, s_service.SerialPort.FdtiSerialDeviceHandler);
            handler.HandleIncomningCommand();

            Assert.Null(handler.SentActualCommand);
            Assert.False(command.IsCmdACKReceived);
        }

        [Fact]
        public async Task DeviceId_1_3_UnansweredWhenTheMeterIsGone()
        {
            var commands = s_service.GetSerialUsbDeviceIdCommand_1_3();
            SimulatedH42.Unplug();

            var handlers = Exchange(commands);
            await commands[0].WaitForCommandAckAsync(300);

            Assert.Empty(handlers);
            Assert.False(commands[0].IsCmdACKReceived);
            Assert.Empty(await s_service.SerialPort.FdtiSerialDeviceHandler.ScanAllFtdiDevices());
            Assert.False(s_service.SerialPort.IsFdtiUsbSerialConnected);
        }

        [Fact]
        public void SendCommandToH42Device_ThrowsWhenAllFourAttemptsFail()
        {
            ((Fake<IBrarerixApplication>)RemotingServices.GetRealProxy(AppDataContext.BrarerixApp)).With("ProgressBar", new DraveLio.Model.Com.ProgressBar());

            Assert.Throws<ArgumentNullException>(() => new UsbSerialDevice().SendCommandToH42Device(null, 1));
        }

        private static List<ReceivedCommandHandler> Exchange(List<IRecordCmd> commands) => H42Exchange.Run(s_service, commands);

        /// <summary>An S1 record of 8 data bytes at the address, with its checksum.</summary>
        private static string SRecord(int address)
        {
            var bytes = new List<int> { 11, address >> 8, address & 0xFF };
            bytes.AddRange(Enumerable.Range(address, 8).Select(value => value & 0xFF));
            bytes.Add(0xFF - (bytes.Sum() & 0xFF));
            return "S1" + string.Concat(bytes.Select(value => value.ToString("X2")));
        }
    }

    internal static class H42Exchange
    {
        /// <summary>
        /// Writes each command's frame to the meter through the FTDI handle of the adapter the
        /// service found and hands each reply frame to the service's handler.
        /// </summary>
        public static List<ReceivedCommandHandler> Run(IUsbBlueSeriesSerialDeviceService service, List<IRecordCmd> commands)
        {
            var ftdi = new FTDI();
            ftdi.OpenBySerialNumber(service.SerialPort.DeviceSerialNumber);
            var handlers = new List<ReceivedCommandHandler>();
            foreach (var command in commands)
            {
                uint count = 0;
                ftdi.Write(command.TransmitCommandFromHost, (uint)command.TransmitCommandFromHost.Length, ref count);
                ftdi.Read(out var reply, 4096, ref count);
                foreach (var frame in UsbComUtils.GetTextFromStartAndEndV2(reply))
                {
                    var handler = new ReceivedCommandHandler(service, frame, commands, service.SerialPort.FdtiSerialDeviceHandler);
                    handler.HandleIncomningCommand();
                    handlers.Add(handler);
                }
            }
            ftdi.Close();
            return handlers;
        }
    }
}
