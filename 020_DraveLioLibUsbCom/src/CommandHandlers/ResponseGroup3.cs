using System;
using System.Collections.Generic;
using System.Linq;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.LogActions;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

// incoming

namespace DraveLio.LibUsbCom.CommandHandlers
{
	public class ResponseGroup3 : AResponse
	{
		/// <summary>
		/// Public, static and writable; the dispatcher compares GroupCmdID against the literal 3,
		/// not against this field.
		/// </summary>
		public static byte COMMAND_GROUP_ID = 0x03;
		public static byte COMMAND_ID = 0x02;

		/// <summary>
		/// Resolved from DialogIoc on every access, so each use of Service performs a fresh
		/// Resolve.
		/// </summary>
		private IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

		/// <summary>
		/// All parsing happens during construction, so ACKCmd, DecipherRespCmd and
		/// ListeOfResponseCode hold the result as soon as the constructor returns.
		/// </summary>
		public ResponseGroup3(string receivedCmd, ReceivedCmdHandler devicecmd, string importdirectory,
			string exportdirectory)
		{
			HookHandleReceiveCommand(receivedCmd, devicecmd, importdirectory, exportdirectory);
		}


		/// <summary>
		/// Left empty because the handlers called from the constructor do the payload extraction.
		/// </summary>
		protected override void ExtractResponseMessage(string strReceivedCmd)
		{
		}

		private void DecipherIncomingCommand_3_9(string receivedCmd, ReceivedCmdHandler devicecmd)
		{
			CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved = false;
			var index = ReceivedCmd.IndexOf("\u0003") - 27;
			var jsonStrng = ReceivedCmd.Substring(27, index);
			AppDraveLioComLogger.LogDebugMode("information-3-9", jsonStrng);
			// A CRC mismatch only marks ACKCmd as ERROR; processing continues, and ACKCmd is never
			// copied to devicecmd in this flow.
			if (new Crc32Calc().CalculateCrcCode(jsonStrng) != Crc32) ACKCmd = (byte)EnumUSB_CMD.ERROR;
			var cmdResp = SerializerUtils.DeserializeJsonData<ResponseCmd32>(jsonStrng);
			DecipherRespCmd = cmdResp;
			CommandFactoryGroup2Handler.SetDecipherPelnonoDevice(DecipherRespCmd);

			IBrarerixDevice device = null;
			// This reads the shared ResponseCmd32 that SetDecipherPelnonoDevice has just stored, not
			// the local cmdResp. A null deserialization result therefore skips this whole block.
			if (CommandFactoryGroup2Handler.ResponseCmd32 is ResponseCmd32 decipherCmd)
			{
				device = Service.FindDeviceBySerialNumber(decipherCmd.serialNumber, true);
				// An unknown serial number is added through the view model and then looked up
				// again, so device can still be null after this block.
				if (device == null)
				{
					AppDataContext.MainViewModel.TryAddAddNewDevice(decipherCmd);
					device = Service.FindDeviceBySerialNumber(decipherCmd.serialNumber, true);
				}

				try
				{
					if (device != null)
					{
						// Locking is allowed only when the pattern decrypts to a non-null list
						// with a non-zero sum and the local cmdResp reports firmware mode. If
						// Decrypt throws, the reset on the next line is skipped and the device
						// keeps its previous value.
						var list = EncryptionBrarerixCH17Helper.Decrypt(decipherCmd.featurePattern);
						device.CanHydrometteBeLocked = false;
						if (list != null && cmdResp.IsFirmwareModeDetected())
							device.CanHydrometteBeLocked = list.Sum() != 0;

						decipherCmd.CanHydrometteBeLocked = device.CanHydrometteBeLocked;
					}
				}
				catch (Exception e)
				{
					LogBook.LogEntry("decipher_cmd_3_9(999XAX40)", e);
				}


				if (device != null)
				{
					device.UpdateDeviceFirmwarePropeties(decipherCmd);
					AppDataContext.MainViewModel.UpdateAllDevicesFirmwareStatus(decipherCmd);
				}
			}

			if (AppDataContext.MainViewModel != null && device != null)
			{
				device.SetCurrentDeviceConnectionStatus(device);
				AppDataContext.MainViewModel.SetCurrentConnectedDevice(device);
			}

			// The bootloader branch runs even when device is null. The firmware branch requires a
			// device. IsFirmWareModeAsDeviceStartPoint acts as a one-shot flag: the auto-detect
			// event is published once and the flag is then cleared.
			if (cmdResp != null && cmdResp.deviceStatus == EDeviceStatus.BOOTLOADERMODE)
			{
				AppDataContext.SetDeviceOperationMode(device, EDeviceStatus.BOOTLOADERMODE);
				if (AppDataContext.BrarerixApp.IsFirmWareModeAsDeviceStartPoint)
				{
					Service.PublishDeviceBootLoaderModeAutoDetected(device);
					AppDataContext.BrarerixApp.IsFirmWareModeAsDeviceStartPoint = false;
				}
			}
			else if (cmdResp != null && cmdResp.deviceStatus == EDeviceStatus.FIRMWAREMODE && device != null)
			{
				AppDataContext.SetDeviceOperationMode(device, EDeviceStatus.FIRMWAREMODE);
			}

			if (device != null)
			{
				Service.PublishPelnonoDeviceInfoDeciphered(device, EUsbCmdReceived.GetDevicePropertiesCommand_3_2);
				CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved = true;
			}
		}

		/// <summary>
		/// Performs the same steps as the 3-9 flow, split into helpers that each catch and log
		/// their own failures. An empty ReceivedCmd is only logged here; the extraction in
		/// GetReceivedPayload then fails and is caught there.
		/// </summary>
		private void DecipherCommand32()
		{
			CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved = false;

			if (string.IsNullOrEmpty(ReceivedCmd))
			{
				var msg = $"The following message was received from the device: \"{ReceivedCmd}\n";
				LogBook.LogEntry("received-error-from(3-2)-A", "", EErrorCategory.HidLibError);
			}


			// The order matters: DecipherReceivedPayload must store the response in
			// CommandFactoryGroup2Handler before GetIncomingDevice reads it back from there.
			var payLoadData = GetReceivedPayload();
			var decipherCmd = DecipherReceivedPayload(payLoadData);

			var device = GetIncomingDevice(payLoadData);

			UpdateDeviceRelatedEventsAndDeviceProperties(decipherCmd, device);
		}

		/// <summary>
		/// Decides the acknowledgement for write, lock and reset responses. ACKCmd and
		/// devicecmd.ACKCmd are updated here only when a shared response exists; otherwise
		/// devicecmd is left unchanged.
		/// </summary>
		private void DecipherIncommingCommandPattern(string strPayLoadData, ReceivedCmdHandler devicecmd, bool checkIsWrittenPattern)
		{
			var crcMismatch = new Crc32Calc().CalculateCrcCode(strPayLoadData) != Crc32;
			if (crcMismatch) ACKCmd = (byte)EnumUSB_CMD.ERROR;
			var cmdResp = SerializerUtils.DeserializeJsonData<ResponseCmd32>(strPayLoadData);
			DecipherRespCmd = cmdResp;
			CommandFactoryGroup2Handler.SetDecipherPelnonoDevice(DecipherRespCmd);

			if (CommandFactoryGroup2Handler.ResponseCmd32 is ResponseCmd32 decipherCmd)
			{
				var device = Service.FindDeviceBySerialNumber(decipherCmd.serialNumber, true);
				if (device == null)
				{
					AppDataContext.MainViewModel.TryAddAddNewDevice(decipherCmd);
					device = Service.FindDeviceBySerialNumber(decipherCmd.serialNumber, true);
				}

				if (device != null) device.UpdateDeviceFirmwarePropeties(decipherCmd);
				AppDataContext.MainViewModel.UpdateAllDevicesFirmwareStatus(decipherCmd);

				if (checkIsWrittenPattern)
				{
					// With pattern checking, a non-null isWrittenEEprom must sum to exactly 32.
					// For example, 32 entries of 1 give ACK_POLL, while a single 0 gives 31 and
					// ERROR. A missing array is accepted.
					if (decipherCmd?.isWrittenEEprom != null)
					{
						var sum = decipherCmd.isWrittenEEprom.Sum();
						if (sum == 32)
							ACKCmd = (byte)EnumUSB_CMD.ACK_POLL;
						else
							ACKCmd = (byte)EnumUSB_CMD.ERROR;
					}
					else
					{
						ACKCmd = (byte)EnumUSB_CMD.ACK_POLL;
					}
				}
				else
				{
					ACKCmd = (byte)EnumUSB_CMD.ACK_POLL;
				}

				// The CRC result is reapplied here because the branches above overwrite the ERROR
				// set at the start of the method.
				if (crcMismatch) ACKCmd = (byte)EnumUSB_CMD.ERROR;
				devicecmd.ACKCmd = ACKCmd;
			}
		}

		/// <summary>
		/// The Error callback marks each member-level error as handled, so deserialization carries
		/// on past bad values. Exceptions that still escape are logged, and null is returned.
		/// </summary>
		private ResponseCmd32 DecipherReceivedPayload(string strPayLoadData)
		{
			ResponseCmd32 cmdResp = null;
			try
			{
				var errors = new List<string>();

				var settings = new JsonSerializerSettings
				{
					Error = (sender, args) =>
					{
						errors.Add(args.ErrorContext.Error.Message);
						args.ErrorContext.Handled = true;
					},
					Converters = { new IsoDateTimeConverter() }
				};


				cmdResp = JsonConvert.DeserializeObject<ResponseCmd32>(strPayLoadData, settings);
				// Stamps the local receive time onto the response before it is shared.
				if (cmdResp != null) cmdResp.DateTimeLastUsbConnection = DateTime.Now;
				DecipherRespCmd = cmdResp;
				CommandFactoryGroup2Handler.SetDecipherPelnonoDevice(DecipherRespCmd);

				return cmdResp;
			}
			catch (Exception e)
			{
				LogBook.LogEntry("error-from(3-2)", e);
				LogBook.LogEntry("error-from(3-2)-344", strPayLoadData + ":" + ReceivedCmd, EErrorCategory.HidLibError);
			}

			return cmdResp;
		}

		/// <summary>
		/// The parameter is used only in the error log. The device comes from the shared
		/// ResponseCmd32, and the application-level properties are updated even when no device was
		/// found.
		/// </summary>
		private IBrarerixDevice GetIncomingDevice(string strPayLoadData)
		{
			IBrarerixDevice device = null;
			try
			{
				if (CommandFactoryGroup2Handler.ResponseCmd32 is ResponseCmd32 decipherCmd)
				{
					decipherCmd.DateTimeLastUsbConnection = DateTime.Now;
					device = Service.FindDeviceBySerialNumber(decipherCmd.serialNumber, true);
					if (device == null)
					{
						AppDataContext.MainViewModel.TryAddAddNewDevice(decipherCmd);
						device = Service.FindDeviceBySerialNumber(decipherCmd.serialNumber, true); // fetch the new instance
					}

					Service?.UpdatePropertiesUsedDeviceForApplicaiton(decipherCmd);
					if (device != null)
					{
						device.IsSDCardConnected = decipherCmd.isSDCardConnected;
						device.UpdateDeviceFirmwarePropeties(decipherCmd);
						AppDataContext.MainViewModel.UpdateAllDevicesFirmwareStatus(decipherCmd);
					}
				}

				if (AppDataContext.MainViewModel != null && device != null)
				{
					device.SetCurrentDeviceConnectionStatus(device);
					AppDataContext.MainViewModel.SetCurrentConnectedDevice(device);
				}

				return device;
			}
			catch (Exception e1)
			{
				LogBook.LogEntry("GetIncomingDevice-3-9(1)", e1);
				LogBook.LogEntry("GetIncomingDevice-from(3-2)-12",
					strPayLoadData + ":" + ReceivedCmd, EErrorCategory.HidLibError);
			}

			return device;
		}

		private string GetReceivedPayload()
		{
			var jsonStrng = "";
			try
			{
				var index = ReceivedCmd.IndexOf("\u0003") - 27;

				jsonStrng = ReceivedCmd.Substring(27, index);
				if (new Crc32Calc().CalculateCrcCode(jsonStrng) != Crc32) ACKCmd = (byte)EnumUSB_CMD.ERROR;

				return jsonStrng;
			}
			catch (Exception e1)
			{
				LogBook.LogEntry("GetReceivedPayload-3-9(1)", e1);
				LogBook.LogEntry("error-from(3-2)-344", jsonStrng + ":" + ReceivedCmd, EErrorCategory.HidLibError);
			}

			return jsonStrng;
		}

		private void HandleCommandGetDevicePropertiesCommand_3_9(string receivedCmd, ReceivedCmdHandler devicecmd)
		{
			try
			{
				DecipherIncomingCommand_3_9(receivedCmd, devicecmd);
			}
			catch (Exception e1)
			{
				LogBook.LogEntry("DecipherIncomingCommand_3_9(1)", e1);
			}
		}

		private void HandleCommandWriteDeviceFeaturesCommand_3_10(string receivedCmd, ReceivedCmdHandler devicecmd)
		{
			CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved = false;

			var index = ReceivedCmd.IndexOf("\u0003") - 27;
			var jsonStrng = ReceivedCmd.Substring(27, index);
			DecipherIncommingCommandPattern(jsonStrng, devicecmd, true);
		}

		/// <summary>
		/// The payload is a JSON array of EnErrorCode. Both this object and devicecmd are
		/// acknowledged with ACK_POLL without a CRC check.
		/// </summary>
		private void HandleGetCommandDisableAndEnableSDCARD_3_5(string strReceivedCmd, ReceivedCmdHandler receivedCmd)
		{
			var index = strReceivedCmd.IndexOf("\u0003") - 27;
			var innerdata = strReceivedCmd.Substring(27, index);


			var arrCodes = SerializerUtils.DeserializeJsonData<EnErrorCode[]>(innerdata);
			ListeOfResponseCode = arrCodes.ToList();

			ACKCmd = (byte)EnumUSB_CMD.ACK_POLL;
			receivedCmd.ACKCmd = (byte)EnumUSB_CMD.ACK_POLL;
		}

		/// <summary>
		/// Acknowledges without reading the payload.
		/// </summary>
		private void HandleGetCommandInitGlobalFlagsCommand_3_4(string receivedCmd, ReceivedCmdHandler devicecmd)
		{
			ACKCmd = (byte)EnumUSB_CMD.ACK_POLL;
		}

		/// <summary>
		/// Re-runs the 3-2 property parse to refresh DecipherRespCmd, then compares the device
		/// clock with the host clock in either direction. For example, a device 15 s behind gives
		/// 15 &gt; 10, so an adjust request is published; a gap of 8 s is left alone.
		/// </summary>
		private void HandleGetCurrentDeviceDateTimeCommand_3_13(string receivedCmd, ReceivedCmdHandler devicecmd)
		{
			var index = ReceivedCmd.IndexOf('\u0003'.ToString()) - 27;
			var jsonString = ReceivedCmd.Substring(27, index);
			HandleGetDevicePropertiesCommand_3_2();
			if ((DecipherRespCmd as ResponseCmd32)?.CurrentCh17DateTime is { } dt)
			{
				var currentDateTime = DateTime.Now;
				if (Math.Abs((currentDateTime - dt).TotalSeconds) > 10)
				{
					var service = DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();
					service.PublishAdjustDeviceDateTime(currentDateTime, DecipherRespCmd as ResponseCmd32);
				}
			}
		}

		/// <summary>
		/// The check reads devicecmd.ACKCmd as the caller passed it in, because the 3-2 parse above
		/// changes only this object's ACKCmd.
		/// </summary>
		private void HandleGetDeviceDateTimeAndSynchronizationCommand_3_14(string receivedCmd, ReceivedCmdHandler devicecmd)
		{
			var index = ReceivedCmd.IndexOf('\u0003'.ToString()) - 27;
			var jsonString = ReceivedCmd.Substring(27, index);
			HandleGetDevicePropertiesCommand_3_2();

			if (devicecmd.ACKCmd == (byte)EnumUSB_CMD.ACK_POLL)
			{
				var service = DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();
				service.PublishHydrometteCh17DateTimeSynchronized(AppDataContext.MainViewModel?.CurrentConnectedDevice);
			}
		}

		/// <summary>
		/// Wraps the 3-2 flow so that any failure is logged instead of escaping from the
		/// constructor.
		/// </summary>
		private void HandleGetDevicePropertiesCommand_3_2()
		{
			try
			{
				DecipherCommand32();
			}
			catch (Exception e1)
			{
				LogBook.LogEntry("DecipherCommand_3_2(101)", e1);
				var msg = $"The following message was received from the device: \"{ReceivedCmd}\n";
				LogBook.LogEntry("received-error-from(3-2)-B", "", EErrorCategory.HidLibError);
			}
		}

		/// <summary>
		/// Repeats the header copy already made by HookHandleReceiveCommand, then parses the
		/// payload as an error-code array. ACKCmd keeps the value received in the header.
		/// </summary>
		private void HandleGetDevicePropertiesCommand_3_3(string strReceivedCmd, ReceivedCmdHandler devicecmd)
		{
			m_GroupCmdID = devicecmd.GroupCmdID;
			m_cmdId = devicecmd.CommandID;
			ReceivedCmd = strReceivedCmd;
			PacketId = devicecmd.PacketId;
			Crc32 = devicecmd.Crc32;
			ACKCmd = devicecmd.ACKCmd;

			var index = strReceivedCmd.IndexOf("\u0003") - 27;
			var innerdata = strReceivedCmd.Substring(27, index);

			var arrCodes = SerializerUtils.DeserializeJsonData<EnErrorCode[]>(innerdata);
			ListeOfResponseCode = arrCodes.ToList();
		}

		/// <summary>
		/// Locking uses the pattern path without the EEPROM-written check.
		/// </summary>
		private void HandleLockDeviceCommand_3_11(string receivedCmd, ReceivedCmdHandler devicecmd)
		{
			CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved = false;

			var strReceivedCmd = ReceivedCmd;
			var index = strReceivedCmd.IndexOf("\u0003") - 27;
			var strPayLoadData = strReceivedCmd.Substring(27, index);
			DecipherIncommingCommandPattern(strPayLoadData, devicecmd, false);
		}

		/// <summary>
		/// Acknowledges without reading the payload.
		/// </summary>
		private void HandlePutSdCardOnStandByCommand_3_7(string receivedCmd, ReceivedCmdHandler devicecmd)
		{
			ACKCmd = (byte)EnumUSB_CMD.ACK_POLL;
		}

		/// <summary>
		/// Copies ACKCmd to devicecmd again, so devicecmd is updated even when no shared response
		/// existed. In that case it receives the header value, or ERROR after a CRC mismatch.
		/// </summary>
		private void HandleResetDevicePasswordCommand_3_12(string receivedCmd, ReceivedCmdHandler devicecmd)
		{
			CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved = false;

			var index = ReceivedCmd.IndexOf("\u0003") - 27;
			var jsonStrng = ReceivedCmd.Substring(27, index);
			DecipherIncommingCommandPattern(jsonStrng, devicecmd, false);
			devicecmd.ACKCmd = ACKCmd;
		}


		/// <summary>
		/// The import and export directories are set before the group check, so packets from other
		/// groups still change them.
		/// </summary>
		private void HookHandleReceiveCommand(string receivedCmd, ReceivedCmdHandler devicecmd, string importdirectory,
			string exportdirectory)
		{
			SetImportCurrentDirectory(importdirectory);
			SetExportCurrentDirectory(exportdirectory);

			if (devicecmd.GroupCmdID != 3) return;

			// The header fields must be stored before dispatch, because the handlers read
			// ReceivedCmd, Crc32 and ACKCmd from the properties.
			m_GroupCmdID = devicecmd.GroupCmdID;
			m_cmdId = devicecmd.CommandID;
			ReceivedCmd = receivedCmd;
			PacketId = devicecmd.PacketId;
			Crc32 = devicecmd.Crc32;
			ACKCmd = devicecmd.ACKCmd;
			// Command IDs without a case, such as 0x06 or 0x08, fall through with ACKCmd left as
			// received.
			switch (m_cmdId)
			{
				//0x03
				case 0x02:
					HandleGetDevicePropertiesCommand_3_2();
					break;
				case 0x03:
					HandleGetDevicePropertiesCommand_3_3(receivedCmd, devicecmd);
					break;
				case 0x04:
					HandleGetCommandInitGlobalFlagsCommand_3_4(receivedCmd, devicecmd);
					break;
				case 0x05:
					HandleGetCommandDisableAndEnableSDCARD_3_5(receivedCmd, devicecmd);
					break;
				case 0x07:
					HandlePutSdCardOnStandByCommand_3_7(receivedCmd, devicecmd);
					break;
				case 0x09:
					HandleCommandGetDevicePropertiesCommand_3_9(receivedCmd, devicecmd);
					break;
				case 0x0A:
					HandleCommandWriteDeviceFeaturesCommand_3_10(receivedCmd, devicecmd);
					break;
				case 0x0B:
					HandleLockDeviceCommand_3_11(receivedCmd, devicecmd);
					break;
				case 0x0C:
					HandleResetDevicePasswordCommand_3_12(receivedCmd, devicecmd);
					break;
				case 0x0D:
					HandleGetCurrentDeviceDateTimeCommand_3_13(receivedCmd, devicecmd);
					break;
				case 0x0E:
					HandleGetDeviceDateTimeAndSynchronizationCommand_3_14(receivedCmd, devicecmd);
					break;
			}
		}


		/// <summary>
		/// Performs the same mode and publish steps as the tail of the 3-9 flow, but with
		/// null-conditional Service calls and a catch that logs the serialized response.
		/// </summary>
		private void UpdateDeviceRelatedEventsAndDeviceProperties(ResponseCmd32 decypherCmd32, IBrarerixDevice device)
		{
			try
			{
				if (decypherCmd32 != null && decypherCmd32.deviceStatus == EDeviceStatus.BOOTLOADERMODE)
				{
					AppDataContext.SetDeviceOperationMode(device, EDeviceStatus.BOOTLOADERMODE);
					if (AppDataContext.BrarerixApp.IsFirmWareModeAsDeviceStartPoint)
					{
						Service?.PublishDeviceBootLoaderModeAutoDetected(device);
						AppDataContext.BrarerixApp.IsFirmWareModeAsDeviceStartPoint = false;
					}
				}
				else if (decypherCmd32 != null && decypherCmd32.deviceStatus == EDeviceStatus.FIRMWAREMODE && device != null)
				{
					AppDataContext.SetDeviceOperationMode(device, EDeviceStatus.FIRMWAREMODE);
				}

				if (device != null)
				{
					Service?.PublishPelnonoDeviceInfoDeciphered(device, EUsbCmdReceived.GetDevicePropertiesCommand_3_2);
					CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved = true;
				}
			}
			catch (Exception e1)
			{
				LogBook.LogEntry("GetIncomingDevice-3-9(1)", e1);
				LogBook.LogEntry("elatedEventsAndDeviceProperties-from(3-2)-5",
					SerializerUtils.ToJSON(decypherCmd32) + ":" + ReceivedCmd,
					EErrorCategory.HidLibError);
			}
		}
	}
}
