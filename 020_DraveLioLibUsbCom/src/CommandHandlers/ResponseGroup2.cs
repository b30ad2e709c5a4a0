using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// Handles group 2 replies (the SD card): folder listings go to
    /// CommandFactoryGroup2Handler.ListeOfResponseCmd210, file listings to ListeOfResponseCmd211,
    /// and the blocks of a downloaded file to ListeOfResponseCmd212 and into the file below the
    /// import folder, at the device path the request named. Image blocks come Base64 coded and
    /// are also gathered in ResponseGroup2GlobalMonitor.IncomingBinaryData.
    /// </summary>
    public class ResponseGroup2 : AResponse
    {
        private static readonly Encoding s_fileEncoding = Encoding.GetEncoding(28591);
        private readonly IRecordCmd m_SentCommand;

        public ResponseGroup2(string receivedCmd, ReceivedCmdHandler devicecmd, IRecordCmd sentCommand,
            string importdirectory, string exportdirectory)
        {
            SetImportCurrentDirectory(importdirectory);
            SetExportCurrentDirectory(exportdirectory);
            m_ReceivedCommandHandler = devicecmd;
            m_SentCommand = sentCommand;
            m_GroupCmdID = devicecmd.GroupCmdID;
            m_cmdId = devicecmd.CommandID;
            ReceivedCmd = receivedCmd;
            PacketId = devicecmd.PacketId;
            Crc32 = devicecmd.Crc32;
            ACKCmd = devicecmd.ACKCmd;
            if (devicecmd.GroupCmdID == 2)
            {
                ExtractResponseMessage(receivedCmd);
            }
        }

        protected override void ExtractResponseMessage(string strReceivedCmd)
        {
            try
            {
                var payload = m_ReceivedCommandHandler.PayLoad;
                // As in the other groups, a CRC mismatch marks the reply; what it carries is still
                // read.
                if (new Crc32Calc().CalculateCrcCode(payload) != Crc32) ACKCmd = (byte)EnumUSB_CMD.ERROR;

                switch (m_cmdId)
                {
                    case 5:
                    case 10:
                    case 25:
                    case 26:
                        var directories = Deserialize<ResponseCmd210>(payload);
                        DecipherRespCmd = directories;
                        CommandFactoryGroup2Handler.AddSDCardDirectory(directories, m_cmdId);
                        break;
                    case 11:
                    case 13:
                        var files = Deserialize<ResponseCmd211>(payload);
                        DecipherRespCmd = files;
                        if (files != null) CommandFactoryGroup2Handler.ListeOfResponseCmd211.Add(files);
                        break;
                    case 12:
                        var content = Deserialize<ResponseCmd212>(payload);
                        DecipherRespCmd = content;
                        if (content != null)
                        {
                            CommandFactoryGroup2Handler.ListeOfResponseCmd212.Add(content);
                            SaveFileContent(content);
                        }
                        break;
                    default:
                        DecipherRespCmd = string.IsNullOrEmpty(payload) ? null : Deserialize<ResponseCmd216>(payload);
                        break;
                }

                if (DecipherRespCmd?.Errors != null)
                {
                    ListeOfResponseCode = DecipherRespCmd.Errors.ToList();
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry($"ResponseGroup2({m_GroupCmdID}/{m_cmdId})", ex, ReceivedCmd);
            }
        }

        /// <summary>
        /// A block at offset 0 starts the file, later blocks are appended. Nothing is written
        /// without an import folder or when the device reported an error for the file.
        /// </summary>
        private void SaveFileContent(ResponseCmd212 content)
        {
            if (string.IsNullOrEmpty(m_ImportCurrentDirectory) || string.IsNullOrEmpty(content.FileName) || content.Errors?.Count > 0)
                return;

            var request = (m_SentCommand as HydroCH17Command)?.PayLoad ?? "";
            var directory = Regex.Match(request, "\"Path\":\"([^\"]*)\"").Groups[1].Value;
            var offset = Regex.Match(request, "\"Offset\":(\\d+)").Groups[1].Value;
            var isFirstBlock = offset == "" || offset == "0";

            var isImage = FileItemPelnono.ImageExtensions.Contains(Path.GetExtension(content.FileName).ToUpperInvariant());
            var bytes = isImage ? Convert.FromBase64String(content.Content ?? "") : s_fileEncoding.GetBytes(content.Content ?? "");
            if (isImage)
            {
                if (isFirstBlock || !ResponseGroup2GlobalMonitor.IncomingBinaryData.ContainsKey(content.FileName))
                {
                    ResponseGroup2GlobalMonitor.IncomingBinaryData[content.FileName] = new List<byte>();
                }
                ResponseGroup2GlobalMonitor.IncomingBinaryData[content.FileName].AddRange(bytes);
            }

            var segments = new[] { m_ImportCurrentDirectory }
                .Concat(directory.Split(new[] { '<', '\\' }, StringSplitOptions.RemoveEmptyEntries).Where(segment => segment != "0:"))
                .Concat(new[] { content.FileName.Replace('<', '\\').Split('\\').Last() });
            var fileName = Path.Combine(segments.ToArray());
            AppDataContext.CreateDirectory(Path.GetDirectoryName(fileName));
            using (var stream = new FileStream(fileName, isFirstBlock ? FileMode.Create : FileMode.Append))
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            (m_SentCommand as HydroCH17Command)?.SetIsCommandCorrectlyHandled(true);
        }

        /// <summary>
        /// Device paths may come with bare '\' in the JSON (as the 7/2 parser allows for); such a
        /// reply is read again with the backslashes doubled.
        /// </summary>
        private static T Deserialize<T>(string payload)
        {
            try
            {
                return SerializerUtils.DeserializeJsonData<T>(payload);
            }
            catch (Exception)
            {
                return SerializerUtils.DeserializeJsonData<T>(payload.Replace("\\", "\\\\"));
            }
        }
    }
}
