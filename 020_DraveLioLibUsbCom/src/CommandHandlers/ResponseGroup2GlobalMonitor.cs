/*
 * Static registry shared by every caller: it maps packet ids to names, holds named byte buffers
 * for incoming binary data, keeps file paths of images imported from CH17 devices, and bounds a
 * queue of request commands already written. Both clear methods check the calling thread. From a
 * background thread they post the clearing through AppDataContext.BeginInvoke and return before it
 * runs. Otherwise they clear at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveLio.Interfaces.V1;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    public class ResponseGroup2GlobalMonitor
    // dual purpose class that holds a list of packetIds 
    // and centralized class to hold binary data from incoming packets.
    {
        /// <summary>
        /// The setter replaces the shared dictionary, so code that kept the old reference keeps
        /// writing to the old instance.
        /// </summary>
        private static Dictionary<string, List<byte>> m_binaryData = new Dictionary<string, List<byte>>();

        static public Dictionary<string, List<byte>> IncomingBinaryData
        {
            get { return m_binaryData; }
            set { m_binaryData = value; }
        }
        /// <summary>
        /// Keys are long, while AddKeyPacketId takes an int that is widened implicitly.
        /// </summary>
        private static Dictionary<long, string> m_listePacketIds = new Dictionary<long, string>();

        public static Dictionary<long, string> DictionaryPacketIds
        {
            get
            {
                return m_listePacketIds;
            }
            set
            {
                m_listePacketIds = value;
            }
        }
        /// <summary>
        /// For storing temporarily files beeing downloaded from CH17 device.
        /// </summary>
        private static List<string> m_ListImportedImagesFromCH17Devices = new List<string>();

        public static List<string> ListImportedImagesFromCH17Devices
        {
            get
            {
                // If the list was set to null, it is recreated here, so readers never get null.
                if (m_ListImportedImagesFromCH17Devices == null)
                {
                    m_ListImportedImagesFromCH17Devices = new List<string>();
                }
                return m_ListImportedImagesFromCH17Devices;
            }
            set
            {
                m_ListImportedImagesFromCH17Devices = value;
            }
        }

        // Store Requests to Send from View
        private const int QUEUE_SIZE = 300000;
        /// <summary>
        /// This queue is used to store the writing commands that issued from View requests.
        /// </summary>
        private static Queue<RequestCmd> m_ListOfAlreadyWrittenPacketId = new Queue<RequestCmd>(300000);
        public static void AddPacketId(RequestCmd command)
        {
            m_ListOfAlreadyWrittenPacketId.Enqueue(command);
            // When the enqueue brings the count to 300000, everything except the newest command is
            // dropped. The count then falls back to 1, so older commands are no longer found by
            // IsPacketIdAlreadyWritten.
            if (m_ListOfAlreadyWrittenPacketId.Count >= QUEUE_SIZE)
            {
                // LastOrDefault walks the whole queue to reach the newest item.
                var lastValue = m_ListOfAlreadyWrittenPacketId.LastOrDefault();
                m_ListOfAlreadyWrittenPacketId.Clear();
                m_ListOfAlreadyWrittenPacketId.Enqueue(lastValue);
            }
        }

        public static void ClearAllPacketIds()
        {
            try
            {
                // In this branch the clearing is only posted, so callers must not expect the
                // collections to be empty when the method returns.
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    AppDataContext.BeginInvoke(new Action(() =>
                    {
                        m_ListOfAlreadyWrittenPacketId.Clear();
                        m_listePacketIds.Clear();
                    }));
                    return;
                }
                m_ListOfAlreadyWrittenPacketId.Clear();
                m_listePacketIds.Clear();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers get no sign of failure.
                BrarerixLogger.LogBook.LogEntry("ClearAllPacketIds()", ex, "");
            }
        }
        /// <summary>
        /// This method adds PacketIds to the dictionary for storing values.
        /// </summary>
        internal static void AddKeyPacketId(int packetId, string name)
        {
            // A duplicate id keeps its first name, and later names are ignored.
            if (!DictionaryPacketIds.ContainsKey(packetId))
            {
                DictionaryPacketIds.Add(packetId, name);
            }

        }

        public static bool IsPacketIdAlreadyWritten(RequestCmd packetId)
        {
            // This is a linear scan of up to 300000 commands, using RequestCmd's equality.
            return m_ListOfAlreadyWrittenPacketId.Contains(packetId);
        }

        public static void ClearIncomingBinaryData()
        {
            try
            {
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    AppDataContext.BeginInvoke(new Action(() =>
                    {
                        IncomingBinaryData.Clear();
                    }));
                    return;
                }
                IncomingBinaryData.Clear();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ClearIncomingBinaryData()", ex, "");
            }

        }
        internal static bool ContainsGivenFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            foreach (string path in ListImportedImagesFromCH17Devices)
            {
                // Only the file name is compared, upper-cased on both sides, so "C:\img\photo.jpg"
                // matches "PHOTO.JPG".
                string tempPath = Path.GetFileName(path)?.ToUpper();
                if (string.IsNullOrEmpty(tempPath) == false && tempPath.Equals(fileName.ToUpper()))
                {
                    return true;
                }
            }
            // An empty list or a null or empty fileName returns false.
            return false;
        }
    }
}
