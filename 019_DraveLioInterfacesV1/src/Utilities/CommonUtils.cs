/*
 * Provides shared helpers for sensor data tables, date text, directories, strings and Windows
 * Explorer. Sensor columns are told apart by name prefix: "matIDL" marks the left channel and
 * "matIDR" the right. AddAdditonalDataColumnToTable first finds a material's side with
 * GetMaterialSensorSide, then asks GetRealIndexOfSensorDataThatShouldBeAdded for the position
 * number to put into the new column name. The two date conversions and ParseDateTimeFromString
 * share one text layout, so text written by one can be read back by the other. Most file and
 * process operations catch their own exceptions and log them instead of passing them to the
 * caller.
 */
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.UsbCom;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DraveLio.Interfaces.V1.Utilities
{
    /// <summary>
    /// Only static members; the class holds no per-instance state.
    /// </summary>
    public class CommonUtils
    {
        /// <summary>
        /// Characters that IsAsciiLetter accepts besides the ASCII letters and digits.
        /// </summary>
        private static List<char> listAdminCharacters = new List<char>() { '-', '_', ' ', '.', '+', ',', ';', '=', '&' };

        /// <summary>
        /// Day-first layout with a 24-hour clock, for example "05.03.2021 14:07:09";
        /// ParseDateTimeFromString expects text in this layout.
        /// </summary>
        private static string m_datetimeFormat = "dd.MM.yyyy HH:mm:ss";
        /// <summary>
        /// Erweiterung der Anzahl Spalten um eine weitere Sensorspalte für das gegebene Material.
        /// Der Sensorname wird als Spaltentitel gesetzt.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="material"></param>
        public static void AddAdditonalDataColumnToTable(DataTable dataTable, IBrarerixMaterial material)
        {
            // The side is found first because both the name prefix and the index depend on it.
            ESensorSide side = GetMaterialSensorSide(dataTable, material);
            string strPrefixColumnName = "matIDLA";
            if (side == ESensorSide.RIGHT_CHANNEL)
            {
                strPrefixColumnName = "matIDRA";
            }
            // The index counts columns whose Caption contains the side prefix. A DataColumn whose
            // Caption was never set reports its ColumnName instead.
            int realColumnIndex = GetRealIndexOfSensorDataThatShouldBeAdded(dataTable, side);
            string sensorName = material.GetFriendlySeriesNameByGivenSensor(AppDataContext.MainViewModel.CurrentUsedMeasurementSystem);
            // Name is prefix + index + material id with no separators; for example "matIDRA" + 4 +
            // 23 gives "matIDRA423". Values are stored as float.
            DataColumn column = new DataColumn(strPrefixColumnName + realColumnIndex + "" + material.Id, typeof(float));
            column.Caption = sensorName;
            // If a column with this name already exists, nothing is added and the caption set
            // above is dropped with the new column.
            if (!dataTable.Columns.Contains(column.ColumnName))
            {
                dataTable.Columns.Add(column);
            }
        }

        /// <summary>
        /// Konvertierung von DateTime zu spezifiziertem String (für CSv wichtig)
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string ConvertFromDateTimeToStringDateTime(DateTime? dateTime)
        {
            // Reading Value on a null argument throws InvalidOperationException; there is no null
            // check here.
            return dateTime.Value.ToString(m_datetimeFormat);
        }
        public static string ConvertFromNullableDateTimeToStringDateTime(DateTime dateTime)
        {
            return dateTime.ToString(m_datetimeFormat);
        }

        /// <summary>
        /// Löscht das gegebene Verzeichnis
        /// </summary>
        /// <param name="path"></param>
        /// <param name="recursive"></param>
        public static void DeleteAllContentsGivenDirectory(string path,bool recursive)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    // With recursive false a non-empty directory makes Delete throw IOException,
                    // which the catch below handles.
                    Directory.Delete(path, recursive);
                }
            }
            catch (Exception exc)
            {
                // Exceptions whose stack trace contains this text are dropped without logging;
                // every other exception is logged, and none reaches the caller.
                if (!string.IsNullOrEmpty(exc.StackTrace) && !exc.StackTrace.Contains("throwOnTopLevelDirectoryNotFound"))
                {
                    BrarerixLogger.LogBook.LogEntry("DeleteAllContentsGivenDirectory", exc);
                }
            }
        }
        /// <summary>
        /// Löscht alle Dateien und Unterverzeichnisse im gegebenen Verzeichnis
        /// </summary>
        /// <param name="impathImportedPath"></param>
        public static void DeleteAllFilesInDirectory(string impathImportedPath)
        {
            // Only a missing directory is handled; other IO errors from the deletes below reach
            // the caller, because this method has no try block.
            if (!Directory.Exists(impathImportedPath))
            {
                return;
            }
            DirectoryInfo di = new DirectoryInfo(impathImportedPath);
            // Files in the top level are deleted first, then each subdirectory with everything in
            // it. The directory itself is kept.
            foreach (FileInfo file in di.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo dir in di.GetDirectories())
            {
                dir.Delete(true);
            }
        }
        /// <summary>
        /// Ermittelt die Sensorseite anhand der Spalten des Hauptmaterials
        /// </summary>
        /// <param name="csvtable"></param>
        /// <returns></returns>
        public static ESensorSide GetMaterialSensorSide(DataTable csvtable, IBrarerixMaterial materialRef)
        {
            ESensorSide side = ESensorSide.LEFT_CHANNEL;
            //Use Main Values
            int mainMaterialNumeric = materialRef.Id / 10 * 10;
            string mainMaterialNumericString = mainMaterialNumeric.ToString();
            // The loop does not stop at a match, so the last matching column decides the side. If
            // no caption matches, the result is the left channel. The match is a substring test on
            // the caption.
            foreach (var obj in csvtable.Columns)
            {
                DataColumn column = obj as DataColumn;
                if (column.Caption.Contains(mainMaterialNumericString))
                {
                    if (column.ColumnName.StartsWith("matIDL"))
                    {
                        side = ESensorSide.LEFT_CHANNEL;
                    }
                    else if (column.ColumnName.StartsWith("matIDR"))
                    {
                        side = ESensorSide.RIGHT_CHANNEL;
                    }
                }
            }
            return side;
        }
        /// <summary>
        /// Liefert den Spaltenindex hinter der letzten Spalte der gegebenen Sensorseite.
        /// </summary>
        /// <param name="csvtable"></param>
        /// <param name="sensorSide"></param>
        /// <returns></returns>
        public static int GetRealIndexOfSensorDataThatShouldBeAdded(DataTable csvtable, ESensorSide sensorSide)
        {
            // Starting at -1 makes the final increment give 0 when no column matches.
            int columnIndexEndLeftSide = -1;
            // Any side value other than the two handled below keeps the left prefix.
            string useOfColumnIndex = "matIDL";
            if (sensorSide == ESensorSide.LEFT_CHANNEL)
            {
                useOfColumnIndex = "matIDL";
            }
            else if (sensorSide == ESensorSide.RIGHT_CHANNEL)
            {
                useOfColumnIndex = "matIDR";
            }

            for (int i = 0; i < csvtable.Columns.Count; i++)
            {
                if (csvtable.Columns[i].Caption.Contains(useOfColumnIndex))
                {
                    columnIndexEndLeftSide = i;
                }
            }
            // Returns one past the last matching position: matches at 2 and 5 give 6, and no match
            // gives 0.
            columnIndexEndLeftSide++;
            return columnIndexEndLeftSide;
        }

        /// <summary>
        /// Service group as letter
        /// </summary>
        /// <param name="enumServiceGroup"></param>
        /// <returns></returns>
        public static string GetServiceGroupABC(EDeviceFirmwareGroup enumServiceGroup)
        {
            // Enum values other than the two cases keep this text.
            string msg = "(Unknown)";
            switch (enumServiceGroup)
            {
                case EDeviceFirmwareGroup.BASIS_VERSION:
                    {
                        msg = "A (Basic)";
                        break;
                    }
                case EDeviceFirmwareGroup.ADVANCED_VERSION:
                    {
                        msg = "B (Advanced)";
                        break;
                    }
            }
            return msg;
        }

        /// <summary>
        /// Accepts only A–Z, a–z, 0–9 and the characters in listAdminCharacters; accented letters,
        /// umlauts and all other characters return false.
        /// </summary>
        public static bool IsAsciiLetter(char letter)
        {
            if ((letter >= 'A' && letter <= 'Z') ||
            (letter >= 'a' && letter <= 'z') ||
            (letter >= '0' && letter <= '9') || listAdminCharacters.Contains(letter))
            {
                return true;
            }
            return false;
        }

        public static bool IsAsciiStringContent(string givenInput)
        {
            // Null or empty input counts as not valid.
            if (string.IsNullOrEmpty(givenInput))
            {
                return false;
            }
            bool result = true;
            foreach (char c in givenInput)
            {
                if (!CommonUtils.IsAsciiLetter(c))
                {
                    return false;
                }
            }
            return result;
        }

        /// <summary>
        /// Überprüfen ob einen String leer ist
        /// </summary>
        /// <param name="strItem"></param>
        /// <returns></returns>
        public static bool IsStringNullOrEmpty(string strItem)
        {
            bool bCheck = true;
            try
            {
                // IsNullOrWhiteSpace already returns true for null and for "", so the result is
                // true for null, empty and whitespace-only text.
                bCheck = string.IsNullOrWhiteSpace(strItem) || string.IsNullOrEmpty(strItem);
            }
            catch (Exception wtfExc)
            {
                BrarerixLogger.LogBook.LogEntry("IsStringNullOrEmpty()", wtfExc);
            }
            return bCheck;
        }

        /// <summary>
        /// Limitiert einen String auf eine gewünschte Länge
        /// </summary>
        /// <param name="text"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string LimitCharacters(string text, int length)
        {
            if (string.IsNullOrEmpty(text))
            { return string.Empty; }
            // Text at or under the limit comes back unchanged, without "...".
            if (text.Length <= length)
            { return text; }

            char[] chars = { ' ', '.', ',', ':', ';' };
            //We have to look in the first part of the text
            int found = text.LastIndexOfAny(chars, length - 3);

            //Do not cut too short i.e. we have to find something 
            //in the second half of the allowed length
            if (found > length / 2)
            {
                return text.Substring(0, found) + "...";
            }
            //otherwise use a simple cut
            return text.Substring(0, length - 3) + "...";
        }

        public static string LimitCharacters2(string fileNameWithExtension, int maxlength)
        {
            string limitedFileNameWith3 = fileNameWithExtension;
            if (string.IsNullOrEmpty(fileNameWithExtension))
            { return string.Empty; }
            try
            {
                if (fileNameWithExtension.Length <= maxlength)
                {
                    return fileNameWithExtension;
                }
                // Keeps the end of the name, where the extension is. For a 30-character name and
                // maxlength 10, startLeng is 20 and stopLeng is 10, so the result is "..." plus
                // the last 10 characters (13 in all).
                int startLeng = (fileNameWithExtension.Length - maxlength);
                int stopLeng = (fileNameWithExtension.Length - startLeng);
                // With maxlength 0 or below, stopLeng is not positive and the name is returned
                // unchanged.
                if ((startLeng >= 0) && (stopLeng > 0))
                {
                    limitedFileNameWith3 = "..." + fileNameWithExtension.Substring(startLeng, stopLeng);
                }
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("LimitCharacters2", exc);
            }
            return limitedFileNameWith3;
        }

        /// <summary>
        /// Dateiübersicht im Windows Explorer mit ausgewählter Datei im Explorer anzeigen
        /// </summary>
        /// <param name="targetImageFileName"></param>
        public static void OpenFileInWindowsExplorer(string targetImageFileName)
        {
            try
            {
                // Double quotes are removed so that the path cannot close the quoted argument
                // built below. Null becomes empty.
                string safeFileName = (targetImageFileName ?? string.Empty).Replace("\"", string.Empty);
                // The "/select," switch makes Explorer open the folder that contains the item and
                // highlight the item.
                string arg = "/select, \"" + safeFileName + "\"";
                Process.Start("explorer.exe", arg);
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("open_file(3345QA)", exc);
            }
        }
        /// <summary>
        /// entsprechender String ("dd.MM.yyyy HH:mm:ss" von DateTime kommend); im eigenen Format wieder zurückkonvertieren
        /// </summary>
        /// <param name="creationdatetime"></param>
        /// <returns></returns>
        public static DateTime? ParseDateTimeFromString(string creationdatetime)
        {
            DateTime? result = null;
            // German culture parses dates day-first, matching the layout in m_datetimeFormat.
            var germanFmt = new CultureInfo("de");
            string dateStr = creationdatetime;
            try
            {
                if (!string.IsNullOrEmpty(creationdatetime) && !string.IsNullOrWhiteSpace(creationdatetime))
                {
                    // Replace changes every "00." in the text. For example "00.00.2021 10:00:00"
                    // becomes "01.01.2021 10:00:00", so a zero day or month still parses.
                    if (dateStr.Contains("00."))
                    {
                        dateStr = dateStr.Replace("00.", "01.");
                    }
                    // Dots become slashes and a comma becomes a space: "01.05.2021,10:00:00" turns
                    // into "01/05/2021 10:00:00".
                    dateStr = dateStr.Replace(".", "/");
                    dateStr = dateStr.Replace(",", " ");
                    // The default marker and the text "-32768" are compared after the replacements
                    // above and stand for "no date", so null is returned.
                    if ((dateStr == AppDataContext.CREATIONDATETIMEDEFAULTVALUE) || ((-32768).ToString() == dateStr))
                    {
                        return result;
                    }
                    result = DateTime.Parse(dateStr, germanFmt);
                }
            }
            catch (Exception exc)
            {
                // Parse errors are written to the console and the method returns null.
                AppDataContext.WriteConsole(exc);
            }
            return result;
        }

        public static void WriteAllTextToFile(string fileName, List<IRecordCmd> listEeprompCharges)
        {
        }

        /// <summary>
        /// Deletes only the files directly in the directory; subdirectories and their contents
        /// stay. The first failed delete ends the loop, and the error is logged.
        /// </summary>
        private static void OnExecuteDeleteAllFilesOnPath(string directoryPath)
        {
            try
            {
                if (!Directory.Exists(directoryPath))
                {
                    return;
                }
                string[] files = Directory.GetFiles(directoryPath);
                foreach (var file in files)
                {
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("delete_all_files(3345QA)", exc);
            }
        }
    }
}
