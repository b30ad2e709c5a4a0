/*
 * Turns S-record firmware text into numbered batch commands and sends them to the H42 device over
 * USB serial. The text comes from the static SRecordFormatted.h42_firmware when it is set, and
 * from the embedded resource otherwise. Non-empty lines are wrapped in braces and joined into
 * batches whose combined text stays within 500 characters where possible. Each batch becomes one
 * command, and the whole list is sent in a single call.
 */
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.H42.Services;
using DraveLio.Interfaces.V1.Model;
using DraveLio.H42UartSerialCom;
using DraveLio.H42UartSerialCom.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.H42.Modul.Services
{
    /// <summary>
    /// The Model Core Service for all possible Updates for H42 Firmware
    /// </summary>
    public partial class H42FirmwareModelCoreService : IH42FirmwareModelCoreService
    {
        #region Properties
        /// <summary>
        /// Cleared and rebuilt on each update run, with one command per batch.
        /// </summary>
        private List<IRecordCmd> Commands { get; set; } = new List<IRecordCmd>();
        UsbSerialDevice serialPort = new UsbSerialDevice();
        #endregion

        public async Task DoH42FirmwareUpdatesAsync(IH42Application brarerixApp)
        {
            if (await IsNewFirmwareUpdatesAvailableAsync(brarerixApp))
            {
                await DoUpdateCurrentFirmwareAsync();
            }
        }

        #region Private Methods
        /// <summary>
        /// Parse selected updateder record for specific record and isue that to Update firmware
        /// </summary>
        private async Task DoUpdateCurrentFirmwareAsync()
        {
            // This flag stays true while the send is awaited and is reset only after the send
            // returns.
            CommandSRecord.DebugIsFirmwareUpdateStarted = true;

            // The batch size starts at 4 and only goes down. Once lowered, it stays lowered for
            // every later batch in the same run.
            var maxSRecordCount = 4;
            const int maxSRecordLength = 500;

            var str = SRecordFormatted.h42_firmware;
            if (string.IsNullOrEmpty(SRecordFormatted.h42_firmware))
            {
                str = Properties.Resources.h42_firmware;
            }

            #region Seprate record contents
            // Splitting on '\n' can leave a trailing '\r' on each line, which the Replace calls
            // below strip.
            var temp = str.Split('\n');
            var tempSRecordFormatted = new List<SRecordFormatted>();
            var records = "";
            byte sRecordCount = 0;
            var batchStart = 0;
            for (var i = 0; i < temp.Length; i++)
            {
                var singleRecord = (temp[i]);
                singleRecord = singleRecord.Replace(System.Environment.NewLine, "");
                singleRecord = singleRecord.Replace("\n", "");
                singleRecord = singleRecord.Replace("\r", "");

                if (string.IsNullOrEmpty(singleRecord))
                {
                    continue;
                }
                // Records where the current batch starts, so an oversized batch can be read again
                // from its first line.
                if (sRecordCount == 0)
                {
                    batchStart = i;
                }
                records += "{" + singleRecord + "}";
                sRecordCount += 1;
                if (sRecordCount == maxSRecordCount)
                {
                    // For example, four lines of 148 characters become 4 × 150 = 600 characters
                    // with braces, which exceeds 500. The size drops to 3 and the batch is
                    // re-read, giving 450 characters, which is kept.
                    if (records.Length > maxSRecordLength)
                    {
                        maxSRecordCount--;
                        // Set one below batchStart because the loop's i++ brings it back to the
                        // batch's first line.
                        i = batchStart - 1;
                    }
                    else
                    {
                        tempSRecordFormatted.Add(new SRecordFormatted()
                        {
                            SRecord = records,
                            SRecordCount = sRecordCount,
                        });
                    }
                    records = "";
                    sRecordCount = 0;
                }
            }
            // Flushes a final batch that holds fewer records than the current maximum. This batch
            // is not checked against the length limit.
            if (!string.IsNullOrEmpty(records) && (!records.Equals("{}")))
            {
                records = records.Replace("{}", "");
                tempSRecordFormatted.Add(new SRecordFormatted()
                {
                    SRecord = records,
                    SRecordCount = sRecordCount,
                });
            }

            #endregion

            Commands.Clear();

            for (int i = 0; i < tempSRecordFormatted.Count; i++)
            {
                var Record = tempSRecordFormatted[i];
                // Passes the 1-based batch number, the record count in the batch, the total batch
                // count and the braced payload.
                var cmd = (IRecordCmd)CommandFactory.GetSRecordCommand_2_2(
                    (uint)(i + 1)
                    , Record.SRecordCount
                    , tempSRecordFormatted.Count
                    , Record.SRecord
                    );

                Commands.Add(cmd);
            }
            await serialPort.SendCommandToH42DeviceAsync(Commands, tempSRecordFormatted.Count);

            CommandSRecord.DebugIsFirmwareUpdateStarted = false;
        }
        #endregion
    }

    public class SRecordFormatted
    {
        #region Properties
        /// <summary>
        /// When non-empty, this overrides the firmware text from the embedded resource.
        /// </summary>
        internal static string h42_firmware;
        public string SRecord { get; set; }
        public byte SRecordCount { get; set; }
        #endregion
    }
}
