/*
 * Archives the current application and loads earlier archives into the unzipped-archive list.
 * ArchiveTheCurrentAsync serializes the app state and copies the app JSON into the archive
 * directory under the solution name. It then copies each backup directory into a folder of the
 * same name and renews the app GUID. Only after all copying succeeds does it empty the app data
 * root and reset the solution name. ReadZipFilesWithoutUnzipped clears the temp directory and
 * extracts every archive zip into a same-named folder, lifting out its AppsDB content. It then
 * registers one entry per JSON file with the list in a single call.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixAppArchives;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.Services;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System;
using System.Linq;

namespace DraveLio.Model.ArchivedApp
{
    /// <summary>
    /// Thin wrapper over the unzipped-archive list of the current app. Most members just forward to
    /// AppDataContext.BrarerixApp.UnzippedBrarerixApp.
    /// </summary>
    public class BrarerixAppArchiveService : BindableBase, IBrarerixAppArchiveService
    {
        /// <summary>
        /// This is read anew on every access, so each forwarding call acts on whichever app
        /// AppDataContext currently holds.
        /// </summary>
        public IUnZipArchivedBrarerixAppList UnzippedBrarerixApp => AppDataContext.BrarerixApp.UnzippedBrarerixApp;

        public void FindSetChargeAsSelected(IBrarerixCharge charge)
        {
            UnzippedBrarerixApp.SearchAndSetGivenChargeAsSelected(charge);
        }

        public void DeserializeAndAddZipFile(IUnzipDirectory newZipped)
        {
            UnzippedBrarerixApp.DeserializeAndAddZipFile(newZipped);
        }

        public Task DeserializeAndAddZipFileAsync(IUnzipDirectory newZipped)
        {
            return UnzippedBrarerixApp.DeserializeAndAddZipFileAsync(newZipped);
        }

        public void SetCurrentArchiveBrarerixAppAsSelected(int selectedIndex)
        {
            UnzippedBrarerixApp.SetCurrentArchiveBrarerixAppAsSelected(selectedIndex);
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        private IHydrometteCH17Service Service =>
            DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        public Task ReadZipFilesWithoutUnzippedAsync()
        {
            // Runs the whole synchronous read, including extraction and file moves, on a
            // thread-pool thread.
            return Task.Run(() => ReadZipFilesWithoutUnzipped());
        }

        /// <summary>
        /// Carries two paths out of CopyFiles: the archived JSON copy, and the folder that receives
        /// the backup directories.
        /// </summary>
        private class FileObjectResult
        {
            public string JsonFileAbsolutNew { get; set; }
            public string XmlFileAbsolutOld { get; set; }
        }

        /// <summary>
        /// Only awaits ArchiveTheCurrentAsync, so both entry points behave the same.
        /// </summary>
        public async Task ArchiveTheCurrentAppAsync(IBrarerixApplication app)
        {
            await ArchiveTheCurrentAsync(app);
        }

        public async Task ArchiveTheCurrentAsync(IBrarerixApplication app)
        {
            var brarerixApp = app as ABrarerixApplication;

            // An app with no projects is left untouched: no timestamp, no files, no reset.
            if (brarerixApp.BrarerixProjects.Count <= 0)
                return;

            // The archive timestamp is set before the app states are serialized just below.
            brarerixApp.DateTimeArchive = DateTime.Now;

            brarerixApp.SerializeAppStatesAsJson("");
            await Task.CompletedTask;

            try
            {
                // File copying runs on a pool thread; the returned paths drive the directory copy
                // that follows.
                var fileResult = await CopyFilesAsync(brarerixApp);
                var jsonConfigFileName = fileResult.JsonFileAbsolutNew;
                // Despite its name, this is the archive folder path, e.g. ArchiveDirectory\Run
                // 12.30 for solution "Run 12:30".
                var targetDirectory = fileResult.XmlFileAbsolutOld;

                // Each backup directory (e.g. "H42") is copied from AppsDbDirectory into the
                // target. A failure in one directory is logged inside CopyDirectories and rethrown,
                // which stops the archiving.
                List<string> listofBackupDirs = brarerixApp.GetListBackupDirectories();
                foreach (var itemDirectory in listofBackupDirs)
                {
                    // Directories are copied one at a time; each copy finishes before the next one
                    // starts.
                    await Task.Run(()=>
                    {
                        CopyDirectories(brarerixApp, targetDirectory, itemDirectory);
                    });
   
                }

                // After the awaits above, this may run off the main window thread, so the refresh
                // is sent there through BeginInvoke when needed.
                if (brarerixApp.CurrentProject != null && brarerixApp.BrarerixProjects != null)
                {
                    if (AppDataContext.IsThreadNotInMainWindowsThread())
                    {
                        await AppDataContext.BeginInvoke(new Action(() =>
                        {
                            brarerixApp.RefreshProjectProperties();
                        }));
                    }
                    else
                    {
                        brarerixApp.RefreshProjectProperties();
                    }

                    // The app gets a new GUID only when it has a current project.
                    brarerixApp.CreateNewBrarerixAppGuid();
                }
            }
            catch (Exception ex)
            {
                // Any copy failure ends here, before the clearing step, so the app data root and
                // NameSolution stay as they were.
                AppDataContext.LogBook.LogEntry("BrarerixApplication.ArchiveTheCurrentApps()", ex, "");
                return;
            }

            // create empty application directory
            try
            {
                // line below need also for a new created appDir without name
                var curentAppDirectory = brarerixApp.BrarerixAppConfigData.AppDataRootDirectory;
                // This runs only when the copy step succeeded, because the catch above returns. The
                // app data root is emptied and then recreated.
                CommonUtils.DeleteAllContentsGivenDirectory(curentAppDirectory, true);
                // Recreates the root if the delete removed it, so the app has an empty directory
                // to work in.
                if (!Directory.Exists(curentAppDirectory))
                    AppDataContext.CreateDirectory(curentAppDirectory);
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("Create.Directories()", ex, "");
            }

            // new created application must be reseted
            brarerixApp.NameSolution = "";
 
        }

        /// <summary>
        /// Wraps the synchronous copy so the caller can await it off the calling thread.
        /// </summary>
        private Task<FileObjectResult> CopyFilesAsync(ABrarerixApplication app)
        {
            return Task.Run(()=> CopyFiles(app));
        }

        private FileObjectResult CopyFiles(ABrarerixApplication brarerixApp)
        {
            string serialInPortString = "";
            serialInPortString = Service.CurrentDeviceUsedForSolution == null ? "NO_DEVICE_" : Service.CurrentDeviceUsedForSolution.DeviceSerialNumber;

            string solutionNameBrarerixApp = brarerixApp.NameSolution;
            string solutionNameDirectory = brarerixApp.NameSolution;
            // A ':' is not allowed in Windows file names, so "Run 12:30" becomes "Run 12.30" for
            // the JSON file and the folder.
            solutionNameDirectory = solutionNameDirectory.Replace(":", ".");

            // Copy BrarerixApp*.json --> BrarerixApp.JSON/ArchiveDirectory --> JSON_ARCHIVE/
            string target = solutionNameDirectory + ".json";
            var jsonFileAbsolutOld = Path.Combine(brarerixApp.BrarerixAppConfigData.ArchiveDirectory, target);

            if (File.Exists(jsonFileAbsolutOld))
            {
                File.Delete(jsonFileAbsolutOld);
            }
            // The app file is copied to ArchiveDirectory\<solution>.json, replacing any earlier
            // archive with the same solution name.
            File.Copy(brarerixApp.BrarerixAppConfigData.AbsolutFileNameBrarerixApp, jsonFileAbsolutOld, true);

            // The folder path is the JSON path without ".json". A plain file at that path is
            // removed, while an existing folder is left as it is.
            var xmlFileAbsolutOld = Path.Combine(brarerixApp.BrarerixAppConfigData.ArchiveDirectory, solutionNameDirectory);
            if (File.Exists(xmlFileAbsolutOld))
            {
                File.Delete(xmlFileAbsolutOld);
            }

            // The property names do not match their contents: JsonFileAbsolutNew holds the
            // archived JSON path, and XmlFileAbsolutOld holds the target folder.
            var fileResult = new FileObjectResult() { JsonFileAbsolutNew = jsonFileAbsolutOld, XmlFileAbsolutOld = xmlFileAbsolutOld };

            return fileResult;
        }

        /// <summary>
        /// Exceptions are logged here and rethrown so that the caller does not clear unarchived data.
        /// </summary>
        private static void CopyDirectories(ABrarerixApplication brarerixApp, string targetDirectory, string itemDirectory)
        {
            try
            {
                // Copy AppsDb/PROJECTS/..
                var sourceDirName = Path.Combine(brarerixApp.BrarerixAppConfigData.AppsDbDirectory, itemDirectory);
                var destDirName = Path.Combine(targetDirectory, itemDirectory);
                // A backup folder that does not exist holds nothing to lose and is skipped.
                if (!Directory.Exists(sourceDirName)) return;
                
                // Copies the backup directory from AppsDbDirectory to targetDirectory\<item>, e.g.
                // AppsDb\H42 to ...\Run 12.30\H42.
                AppDataContext.DirectoryCopy(sourceDirName, destDirName, true);
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("ArchiveTheCurrentApps-USB(45XB)", ex, "");
                throw;
            }
        }
        private void ReadZipFilesWithoutUnzipped()
        {
            int? some = UnzippedBrarerixApp?.ListeofConfigFiles?.Count;

            // read all files in AppArchive directory ==> where *.zip are expected
            string dir = AppDataContext.BrarerixApp.BrarerixAppConfigData.ArchiveDirectory;
   
            // delete all folders in the Temp dir
            var tempDir = AppDataContext.BrarerixApp.BrarerixAppConfigData.TempDirectory;
            // Temp folders are cleared before each read, whether or not any zip is found.
            UnZipArchivedBrarerixAppList.DeleteAllFolderFromTheDirectory(tempDir);

            // unzip 
            try
            {
                // Only zip files directly in the archive directory are read; subfolders are not
                // searched.
                string[] zipFiles = Directory.GetFiles(dir, "*.zip");
                foreach (var zipFile in zipFiles)
                {
                    try
                    {
                        string targetDir = Path.GetDirectoryName(zipFile);
                        string checkToUnzipFilename = Path.GetFileNameWithoutExtension(zipFile);
                        // An archive at ...\Run.zip is extracted into the sibling folder ...\Run.
                        string zipDirectory = Path.Combine(targetDir, checkToUnzipFilename);

                        string fn = Path.GetFileName(zipDirectory);
                        // fn is the zip name without ".zip", so this skips a file named
                        // "AppDraveLioGlobal.xml.zip".
                        if (fn!= null && fn.Equals("AppDraveLioGlobal.xml"))
                            continue;

                        // If extraction throws, the catch below logs it and the zip stays in
                        // place, because the delete at the end is never reached.
                        ZipFile.ExtractToDirectory(zipFile, zipDirectory);

                        // move the content of the AppsDB dir one level up and remove it
                        var appDbZipDir = Path.Combine(zipDirectory, "AppsDB");
                        
                        // Lifts AppsDB content up into the archive folder. If the zip has no
                        // AppsDB folder, or a file name already exists there, this throws; the
                        // error is logged and the zip is kept.
                        CopyDirectoryContent(appDbZipDir, zipDirectory);
                        try
                        {
                            // A failed delete of the emptied AppsDB folder is only logged; the zip
                            // is still removed.
                            if (Directory.Exists(appDbZipDir))
                                Directory.Delete(appDbZipDir, true);
                        }
                        catch (Exception ex)
                        {
                            AppDataContext.LogBook.LogEntry("outer-zip(3X)", ex, "");
                        }


                        // remove zip file --> dir is prepaired
                        File.Delete(zipFile);
                    }
                    catch (Exception ex)
                    {
                        AppDataContext.LogBook.LogEntry("ExtractToDirectory(3X)", ex, "");
                    }
                }
            }
            finally
            {
            }
            // Each JSON file in the archive directory marks one archived app, whose data lives in
            // the folder with the same base name.
            string[] jsonFiles = Directory.GetFiles(dir, "*.json");
            var list = new List<IUnzipDirectory>();
            for (int i=0;i< jsonFiles.Length; i++)
            {
                try
                {
                    var targetDir = Path.GetDirectoryName(jsonFiles[i]);
                    var checkToUnzipFilename = Path.GetFileNameWithoutExtension(jsonFiles[i]);
                    var zipDirectory = Path.Combine(targetDir, checkToUnzipFilename);

                    var jsonStringFileOnlyName = checkToUnzipFilename + ".json";
                    var jsonStringFileAbsolutName = Path.Combine(targetDir, jsonStringFileOnlyName);
                    if (File.Exists(jsonStringFileAbsolutName))
                    {
                        // The entry is added before the folder renames, so a failed rename is
                        // logged but the entry stays in the list.
                        list.Add(new UnzipDirectory(zipDirectory, jsonStringFileAbsolutName));
                        MoveImagesToNewDiretory(zipDirectory);
                        MoveAppMetaDataToNewDiretory(zipDirectory);
                    }
                }
                catch (Exception ex)
                {
                    AppDataContext.LogBook.LogEntry("ExtractHeader(303X)", ex, "");
                }
            }
            // All entries found in this pass are handed to the list in one call after the loop.
            UnzippedBrarerixApp.AddListUnzipFiles(list);
        }

        /// <summary>
        /// Renames a legacy AppMetaData folder to App-MetaData. Directory.Move throws if
        /// App-MetaData already exists.
        /// </summary>
        private void MoveAppMetaDataToNewDiretory(string zipDirectory)
        {
            var filenameOld = Path.Combine(zipDirectory, "AppMetaData");
            var filenameNew = Path.Combine(zipDirectory, "App-MetaData");

            if (Directory.Exists(filenameOld))
            {
                Directory.Move(filenameOld, filenameNew);
            }
        }

        /// <summary>
        /// Renames a legacy AppImage folder to App-Images. Directory.Move throws if App-Images
        /// already exists.
        /// </summary>
        private static void MoveImagesToNewDiretory(string zipDirectory)
        {
            var filenameOld = Path.Combine(zipDirectory, "AppImage");
            var filenameNew = Path.Combine(zipDirectory, "App-Images");

            if (Directory.Exists(filenameOld))
            {
                Directory.Move(filenameOld, filenameNew);
            }
        }

        /// <summary>
        /// Recursively merges sourceFolder into destFolder, creating folders as needed. File.Copy
        /// is called without overwrite, so an existing target file throws and stops the merge.
        /// </summary>
        private void CopyDirectoryContent(string sourceFolder, string destFolder)
        {
            if (!Directory.Exists(destFolder))
                AppDataContext.CreateDirectory(destFolder);

            string[] files = Directory.GetFiles(sourceFolder);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string dest = Path.Combine(destFolder, name);
                // An existing file at dest makes this throw, which ends the copy for the whole
                // archive.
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
    }
}
