using Newtonsoft.Json;

using System;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>The OLO transaction</summary>
    public class OloLogEntry
    {
        /// <summary>
        /// Format used for the TimeStamp sent to the cloud, e.g. 2024-03-05 14:07 style minutes
        /// without seconds. It is a public static field, so changing it elsewhere changes every
        /// later mapping.
        /// </summary>
        public static string DATETIME_FORMAT = "yyyy-MM-dd HH:mm";

        /// <summary>
        /// cluod call quantity
        /// </summary>
        public string Anzahl { get; set; }

        /// <summary>
        /// cluod call dtoNo
        /// </summary>
        public string ArtNr { get; set; }

        /// <summary>
        /// cluod call time
        /// </summary>
        public string BelegDatum { get; set; }

        /// <summary>
        /// cluod call customerNumber
        /// </summary>
        public string KdNr { get; set; }

        /// <summary>
        /// cluod call objektNo
        /// </summary>
        public string ObjNr { get; set; }

        /// <summary>
        /// cluod call operation type
        /// </summary>
        public string Operation { get; set; }

        /// <summary>
        /// cluod call reNr
        /// </summary>
        public string ReNr { get; set; }

        /// <summary>
        /// cluod call serialNr
        /// </summary>
        public string SnNr { get; set; }

        /// <summary>
        /// cluod call status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// cluod call process
        /// </summary>
        /// <remarks> optional </remarks>
        public string Vorgang { get; set; }

        /// <summary>
        /// Json deserialization of a cloud call
        /// </summary>
        /// <param name="jsonEntry"> the json string </param>
        /// <returns> the cloud call </returns>
        public static List<OloLogEntry> DeSerializeLogEntries(string jsonEntry)
        {
            // Expects a JSON array; a single object here makes Newtonsoft throw, so use
            // DeSerializeLogEntry for one entry. A null input makes Newtonsoft throw, while the
            // JSON literal null yields null.
            return JsonConvert.DeserializeObject<List<OloLogEntry>>(jsonEntry);
        }
        /// <summary>
        /// Counterpart for a single JSON object rather than an array.
        /// </summary>
        public static OloLogEntry DeSerializeLogEntry(string jsonEntry)
        {
            return JsonConvert.DeserializeObject<OloLogEntry>(jsonEntry);
        }

        /// <summary>
        /// Mapp OLoLogEntryDto to OLoLogEntry object
        /// </summary>
        /// <param name="logEntryDto"> the OLoLogEntryDto object </param>
        /// <returns> the OLoLogEntry object </returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static OloLogEntry MapObjectToDto(OloLogEntryDto logEntryDto)
        {
            // The message string lands in the ParamName slot of ArgumentNullException, not in
            // Message.
            if (logEntryDto == null)
            {
                throw new ArgumentNullException("the log must not be null");
            }

            // Maps the DTO back to an entry; the DTO TimeStamp has no counterpart here and is
            // dropped, and Amount becomes Anzahl.
            return new OloLogEntry()
            {
                Anzahl = logEntryDto.Amount,
                ArtNr = logEntryDto.ArtNr,
                KdNr = logEntryDto.KdNr,
                ObjNr = logEntryDto.ObjNr,
                Operation = logEntryDto.Operation,
                ReNr = logEntryDto.ReNr,
                SnNr = logEntryDto.SnNr,
                Status = logEntryDto.Status,
                BelegDatum = logEntryDto.BelegDatum,
                Vorgang = logEntryDto.Vorgang,
            };
        }

        /// <summary>
        /// Mapp OLoLogEntry object to OLoLogEntryDto from DraveLio application to be send to the cloud
        /// </summary>
        /// <param name="logEntryDto"> the OLoLogEntry object </param>
        /// <returns> the OLoLogEntryDto object </returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static OloLogEntryDto MapObjectToDto(OloLogEntry logEntryDto, DateTime? currentDateTme)
        {
            // Null entries are rejected here, so a list holding a null item fails partway through
            // the list overload.
            if (logEntryDto == null)
            {
                throw new ArgumentNullException("the log must not be null");
            }

            return new OloLogEntryDto()
            {
                Amount = logEntryDto.Anzahl,
                ArtNr = logEntryDto.ArtNr,
                KdNr = logEntryDto.KdNr,
                ObjNr = logEntryDto.ObjNr,
                Operation = logEntryDto.Operation,
                ReNr = logEntryDto.ReNr,
                SnNr = logEntryDto.SnNr,
                Status = logEntryDto.Status,
                BelegDatum = logEntryDto.BelegDatum,
                Vorgang = logEntryDto.Vorgang,
                TimeStamp = currentDateTme.HasValue ? currentDateTme.Value.ToString(DATETIME_FORMAT) : "",
            };
        }

        /// <summary>
        /// Every entry in the list gets the same TimeStamp. An empty list gives an empty result
        /// list, while a null item inside throws.
        /// </summary>
        public static List<OloLogEntryDto> MapObjectToDto(List<OloLogEntry> logEntryDto, DateTime? currentDateTme)
        {
            if (logEntryDto == null)
            {
                throw new ArgumentNullException("the log must not be null");
            }

            List<OloLogEntryDto> outList = new List<OloLogEntryDto>();

            foreach (var item in logEntryDto)
            {
                outList.Add(MapObjectToDto(item, currentDateTme));
            }

            return outList;
        }

        /// <summary>
        /// Json Serialization of LogEntry
        /// </summary>
        /// <param name="oloLogEntry"> the object to be serialized </param>
        /// <returns> json string </returns>
        public static string SerializeLogEntry(OloLogEntry oloLogEntry)
        {
            return JsonConvert.SerializeObject(oloLogEntry);
        }

        /// <summary>
        /// Indented output, unlike the single entry overload, so the two forms differ in
        /// whitespace.
        /// </summary>
        public static string SerializeLogEntry(List<OloLogEntry> oloLogEntry)
        {
            return JsonConvert.SerializeObject(oloLogEntry, Formatting.Indented);
        }
    }
}
