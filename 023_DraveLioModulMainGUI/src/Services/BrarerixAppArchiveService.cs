/*
 * Moves the current application's data into an archive folder and later reads archived
 * applications back for display. Archiving serializes the app state and copies the app file to a
 * JSON file named after the solution. It then copies each backup folder into a directory of the
 * same name, refreshes project properties, and only then empties the app data root. Reading
 * unpacks every zip in the archive directory, flattens its AppsDB folder and deletes the zip. It
 * then pairs each JSON file with its same-named folder and passes that list to the shared
 * UnzippedBrarerixApp list, which the other public methods simply forward to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.BrarerixAppArchives;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Model;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.ArchivedApp;

namespace DraveLio.Modul.MainGUI.Services
{
    public class BrarerixAppArchiveService : BindableBase, IBrarerixAppArchiveService
    {
        /// <summary>
        /// Shared list held by AppDataContext; the forwarding methods and
        /// ReadZipFilesWithoutUnzipped all work on this one instance.
        /// </summary>
        public IUnZipArchivedBrarerixAppList UnzippedBrarerixApp => AppDataContext.BrarerixApp.UnzippedBrarerixApp;
        /// <summary>
        /// Resolved from the container on each access, not kept in a field.
        /// </summary>
        private IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
        public async Task ArchiveTheCurrentAppAsync(IBrarerixApplication
            app)
        {
            await ArchiveTheCurrentAsync(app);
        }

        public async Task ArchiveTheCurrentAsync(IBrarerixApplication
            app)
        {
            var brarerixApp = app as ABrarerixApplication;
            // An app with no projects is left untouched: nothing is serialized, copied, deleted or
            // renamed.
            if (brarerixApp.BrarerixProjects.Count > 0)
            {
                // Set before SerializeAppStatesAsJson runs, so that call sees the archive time.
                brarerixApp.DateTimeArchive = DateTime.Now;
                await Task.Run(() => { brarerixApp.SerializeAppStatesAsJson(); });

                var archived = false;
                try
                {
                    // Copies the app file into the archive and returns the folder path the backup
                    // folders are copied into (see CopyFiles).
                    var zip = await CopyFilesAsync(brarerixApp);
                    var zipDirectory = zip.XmlFileAbsolutOld;
                    var listDirectories = brarerixApp.GetListBackupDirectories();
                    foreach (var itemDirectory in listDirectories)
                    {
                        // Each backup folder is copied on its own. CopyDirectories logs and rethrows
                        // its errors, so a failing folder stops the archive here.
                        await Task.Run(() =>
                        {
                            CopyDirectories(brarerixApp, zipDirectory, itemDirectory);
                        });
                    }
                    // Reached only if the file copy and every folder copy finished without
                    // throwing; this flag gates the deletion of the data folder below.
                    archived = true;

                    if (brarerixApp?.CurrentProject != null)
                    {
                        if (brarerixApp?.BrarerixProjects != null)
                        {
                               // On a background thread the refresh is posted through BeginInvoke
                               // and awaited; otherwise it runs directly on the current thread.
                               if (AppDataContext.IsCallingThreadInBackGround())
                                await AppDataContext.BeginInvoke(new Action(() => { brarerixApp.RefreshProjectProperties(); }));
                            else
                                brarerixApp.RefreshProjectProperties();

                            // A new app GUID is created only after the archive copies have
                            // completed.
                            brarerixApp.CreateNewBrarerixAppGuid();
                        }
                    }

                }
                catch (Exception e)
                {
                    // Errors are logged, not rethrown; archived stays false if the copying failed,
                    // so the data folder is kept.
                    BrarerixLogger.LogBook.LogEntry("BrarerixApplication.ArchiveTheCurrentApps()", e);
                }

                // The data folder is cleared only when the copy steps above succeeded.
                if (archived)
                await Task.Run(() =>
                {
                    try
                    {
                        var appDataDirectory = brarerixApp.BrarerixAppConfigData.AppDataRootDirectory;
                        // Empties the data root; if the folder itself no longer exists afterwards,
                        // it is recreated so later writes have a target.
                        CommonUtils.DeleteAllContentsGivenDirectory(appDataDirectory, true);
                        if (!Directory.Exists(appDataDirectory))
                        {
                            AppDataContext.CreateDirectory(appDataDirectory);
                        }
                    }
                    catch (Exception e)
                    {
                        BrarerixLogger.LogBook.LogEntry("Create.Directories()", e);
                    }
                });

                // Runs whether or not archiving succeeded, once the project count check has
                // passed.
                brarerixApp.NameSolution = "";

            }

        }



        public void DeserializeAndAddZipFile(IUnzipDirectory newZipped)
        {
            UnzippedBrarerixApp.DeserializeAndAddZipFile(newZipped);
        }


        public Task DeserializeAndAddZipFileAsync(IUnzipDirectory newZipped)
        {
            return UnzippedBrarerixApp.DeserializeAndAddZipFileAsync(newZipped);
        }

        public void FindSetChargeAsSelected(IBrarerixCharge charge)
        {
            UnzippedBrarerixApp.SearchAndSetGivenChargeAsSelected(charge);
        }

        /// <summary>
        /// The whole scan, including unpacking and file deletion, runs on a thread-pool thread.
        /// </summary>
        public Task ReadZipFilesWithoutUnzippedAsync()
        {
            return Task.Run(() => { ReadZipFilesWithoutUnzipped(); });
        }


        public void SetCurrentArchiveBrarerixAppAsSelected(int selectedIndex)
        {
            UnzippedBrarerixApp.SetCurrentArchiveBrarerixAppAsSelected(selectedIndex);
        }


        /// <summary>
        /// Example: item "X" copies AppsDbDirectory\X into targetDirectory\X, with true passed as
        /// DirectoryCopy's third argument.
        /// </summary>
        private static void CopyDirectories(ABrarerixApplication brarerixApp, string targetDirectory, string itemDirectory)
        {
            try
            {
                var sourceDirectory = Path.Combine(brarerixApp.BrarerixAppConfigData.AppsDbDirectory, itemDirectory);
                var destDirectory = Path.Combine(targetDirectory, itemDirectory);
                // A backup folder that does not exist holds nothing to lose and is skipped.
                if (!Directory.Exists(sourceDirectory)) return;
                AppDataContext.DirectoryCopy(sourceDirectory,
                    destDirectory, true);
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("ArchiveTheCurrentApps-USB(45XB)", e);
                // Rethrown after logging, so ArchiveTheCurrentAsync treats the whole archive as
                // failed.
                throw;
            }
        }

        /// <summary>
        /// Renames an unpacked archive's AppImage folder to App-Images; Directory.Move throws if
        /// App-Images already exists, and the caller's catch logs it.
        /// </summary>
        private static void MoveImagesToNewDiretory(string zipDirectory)
        {
            var currentAppImageDirectory = Path.Combine(zipDirectory, "AppImage");
            var appImageDirectory = Path.Combine(zipDirectory, "App-Images");
            if (Directory.Exists(currentAppImageDirectory))
            {
                Directory.Move(currentAppImageDirectory, appImageDirectory);
            }
        }

        /// <summary>
        /// Copies all files and subfolders recursively; File.Copy without overwrite throws if a
        /// file of the same name already exists in destFolder, and Directory.GetFiles throws if
        /// sourceFolder is missing.
        /// </summary>
        void CopyDirectoryContent(string sourceFolder, string destFolder)
        {
            if (!Directory.Exists(destFolder))

                AppDataContext.CreateDirectory(destFolder);
            string[] files = Directory.GetFiles(sourceFolder);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string dest = Path.Combine(destFolder, name);
                File.Copy(file, dest);
            }
            string[] folders = Directory.GetDirectories(sourceFolder);
            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destFolder, name);
                CopyDirectoryContent(folder, dest);
            }
        }
        /// <summary>
        /// Example: NameSolution "sd:as" yields sd.as.json in ArchiveDirectory, overwritten with a
        /// copy of the app file, and the path ArchiveDirectory\sd.as, which is returned as
        /// XmlFileAbsolutOld and used as the folder for the backup copies.
        /// </summary>
        private FileObjectResult CopyFiles(ABrarerixApplication brarerixApp)
        {
            if (Service.CurrentDeviceUsedForSolution != null)
            {
                var serialNumber = Service.CurrentDeviceUsedForSolution.DeviceSerialNumber;
            }

            var solutionName = brarerixApp.NameSolution;
            var nameSolution2 = brarerixApp.NameSolution;
            // Colons are not allowed in Windows file names, so they become dots in both the JSON
            // name and the folder name.
            nameSolution2 = nameSolution2.Replace(":", ".");
            string nameSolution = nameSolution2 + ".json";

            var fileNameAbsolute = Path.Combine(brarerixApp.BrarerixAppConfigData.ArchiveDirectory, nameSolution); //"sd:as"->sd.as
            if (File.Exists(fileNameAbsolute))
            {
                File.Delete(fileNameAbsolute);
            }

            var appFileName = brarerixApp.BrarerixAppConfigData.AbsolutFileNameBrarerixApp;

            File.Copy(appFileName, fileNameAbsolute, true);

            var nameSolutionZip = nameSolution2;

            var zipfileNameAbsolut = Path.Combine(brarerixApp.BrarerixAppConfigData.ArchiveDirectory, nameSolutionZip);
            // Only a file at the folder path is removed; an existing directory of that name stays,
            // and the backup folders are copied into it.
            if (File.Exists(zipfileNameAbsolut))
            {
                File.Delete(zipfileNameAbsolut);
            }

            return new FileObjectResult
            {
                JsonFileAbsolutNew = fileNameAbsolute,
                XmlFileAbsolutOld = zipfileNameAbsolut,
            };

        }

        private Task<FileObjectResult> CopyFilesAsync(ABrarerixApplication app)
        {
            return Task.Run(() =>
            {
                var output = CopyFiles(app);
                return output;
            });
        }
        /// <summary>
        /// Carries two paths out of CopyFiles: the JSON copy of the app file and the folder path
        /// for the backup copies.
        /// </summary>
        internal class FileObjectResult
        {
            public string JsonFileAbsolutNew { get; set; }
            public string XmlFileAbsolutOld { get; set; }

        }

        /// <summary>
        /// Renames an unpacked archive's AppMetaData folder to App-MetaData; Directory.Move throws
        /// if the target already exists.
        /// </summary>
        private void MoveAppMetaDataToNewDiretory(string zipDirectory)
        {
            var currentAppMetaDataDirectory = Path.Combine(zipDirectory, "AppMetaData");
            var appMetaDataDirectory = Path.Combine(zipDirectory, "App-MetaData");
            if (Directory.Exists(currentAppMetaDataDirectory))
            {
                Directory.Move(currentAppMetaDataDirectory, appMetaDataDirectory);
            }
        }

        private void ReadZipFilesWithoutUnzipped()
        {
            var shippingDirectory = UnzippedBrarerixApp?.ListeofConfigFiles?.Count;
            var archiveDirectory = AppDataContext.BrarerixApp.BrarerixAppConfigData.ArchiveDirectory;

            // The temp directory is cleared before the scan starts.
            UnZipArchivedBrarerixAppList.DeleteAllFolderFromTheDirectory(AppDataContext.BrarerixApp.BrarerixAppConfigData.TempDirectory);

            // Each zip is unpacked into a folder named after it, for example a.zip into
            // ArchiveDirectory\a.
            var zipFiles = Directory.GetFiles(archiveDirectory, "*.zip");
            for (var i = 0; i < zipFiles.Length; i++)
            {

                try

                {
                    var bdx = Path.GetDirectoryName(zipFiles[i]);
                    var fileName = Path.GetFileNameWithoutExtension(zipFiles[i]);
                    var directory = Path.Combine(bdx, fileName);

                    var brarerixApp = Path.GetFileName(directory);
                    // Skips a zip named AppDraveLioGlobal.xml.zip, whose name without its
                    // extension matches this string.
                    if (brarerixApp != null && brarerixApp.Equals("AppDraveLioGlobal.xml"))
                    {
                        continue;
                    }
                    ZipFile.ExtractToDirectory(zipFiles[i], directory);
                    // The contents of the archive's AppsDB folder are lifted one level up and
                    // AppsDB is then removed; if AppsDB is missing, GetFiles throws and the outer
                    // catch logs it.
                    var innerZipDirectory = Path.Combine(directory, "AppsDB");
                    CopyDirectoryContent(innerZipDirectory, directory);
                    try
                    {
                        if (Directory.Exists(innerZipDirectory))
                            Directory.Delete(innerZipDirectory, true);
                    }
                    catch (Exception e)
                    {
                        BrarerixLogger.LogBook.LogEntry("outer-zip(3X)", e);
                    }

                    // The zip is deleted only after a successful unpack, so a zip that failed
                    // stays in the archive directory.
                    File.Delete(zipFiles[i]);

                }
                catch (Exception e)
                {
                    BrarerixLogger.LogBook.LogEntry("ExtractToDirectory(3X)", e);
                }
            }
            var jsonFiles = Directory.GetFiles(archiveDirectory, "*.json");


            var listUnzippedFilesDirectory = new List<IUnzipDirectory>();


            for (var i = 0; i < jsonFiles.Length; i++)
            {
                try

                {
                    var bdx = Path.GetDirectoryName(jsonFiles[i]);
                    var fileName = Path.GetFileNameWithoutExtension(jsonFiles[i]);
                    // Rebuilds the same .json path as jsonFiles[i]; the entry pairs it with the
                    // same-named folder beside it.
                    var fileNameWithoutSuffix = fileName + ".json";

                    // has to be in the same folder
                    var directory = Path.Combine(bdx, fileName);
                    var zipFilesContent = Path.Combine(bdx, fileNameWithoutSuffix);

                    if (File.Exists(zipFilesContent))
                    {
                        // The pair is added before the folder renames, so a failing rename still
                        // leaves it in the list.
                        listUnzippedFilesDirectory.Add(new UnzipDirectory(directory, zipFilesContent));
                        MoveImagesToNewDiretory(directory);
                        MoveAppMetaDataToNewDiretory(directory);
                    }

                }
                catch (Exception e)
                {
                    BrarerixLogger.LogBook.LogEntry("ExtractHeader(303X)", e);
                }
            }


            // All pairs found are handed to the shared list in a single call.
            UnzippedBrarerixApp.AddListUnzipFiles(listUnzippedFilesDirectory);
        }
    }
}
