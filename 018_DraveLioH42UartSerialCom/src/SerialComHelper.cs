using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using DraveLio.H42UartSerialCom.Models;
using DraveLio.H42UartSerialCom.Services;
using DraveLio.H42UartSerialCom.Services.Ftdi;
using DraveLio.H42UartSerialCom.Services.MicroChip;
using DraveLio.Interfaces.V1.Services;
using Newtonsoft.Json;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.H42Device;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.ComUSB;
using static DraveLio.Interfaces.V1.AppDataContext;
using FTD2XX_NET;

namespace DraveLio.H42UartSerialCom;

/// <summary>
/// Firmware update helpers: download the image from the server, turn its lines into device
/// commands, send them and report how many were acknowledged.
/// </summary>
public static class SerialComHelper
{
    #region UpdateCurrentFirmware

    /// <summary>
    /// FTDI path: packs several records into one command, each wrapped in braces, so fewer commands
    /// go over the serial link.
    /// </summary>
    public async static Task<CounterCommands> ExecuteUpdateCurrentFirmwareAsync(this UsbFtdiSerialDeviceService usbSerialDevice, EDialogWorkspace dialogWorkspace)
    {
        #region Settup commands and send them
        var fileContent = await HttpClientUtils.QueryContentAsync((await GetFirmwareVersionAsync(dialogWorkspace)).FileNameUrl);
        var sizeToSent = CommandSRecord.SIZE_SENT_SRECORD;
        var totalOfElements = 0;
        var payload = "";

        if (!string.IsNullOrEmpty(fileContent.ErrorMessage))
        {
            // A download error stops the update before any command is sent.
            throw new ArgumentNullException(fileContent.ErrorMessage);
        }

        // Agraupar e formatar os comandos para enviar.
        var linesContent = fileContent.Content.Split('\n');
        List<SRecordFormatted> listOfCommands = new();
        for (int i = 0; i < linesContent.Length; i++)
        {
            // Splitting on '\n' leaves a trailing '\r' on CRLF files. These steps strip it and
            // surrounding whitespace so blank lines are skipped below.
            var strRec = linesContent[i].Replace(Environment.NewLine, "");
            strRec = strRec.Trim();
            strRec = strRec.Replace("\n", "");
            strRec = strRec.Replace("\r", "");
            strRec = strRec.Trim();

            if (!string.IsNullOrEmpty(strRec))
            {
                payload += $"{{{strRec}}}";
                totalOfElements++;
                if (totalOfElements == sizeToSent)
                {
                    // A batch over 300 characters shrinks the batch size by one and rebuilds every
                    // batch from the first line, so all full batches hold the same number of
                    // records. Example: if four records total 320 characters, sizeToSent becomes 3
                    // and parsing restarts.
                    if (payload.Length > 300)
                    {
                        // if payloand larger then 300 setting decrement 1 to send more smaller messages
                        sizeToSent -= 1; 
                        // Set to -1 because the loop's increment brings it back to 0.
                        i = -1; //i reset
                        totalOfElements = 0;//total element loop
                        listOfCommands.Clear();//clean old list
                        payload = "";//payload with many commands
                        continue;
                    }
                    // Each record adds exactly one '{', so the opening count equals the records in
                    // this batch.
                    var allBrackets = GetCountStartEndBracket(payload);
                    listOfCommands.Add(new SRecordFormatted
                    {
                        SRecord = payload,
                        SRecordCount = (byte)allBrackets.Item1
                    });
                    payload = "";
                    totalOfElements = 0;
                }
            }
        }
        // Records left over from an incomplete batch are sent as a final, shorter command.
        if (!string.IsNullOrEmpty(payload) && !payload.Equals("{}"))
        {
            var allBrackets = GetCountStartEndBracket(payload);
            payload = payload.Replace("{}", ""); //For some files it is happending and I have to remove it
            listOfCommands.Add(new SRecordFormatted { SRecord = payload, SRecordCount = (byte)allBrackets.Item2 });
        }

        // Inicio process para contar duração da atualização.
        CommandSRecord.ProcessStarted = DateTime.Now;
        // Counts commands, not file lines, so progress follows batches.
        CommandSRecord.TotalElements = listOfCommands.Count;
        List<IRecordCmd> commands = usbSerialDevice.GetSRecordCommand_2_2(listOfCommands);

        // Envia os comandos
        await usbSerialDevice.SendCommandToSerialDeviceAsync(commands);
        #endregion

        // Get the elements whose response equals ACK
        int totalOfCommandsSuccess = commands.Count(item => item.IsCmdACKReceived);
        CounterCommands counterAccess = new()
        {
            TotalOfCommands = commands.Count,
            ReceivedCommands = totalOfCommandsSuccess,
        };

        // The progress bar is reset whatever the outcome. The success message is shown only when
        // every command was acknowledged.
        BrarerixApp.ProgressBar.SetVisible(false);
        BrarerixApp.ProgressBar.SetProgressValue(0);
        if (totalOfCommandsSuccess == commands.Count)
            BrarerixApp.TextStatusBarMessage = string.Format(Core.Resources.Resources.H42FirmwareUpdateSuccessfullHeader, MainViewModel.DeviceShortName);
        MainViewModel.IsFirmwareUpdatesRunning = false;
        return counterAccess;
    }

    /// <summary>
    /// The updated process for MicroChip is different from FTDI process.
    /// The protocol is BLUE SERIES PROTOCOL V 2.2 x.
    /// The Commnad is diferente.
    /// </summary>
    public async static Task<CounterCommands> ExecuteUpdateCurrentFirmwareAsync(this UsbMicroChipSerialDeviceService usbSerialDevice, EDialogWorkspace dialogWorkspace)
    {
        // Call the DoUpdateCurrentFirmwareAsync method to initiate the firmware update process.
        return await DoUpdateCurrentFirmwareAsync(usbSerialDevice, dialogWorkspace);
    }

    public async static Task<CounterCommands> ExecuteUpdateCurrentFirmwareAsync(this UsbMicroChipSerialDeviceV2Service usbSerialDeviceV2, EDialogWorkspace dialogWorkspace)
    {
        // Call the DoUpdateCurrentFirmwareAsync method to initiate the firmware update process.
        return await DoUpdateCurrentFirmwareAsync(usbSerialDeviceV2, dialogWorkspace);
    }

    /// <summary>
    /// Blue Series path: one record per command, with no batching or length limit.
    /// </summary>
    private async static Task<CounterCommands> DoUpdateCurrentFirmwareAsync(IUsbBlueSeriesSerialDeviceService usbSerialDevice, EDialogWorkspace dialogWorkspace)
    {
        var fileContent = await HttpClientUtils.QueryContentAsync((await GetFirmwareVersionAsync(dialogWorkspace)).FileNameUrl);
        if (!string.IsNullOrEmpty(fileContent.ErrorMessage))
        {
            throw new ArgumentNullException(fileContent.ErrorMessage);
        }

        // Agraupar e formatar os comandos para enviar.
        var linesContent = fileContent.Content.Split('\n');
        List<SRecordFormatted> listOfCommands = new();
        foreach (var contentLine in linesContent)
        {
            var strRec = contentLine.Replace(Environment.NewLine, "");
            strRec = strRec.Trim();
            strRec = strRec.Replace("\n", "");
            strRec = strRec.Replace("\r", "");
            strRec = strRec.Trim();

            if (!string.IsNullOrEmpty(strRec))
            {
                listOfCommands.Add(new SRecordFormatted
                {
                    SRecord = strRec.Trim(),
                    SRecordCount = 1 // Means one command
                });
            }
        }

        // Inicio process para contar duração da atualização.
        CommandSRecord.ProcessStarted = DateTime.Now;
        CommandSRecord.TotalElements = listOfCommands.Count;
        List<IRecordCmd> commands = usbSerialDevice.GetSRecordCommand_2_2(listOfCommands);

        // Envia os comandos
        await usbSerialDevice.SendCommandToSerialDeviceAsync(commands);

        // Get the elements whose response equals ACK
        int totalOfCommandsSuccess = commands.Count(item => item.IsCmdACKReceived);
        CounterCommands counterAccess = new()
        {
            TotalOfCommands = commands.Count,
            ReceivedCommands = totalOfCommandsSuccess,
        };

        // Clears the status text in every outcome, unlike the FTDI path.
        MainViewModel.IsFirmwareUpdatesRunning = false;
        MainViewModel.TextStatusBarMessage = "";
        return counterAccess;
    }

    /// <summary>
    /// Item1 counts '{' and Item2 counts '}'.
    /// </summary>
    public static Tuple<int, int> GetCountStartEndBracket(string payload)
    {
        int startCount = payload.Count(f => f == '{');
        int endCount = payload.Count(f => f == '}');
        return Tuple.Create(startCount, endCount);
    }

    /// <summary>
    /// Return tuple with device firmware data and true or false if update is better than the current firmware.
    /// </summary>
    public async static Task<Tuple<H42DeviceDto, bool>> GetDeviceFirmwareMetaData(this H42DeviceManager deviceManager)
    {
        var h42device = new H42DeviceDto();
        var isNewFirmware = false;

        var fminfo = await GetFirmwareVersionAsync(MainViewModel.CurrentWorkspaceView);
        // Stops at the first device whose firmware is older than the server version. If there is
        // none, an empty DTO and false are returned.
        foreach (var deviceInfo in deviceManager.H42Devices)
        {
            isNewFirmware = fminfo.FirmwareVersion > deviceInfo.FirmwareVersion;
            if (isNewFirmware)
            {
                h42device = new H42DeviceDto()
                {
                    SerialNumber = deviceInfo.SerialNumber,
                    FirmwareVersion = deviceInfo.FirmwareVersion,
                    NewFirmwareVersion = fminfo.FirmwareVersion,
                    LastUpdate = deviceInfo.LastUpdate
                };

                // Breaking here keeps the flag true. Without it, a later up-to-date device would
                // reset the flag while the DTO still described the earlier device.
                break;
            }
        }
        return Tuple.Create(h42device, isNewFirmware);
    }

    /// <summary>
    /// When starting dialog or changed it, firmware files must be downloaded and
    /// they can be downloaded more than one time and it means, it files are dowlnload
    /// until a counter is less then 2.
    /// </summary>
    /// <param name="devicesFirmware">Keep countrer for each device.</param>
    /// <returns>New instance of firmware properties as current counter for this device.</returns>
    public static FirmwareProperties GetFirmwareAvailabilityChecks(this Dictionary<string, int> devicesFirmware)
    {
        var deviceShortName = DeviceWorkspace.GetDeviceShortNameBy(MainViewModel.CurrentWorkspaceView);
        // Per device short name, the first two calls return false and raise the counter to 2.
        // Every later call returns true and leaves the counter at 2.
        if (devicesFirmware.ContainsKey(deviceShortName))
        {
            var devCounter = devicesFirmware[deviceShortName];
            if (devCounter > 1)
            {
                return new FirmwareProperties(true, deviceShortName);
            }
            devicesFirmware[deviceShortName] = ++devCounter;
            return new FirmwareProperties(false, deviceShortName);
        }

        devicesFirmware[deviceShortName] = 1;
        return new FirmwareProperties(false, deviceShortName);
    }

    /// <summary>
    /// Obtém a informação da firmware mais recente e indica se a versão é 
    /// superior à do dispositivo ligado.
    /// </summary>
    public static async Task<Tuple<H42DeviceInfo, bool>> GetFirmwareUpdatesAvailabilityAsync(this BrarerixSerialPort serialPort, EDialogWorkspace workspace)
    {
        var fminfo = await GetFirmwareVersionAsync(workspace);
        // Missing server info or a missing port counts as version 0, so absent server info never
        // reports an update.
        return Tuple.Create(fminfo, (fminfo?.FirmwareVersion ?? 0) > (serialPort?.FirmwareVersion ?? 0));
    }

    public static async Task<H42DeviceInfo> GetFirmwareVersionAsync(EDialogWorkspace dialogWorkspace)
    {
        var http = new HttpClientOloServer();
        var deviceWorkspaceId = DeviceWorkspace.GetDeviceIdBy(dialogWorkspace);
        var uriDeviceId = string.Format(OloServerSettings.H42Uri.URI_FIRMWARE_INFO_ID, deviceWorkspaceId);
        var fminfo = await http.GetContentAsync<H42DeviceInfo>(uriDeviceId);
        // DeviceName is overwritten with the workspace device id, whatever the server returned.
        fminfo.DeviceName = deviceWorkspaceId;
        return fminfo;
    }
    #endregion
}
