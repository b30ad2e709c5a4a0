/*
 * Reads an S-record file from disk and parses it into a BrarerixSRecordData.
 */
using System;
using static DraveLio.Interfaces.V1.AppDataContext;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.Utilities;
using Newtonsoft.Json;

namespace DraveLio.Extension.ServiceAccess
{
    public class SRecordDataUtils
    {

        public static ISRecordCollection GetSRecordDataContentAsync(string motFileNameAbsolut)
        {
            // The file is read outside the try, so a missing or unreadable file throws to the
            // caller, while parse errors are logged and null is returned.
            var content = System.IO.File.ReadAllText(motFileNameAbsolut);
            BrarerixSRecordData srecordData = null;
            try
            {
                var isRecordCollection = HttpClientUtils.GetListeSRecords(content);
                srecordData = new BrarerixSRecordData(content, isRecordCollection);
            }
            catch (Exception ex)
            {
                BrarerixApp.Logbook.LogEntry("GetSRecordContentDataAsync(5x)", ex);
            }

            return srecordData;
        }

    }
}
