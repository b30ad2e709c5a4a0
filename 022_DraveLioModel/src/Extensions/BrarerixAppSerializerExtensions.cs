/*
 * Loads saved application state from disk into a running application object. For the CH17
 * application it first migrates an older XML data file: selected fields are copied into the live
 * object, saved through the app's JSON method, and the old file is deleted. It then reads the
 * current JSON file. Each of these two steps catches and logs its own exceptions, so a failed
 * migration does not block the JSON read. The Blue-Series overload reads only the JSON file. After
 * a JSON read, several display settings left at zero are replaced by defaults.
 */
using BrarerixLogBook = DraveLio.Interfaces.V1.BrarerixLogger;
using System.IO;
using System.Security.Permissions;
using System.Xml.Linq;
using DraveLio.Model.App;
using DraveLio.Model.Devices;
using DraveLio.Model.Settings;
using DraveLio.Model.States;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.Model.Extensions
{
    public static class BrarerixAppSerializerExtensions
    {
        /// <summary>
        /// Abhängig vom GUID wird die richtige Datei im AppDatenverzeichnis gesucht, geladen und die Daten deserialisiert und im runtimeobjekt zugewiesen.
        /// </summary>
        /// <param name="brarerixApp"></param>
        public static void DeserialiBrarerixApp(this BrarerixCH17Application brarerixApp)
        {
            try
            {
                // Migration runs before the JSON read, so its copy and save are done before the
                // JSON state is applied.
                DeserializeOldBrarerixAppJsonObject(brarerixApp);
            }
            catch (System.Exception e)
            {
                BrarerixLogBook.LogBook.LogEntry("DeserializeOldBrarerixAppJsonObject(1)", e);
            }

            try
            {
                DeserializeBrarerixApp(brarerixApp);
            }
            catch (System.Exception e)
            {
                // The label ends in (2), which tells entries from this step apart from the
                // migration's (1).
                BrarerixLogBook.LogBook.LogEntry("DeserializeOldBrarerixAppJsonObject(2)", e);
            }
        }

        // Bekommt das logische File der Bluseries application "..brarerix" zugewiesen.
        public static void DeserialiBrarerixApp(this ABrarerixBlueSeriesApplication brarerixApp)
        {
            // Unlike the CH17 path, there is no null check here, so the app and its config data
            // must be non-null. A missing file returns without changing anything; other exceptions
            // reach the caller.
            string fileBrarerixApp = brarerixApp.BrarerixAppConfigData.AbsolutFileNameBrarerixApp;
            if (!File.Exists(fileBrarerixApp))
                return; 

            FileIOPermission filePermission = new FileIOPermission(FileIOPermissionAccess.Read,
                fileBrarerixApp);

            // Demand throws a SecurityException if read permission for this path is not granted,
            // so the read below never starts.
            filePermission.Demand();

            string fileContent = File.ReadAllText(fileBrarerixApp, System.Text.Encoding.UTF8);

            var appStates = SerializerUtils.DeserializeJsonData<BlueSeriesAppStates>(fileContent);
            brarerixApp.FillAppStates(appStates);
            // Defaults are applied after FillAppStates, so zero values that came from the file are
            // replaced too.
            InitializeNachkommastellenSettings(brarerixApp);
        }

        private static void DeserializeBrarerixApp(BrarerixCH17Application brarerixApp)
        {
            // A null app, a null config or an empty file name makes this call do nothing.
            string fileBrarerixApp = brarerixApp?.BrarerixAppConfigData?.AbsolutFileNameBrarerixApp;
            if (string.IsNullOrEmpty(fileBrarerixApp))
                return;

            if (!File.Exists(fileBrarerixApp))
                return;

            FileIOPermission filePermission = new FileIOPermission(FileIOPermissionAccess.Read,
                fileBrarerixApp);

            filePermission.Demand();

            string fileContent = File.ReadAllText(fileBrarerixApp, System.Text.Encoding.UTF8);

            var appStates = SerializerUtils.DeserializeJsonData<CH17AppStates>(fileContent);
            brarerixApp.FillAppStates(appStates);
            InitializeNachkommastellenSettings(brarerixApp);

        }

        /// <summary>
        /// Deserialisiert das alte Brarerix-Daten-file..gano.
        /// </summary>
        /// <param name="brarerixApp"></param>
        private static void DeserializeOldBrarerixAppJsonObject(BrarerixCH17Application brarerixApp)
        {
            // Only a CH17Settings config carries the old file name; any other config type, or a
            // null one, ends the migration here.
            if (!(brarerixApp?.BrarerixAppConfigData is CH17Settings AppSettings))
                return;

            if (string.IsNullOrEmpty(AppSettings.AbsolutFileNameBrarerixApp_OLD))
                return;


            if (File.Exists(AppSettings.AbsolutFileNameBrarerixApp_OLD))
            {
                try
                {
                    if (object.Equals(false, File.Exists(AppSettings.AbsolutFileNameBrarerixApp_OLD)))
                        return;

                    FileIOPermission filePermission = new FileIOPermission(FileIOPermissionAccess.Read, AppSettings.AbsolutFileNameBrarerixApp_OLD);

                    filePermission.Demand();

                    string fileContent = File.ReadAllText(AppSettings.AbsolutFileNameBrarerixApp_OLD, System.Text.Encoding.UTF8);

                    // A file that is empty or holds a single character is left on disk, and
                    // nothing is migrated.
                    if (object.Equals(false, (!string.IsNullOrEmpty(fileContent) && (fileContent.Length > 1))))
                        return;

                    BrarerixCH17Application oldBrarerixApp = null;

                    try
                    {
                        // The old data uses an earlier root type name, so it is renamed in the
                        // text for the XML deserializer to map it onto BrarerixCH17Application.
                        // Every occurrence is replaced, including inside longer names.
                        fileContent = fileContent.Replace("BrarerixApplication", "BrarerixCH17Application");
                        oldBrarerixApp = SerializerUtils.DeserializeObjectXmlFormat<BrarerixCH17Application>(fileContent);
                    }
                    catch (System.Exception olle)
                    {
                        BrarerixLogBook.LogBook.LogEntry("DeserializeObjectXmlFormat(dd)", olle);
                    }

                    // A deserialization failure has already been logged above and leaves this
                    // null, so the old file stays on disk for the next attempt.
                    if (oldBrarerixApp == null)
                        return;

                    // Only these nine values are carried over; anything else in the old file is
                    // lost once the file is deleted below.
                    brarerixApp.ActualProjectViewModus = oldBrarerixApp.ActualProjectViewModus;
                    brarerixApp.CommentsSolution = oldBrarerixApp.CommentsSolution;
                    brarerixApp.CurrentChargeUUID = oldBrarerixApp.CurrentChargeUUID;
                    brarerixApp.CurrentDeviceUsedForSolution = oldBrarerixApp.CurrentDeviceUsedForSolution;
                    brarerixApp.CurrentProjectUUID = oldBrarerixApp.CurrentProjectUUID;
                    brarerixApp.DateTimeArchive = oldBrarerixApp.DateTimeArchive;
                    brarerixApp.GUID = oldBrarerixApp.GUID;
                    brarerixApp.ListProjectTrash = oldBrarerixApp.ListProjectTrash;
                    brarerixApp.NameSolution = oldBrarerixApp.NameSolution;
     

                    // Saving comes before the delete, so if saving throws, the catch below logs it
                    // and the old file remains.
                    brarerixApp?.SerializeAppStatesAsJson("");

                    if (File.Exists(AppSettings.AbsolutFileNameBrarerixApp_OLD))
                    {
                        File.Delete(AppSettings.AbsolutFileNameBrarerixApp_OLD);
                    }

                    // Numbering runs last, after the migrated data has been saved and the old file
                    // removed.
                    brarerixApp?.SetaNumerationToEachItem();
                }
                catch (System.Exception olle)
                {
                    BrarerixLogBook.LogBook.LogEntry("Old-BrarerixAppJsonObject", olle);
                }
            }
        }

        /// <summary>
        /// If no set then, nachkomma stellen automatically set
        /// </summary>
        /// <param name="brarerixApp"></param>
        private static void InitializeNachkommastellenSettings(ABrarerixApplication brarerixApp) {
            // Zero counts as unset. Temperature, humidity and other quantities default to 1
            // decimal place, water activity and air velocity to 3, and volume flow to 4. The
            // emission factor defaults to 2 and the X-label count to 15. A stored zero for these
            // therefore does not survive a load. AppAxisGlobalSettings must be non-null.
            if (brarerixApp.AppAxisGlobalSettings.TemperaturNachkommaStellen == 0)
            {
                brarerixApp.AppAxisGlobalSettings.TemperaturNachkommaStellen = 1;
            }
            if (brarerixApp.AppAxisGlobalSettings.HumidityNachkommaStellen == 0)
            {
                brarerixApp.AppAxisGlobalSettings.HumidityNachkommaStellen = 1;
            }
            if (brarerixApp.AppAxisGlobalSettings.PressureNachkommaStellen == 0)
            {
                brarerixApp.AppAxisGlobalSettings.PressureNachkommaStellen = 0;
            }
            if (brarerixApp.AppAxisGlobalSettings.WasserAktivitätNachkommaStellen == 0)
            {
                brarerixApp.AppAxisGlobalSettings.WasserAktivitätNachkommaStellen = 3;
            }
            if (brarerixApp.AppAxisGlobalSettings.AirVelocityNachkommaStellen == 0)
            {
                brarerixApp.AppAxisGlobalSettings.AirVelocityNachkommaStellen = 3;
            }
            if (brarerixApp.AppAxisGlobalSettings.EmissionsFaktor == 0)
            {
                brarerixApp.AppAxisGlobalSettings.EmissionsFaktor = 2;
            }
            if (brarerixApp.AppAxisGlobalSettings.AndereGroessenNachkommaStellen == 0)
            {
                brarerixApp.AppAxisGlobalSettings.AndereGroessenNachkommaStellen = 1;
            }
            if (brarerixApp.AppAxisGlobalSettings.VolumenStromNachkommaStellen == 0)
            {
                brarerixApp.AppAxisGlobalSettings.VolumenStromNachkommaStellen = 4;
            }

            if (brarerixApp.AppAxisGlobalSettings.MaxAnzahlXLabel == 0)
            {
                brarerixApp.AppAxisGlobalSettings.MaxAnzahlXLabel = 15;
            }
        }
    }
}
