/*
 * Converts a charge's measurement series into report grid data, and manages report project JSON
 * files in the configured report directory. ConvertGetChargeGridData lays each series' temperature
 * readings into a grid sized by the charge's JSON config. DeserializeAllReportProjects reads every
 * JSON file in that directory, limiting embedded type names through a nested binder, then attaches
 * each project's charges. GenerateNewReportGuid scans the same directory for the first unused
 * numbered report name.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Reports.Services;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Reports.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DraveLio.Reports.Services
{
    public class ReportRepository : IReportRepository
    {

        /// <summary>
        /// Builds one ReportGridData per measurement series of the charge, all sharing the grid
        /// size from the charge's JSON config.
        /// </summary>
        public List<ReportGridData> ConvertGetChargeGridData(IBrarerixCharge acharge)
        {
            List<ReportGridData> newGridDataList = new();
            var charge = acharge as ABrarerixCharge;
            ChargeCsvData chargeData = charge.ChargeFileCsvData;
            foreach (ABrarerixMessReihe messreiheitem in charge.ChargeFileCsvData.ListeMessReihen)
            {
                var griddata = new ReportGridData();
                griddata.MessDaten = new List<ReportDataItem>();
                griddata.ColumnsCount = chargeData.JsonConfig.columns;
                griddata.RowsCount = chargeData.JsonConfig.rows;
                griddata.Id = messreiheitem.Sensor.Material.Id;
                griddata.Id = messreiheitem.Sensor.Material.Id;
                // Each table row holds a DateTime in column 0 and a float value in column 1; both
                // are unboxed by cast below.
                var systemMeasurementDataTable = messreiheitem.GetMeasurementData(ESystemMeasurement.Temperature);

                // Running index into the table; readings fill the grid row by row, left to right.
                int indexof = 0;
                for (int rowIndex = 0; rowIndex < griddata.RowsCount; rowIndex++)
                {
                    for (int columnIndex = 0; columnIndex < griddata.ColumnsCount; columnIndex++)
                    {
                        // Stops placing items once readings run out. For example, with 2 rows, 3
                        // columns and 4 readings, items land at (0,0), (0,1), (0,2) and (1,0).
                        // Readings beyond rows × columns are left out.
                        if (indexof >= systemMeasurementDataTable.Rows.Count) break;
                        ReportDataItem item = new ReportDataItem();
                        item.ColumnIndex = columnIndex;
                        item.RowIndex = rowIndex;
                        item.Datum = (DateTime)(systemMeasurementDataTable.Rows[indexof][0]);
                        item.Value = (float)(systemMeasurementDataTable.Rows[indexof])[1];
                        griddata.MessDaten.Add(item);
                        indexof++;
                    }
                }
                griddata.Id = messreiheitem.Sensor.Material.Id;
                griddata.SensorSide = messreiheitem.Sensor.SensorLocation; // Side / Left , Right

                //StartMesseDatum und EndedMesseDatum
                if (griddata.MessDaten != null && griddata.MessDaten.Count > 0)
                {
                    // Items were added in table order, so the first and last items give the start
                    // and end dates of the series.
                    var lastI = griddata.MessDaten.Count;
                    var first = griddata.MessDaten[0];
                    griddata.StartMessdatum = first.Datum;
                    var last = griddata.MessDaten[lastI - 1];
                    griddata.EndMessdatum = last.Datum;
                }

                newGridDataList.Add(griddata);
            }
            return newGridDataList;
        }

        #region Genarate report Id by project folder

        /// <summary>
        /// Lade alle report projects
        /// Deserialize all ReportProject Files
        /// </summary>
        public List<IProjectReport> DeserializeAllReportProjects()
        {
            List<IProjectReport> list = new List<IProjectReport>();
            // Every JSON file in the report directory is treated as a project file.
            var reportFiles = Directory.GetFiles(AppDataContext.BrarerixApp.BrarerixAppConfigData.RalvoDorConfDirectory, "*.json");
            // With TypeNameHandling.Auto, a $type name may appear where the declared type differs
            // from the stored one; the binder decides which names resolve.
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, SerializationBinder = new ReportProjectTypesBinder() };
            foreach (var file in reportFiles)
            {
                try
                {
                    var report = JsonConvert.DeserializeObject<ProjectReport>(File.ReadAllText(file), settings);
                    // A file that deserializes to null is skipped without being logged.
                    if (report is null) continue;
                    // Each charge is stamped with its project's Guid before being added to the
                    // project's charge list.
                    var charges = report.DeserializeAllReportCharge();
                    foreach (var charge in charges)
                    {
                        charge.ProjectGuid = report.Guid;
                        report.ListReportCharge.Add(charge);
                    }
                    list.Add(report);
                }
                catch (Exception ex)
                {
                    // A failing file is logged and skipped, so the remaining files still load.
                    BrarerixLogger.LogBook.LogEntry("DeserializeReports(303FR)", ex);
                }
            }
            return list;
        }

        /// <summary>
        /// A report project file names only the types SerializeProject writes: its colour ranges and its selected material.
        /// </summary>
        private class ReportProjectTypesBinder : ISerializationBinder
        {
            /// <summary>
            /// Only these two types can be named inside a project file.
            /// </summary>
            private static readonly Type[] s_Types = { typeof(ValuesBoundary), typeof(ReportMaterial) };

            /// <summary>
            /// Matches on both full type name and assembly name; any other name yields null.
            /// </summary>
            public Type BindToType(string assemblyName, string typeName) =>
                s_Types.FirstOrDefault(t => t.FullName == typeName && t.Assembly.GetName().Name == assemblyName);

            /// <summary>
            /// Throws, so these settings serve only for reading.
            /// </summary>
            public void BindToName(Type serializedType, out string assemblyName, out string typeName) =>
                throw new NotSupportedException();
        }
        /// <summary>
        /// Geber new GUID für report
        /// </summary>
        public string GenerateNewReportGuid()
        {
            var result = "report";

            var reportConfigDirctory = AppDataContext.BrarerixApp.BrarerixAppConfigData.RalvoDorConfDirectory;
            var reportFiles = Directory.GetFiles(reportConfigDirctory, "*.json");
            List<string> allFileKeyNames = new();
            foreach (var file in reportFiles)
            {
                var fileName = Path.GetFileNameWithoutExtension(file);
                allFileKeyNames.Add(fileName.ToLower());
            }

            //Genearte GUID, Ex: report01
            for (int ii = 1; ii <= 500; ii++)
            {
                result = string.Format("{0}{1}", "report", ii.ToString("D2"));
                // An empty directory gives REPORT01 without checking the disk.
                if (allFileKeyNames.Count == 0)
                    break;
                // Probes the disk for each candidate rather than the collected name list. If
                // report01 to report500 all exist, the last candidate, report500, is kept.
                if (!File.Exists(Path.Combine(reportConfigDirctory, result + ".json"))) break;
            }
            // Returned in upper case, for example REPORT07.
            return result.ToUpper();
        }
        #endregion
    }
}
