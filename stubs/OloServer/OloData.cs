// Stands in for the data of the vendor's firmware server ("OLO" REST back-end): the CH17 devices with
// their purchase transactions, the articles with their firmware versions and S-record files, the lock and
// reset lists, the log entries, the emergency notice and the BL (H42 etc.) firmware info. Kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraveLio.Stubs.Olo
{
    public class OloTransaction
    {
        public int Amount { get; set; } = 1;
        public string ArtNr { get; set; }
        public string ReNr { get; set; } = "";
        public string KdNr { get; set; } = "";
        public string ObjNr { get; set; } = "";
        public string SnNr { get; set; } = "";
        public string Vorgang { get; set; } = "Rechnung erstellt";
        public string BelegDatum { get; set; } = "";
        public string Status { get; set; } = "";
        public string Time { get; set; } = "";
        public string Quelle { get; set; } = "OLO";
    }

    public class OloInternalVersion
    {
        public string ArtikelNumber { get; set; }
        public string FileName { get; set; }
        public string FileNameURL { get; set; }
        public string Update { get; set; }
        public string Version { get; set; }
    }

    public class OloArticle
    {
        public string Nummer { get; set; }
        public List<OloInternalVersion> InterneVersions { get; set; } = new List<OloInternalVersion>();
    }

    public class OloDevice
    {
        public string SerialNumber { get; set; }
        public bool IsLocked { get; set; }
        public bool IsInResetList { get; set; }
        public List<OloTransaction> Transactions { get; } = new List<OloTransaction>();
    }

    public class OloLogEntry
    {
        public long Id { get; set; }
        public string LogType { get; set; }
        public string LogText { get; set; }
        public string Source { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    public class OloBlueSeriesFirmware
    {
        public string DeviceName { get; set; }
        public int DeviceId { get; set; }
        public int FirmwareVersion { get; set; }
        public string FileName { get; set; }
    }

    public class OloNotification
    {
        public bool IsNotificationActiv { get; set; }
        public int MinimumDialogProVersion { get; set; }
        public string Title { get; set; } = "";
        public string Message { get; set; } = "";
        public string Details { get; set; } = "";
    }

    /// <summary>
    /// The server's own small data set. The report article 30003082 is in the catalogue (without
    /// firmware), but no device has bought it: a test adds the purchase with AddTransaction.
    /// </summary>
    public class OloData
    {
        public const string ReportArticleNumber = "30003082";

        public Dictionary<string, OloDevice> Devices { get; } = new Dictionary<string, OloDevice>();
        public Dictionary<string, OloArticle> Articles { get; } = new Dictionary<string, OloArticle>();
        public Dictionary<string, OloBlueSeriesFirmware> BlueSeries { get; } = new Dictionary<string, OloBlueSeriesFirmware>();
        public List<OloLogEntry> LogEntries { get; } = new List<OloLogEntry>();
        public OloNotification Notification { get; } = new OloNotification();

        private long _nextLogId = 1000;

        public OloData()
        {
            AddArticle("30001001", ("1.9.3", "2025-03-10"), ("1.10.0", "2025-09-22"), ("2.0.1", "2026-05-04"));
            AddArticle("30001002", ("1.0.0", "2025-01-15"), ("1.1.0", "2025-11-03"));
            AddArticle("30001004", ("3.1.0", "2026-04-02"), ("3.2.4", "2026-10-19"));
            AddArticle(ReportArticleNumber);

            AddDevice("17000101", "K10023", "RE-2025-0412", "2025-04-12 10:15", "30001001", "30001002");
            AddDevice("17000102", "K10087", "RE-2025-0733", "2025-07-01 08:40", "30001001").IsInResetList = true;
            AddDevice("17000103", "K10112", "RE-2026-0051", "2026-01-20 14:05", "30001001").IsLocked = true;
            AddDevice("17000104", "K10140", "RE-2026-0420", "2026-04-20 09:30", "30001004");

            BlueSeries["H_42"] = new OloBlueSeriesFirmware { DeviceName = "H_42", DeviceId = 42, FirmwareVersion = 215, FileName = "BL_H_42_215.mot" };
            BlueSeries["BL_H42_V2"] = new OloBlueSeriesFirmware { DeviceName = "BL_H42_V2", DeviceId = 142, FirmwareVersion = 104, FileName = "BL_H42_V2_104.mot" };
            BlueSeries["HT_70"] = new OloBlueSeriesFirmware { DeviceName = "HT_70", DeviceId = 70, FirmwareVersion = 121, FileName = "BL_HT_70_121.mot" };

            AddLogEntry("Update_ListItems", "17000101 firmware 1.9.3 -> 1.10.0", "DraveLio");
        }

        public OloArticle AddArticle(string number, params (string version, string date)[] versions)
        {
            var article = new OloArticle { Nummer = number };
            foreach (var (version, date) in versions)
            {
                article.InterneVersions.Add(new OloInternalVersion
                {
                    ArtikelNumber = number,
                    Version = version,
                    Update = date,
                    FileName = $"CH17_{number}_{version}.mot"
                });
            }
            Articles[number] = article;
            return article;
        }

        public OloDevice AddDevice(string serial, string customer, string invoice, string time, params string[] articles)
        {
            var device = new OloDevice { SerialNumber = serial };
            foreach (var article in articles)
                device.Transactions.Add(NewTransaction(serial, article, customer, invoice, time, "Rechnung erstellt"));
            Devices[serial] = device;
            return device;
        }

        public static OloTransaction NewTransaction(string serial, string article, string customer, string invoice, string time, string process)
        {
            return new OloTransaction
            {
                ArtNr = article,
                SnNr = serial,
                KdNr = customer,
                ReNr = invoice,
                Time = time,
                BelegDatum = time.Split(' ')[0],
                Vorgang = process
            };
        }

        public long AddLogEntry(string logType, string logText, string source)
        {
            var entry = new OloLogEntry { Id = ++_nextLogId, LogType = logType, LogText = logText, Source = source, TimeStamp = DateTime.Now };
            LogEntries.Add(entry);
            return entry.Id;
        }

        /// <summary>The file of a firmware version or BL firmware, by its file name.</summary>
        public string FindFirmwareFile(string fileName)
        {
            foreach (var version in Articles.Values.SelectMany(a => a.InterneVersions))
            {
                if (string.Equals(version.FileName, fileName, StringComparison.OrdinalIgnoreCase))
                    return SRecordFile.Build(version.ArtikelNumber + " " + version.Version);
            }
            foreach (var firmware in BlueSeries.Values)
            {
                if (string.Equals(firmware.FileName, fileName, StringComparison.OrdinalIgnoreCase))
                    return SRecordFile.Build(firmware.DeviceName + " " + firmware.FirmwareVersion);
            }
            return null;
        }
    }
}
