/*
 * Scans a local directory tree under a reference path and gives each entry a forward-slash
 * relative path below "DraveLioDataRepository/<main target directory>", so local entries can be
 * compared with OneDrive items. InitializeAllRelativPath runs the recursive scan on a worker
 * thread, stores the resulting list and then sets RelativPathName and RelativPathNameToRoot on
 * every entry. IsFolderLocallyExists strips the same repository prefix from a drive item's path
 * and looks for an equal RelativPathNameToRoot, so its list must already have gone through that
 * initialization.
 */
using System.IO;
using System;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using Microsoft.OneDrive.Sdk;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.Communication.OneDriveCom
{
    public class OneDriveFileUtilities
    {
        /// <summary>
        /// Subdirectory placed under "DraveLioDataRepository" when relative paths are built.
        /// </summary>
        private string m_MainTargetDirectoryRelativ;
        /// <summary>
        /// Local folder the scan starts from, and the base that every relative path is measured
        /// from.
        /// </summary>
        private string m_RefPathName;
        private List<ABrarerixFile> m_ListeOfBrarerixFiles;

        /// <summary>
        /// Only stores the two paths; no disk access happens until InitializeAllRelativPath is
        /// awaited.
        /// </summary>
        public OneDriveFileUtilities(string pathNameReference, string mainRelativDirectory)
        {
            this.ReferencePathName = pathNameReference;
            this.MainTargetDirectoryRelativ = mainRelativDirectory;
        }

        /// <summary>
        /// Call this before reading ListeOfBrarerixFiles or RelativPathNameToRoot; until then the
        /// list is null and no relative paths are set.
        /// </summary>
        public async Task InitializeAllRelativPath()
        {
            List<ABrarerixFile> _listeOfContent = await this.GetAllDirectoriesSubOfGivenPath(ReferencePathName);
            ListeOfBrarerixFiles = _listeOfContent;
            InitilizeRelativPath();
        }

        #region getters/setters
        public string MainTargetDirectoryRelativ
        {
            get { return m_MainTargetDirectoryRelativ; }
            private set { m_MainTargetDirectoryRelativ = value; }
        }
        public List<ABrarerixFile> ListeOfBrarerixFiles
        {
            get { return m_ListeOfBrarerixFiles; }
            private set { m_ListeOfBrarerixFiles = value; }
        }

        public string ReferencePathName
        {
            get { return m_RefPathName; }
            private set { m_RefPathName = value; }
        }
        #endregion

        #region methode area
        private void InitilizeRelativPath()
        {
            // Example: reference "C:\data", entry "C:\data\a\b.txt", main target "User1" gives the
            // relative path "a\b.txt", which becomes "DraveLioDataRepository/User1/a/b.txt".
            foreach (ABrarerixFile aGanFile in ListeOfBrarerixFiles)
            {
                string relativPath = ToRelativePath(aGanFile.NameAbsolut, ReferencePathName);
                aGanFile.RelativPathName = Path.Combine("DraveLioDataRepository", MainTargetDirectoryRelativ, relativPath);
                // OneDrive only accept normale slashes
                aGanFile.RelativPathName = aGanFile.RelativPathName.Replace("\\", "/");
                string pathUntilRoot = Path.Combine("DraveLioDataRepository", MainTargetDirectoryRelativ);
                pathUntilRoot = pathUntilRoot.Replace("\\", "/");
                //path until ReferencePath
                string newItemPathRelativRoot = aGanFile.RelativPathName.Replace(pathUntilRoot, "");
                newItemPathRelativRoot = OneDriveExtensions.RemoveFirstChartIfContainsBackSlash(newItemPathRelativRoot);
                aGanFile.RelativPathNameToRoot = newItemPathRelativRoot;
            }
        }

        public async Task<List<ABrarerixFile>> GetAllDirectoriesSubOfGivenPath(string directoryPath)
        {
            List<ABrarerixFile> listeOfFiles = new List<ABrarerixFile>();
            // The lambda assigns the captured local, and the await finishes it before the return,
            // so the caller gets the search result rather than the empty starting list.
            var task = Task.Run(() =>
            {
                listeOfFiles = DirectorySearch(directoryPath);
            });
            await task;
            return listeOfFiles;
        }

        public List<ABrarerixFile> DirectorySearch(string path)
        {
            List<ABrarerixFile> fileList = new List<ABrarerixFile>();
            // Any exception from the scan or the attribute checks is logged and swallowed, so the
            // caller gets whatever was added so far, which is an empty list if ParsePath failed.
            try
            {
                List<string> files = new List<string>();
                ParsePath(path, ref files);

                foreach (var f in files)
                {
                    ABrarerixFile fileApp = null;
                    if (IsDirectory(f))
                        fileApp = new BrarerixDirectory(f);
                    else
                        fileApp = new BrarerixFile(f);
                    fileList.Add(fileApp);
                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("Directory_Search(501XAX)", ex);
            }

            return fileList;
        }

        /// <summary>
        /// Depth-first walk that adds a folder's subdirectories, then its files, then recurses into
        /// each subdirectory; it fills the same list through the ref parameter, and the return
        /// value is not used by DirectorySearch.
        /// </summary>
        private List<string> ParsePath(string path, ref List<string> AllFiles)
        {
            string[] dirs = Directory.GetDirectories(path);
            AllFiles.AddRange(dirs);
            AllFiles.AddRange(Directory.GetFiles(path));

            foreach (string s in dirs)
                ParsePath(s, ref AllFiles);

            return AllFiles;
        }

        private bool IsDirectory(string path)
        {
            // File.GetAttributes throws if the path no longer exists, for example if it was
            // removed after the scan, and DirectorySearch then catches it.
            FileAttributes attr = File.GetAttributes(path);
            bool boolDir = false;

            //detect whether its a directory or file
            if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
            {
                boolDir = true;
            }
            return boolDir;
        }

        /// <summary>
        /// Converts a file-path to a relative path from a general refpath.
        /// </summary>
        /// <param name="filePath">Path to be converted</param>
        /// <param name="refPath">path to be the base for the relative path</param>
        /// <returns>a relative path from the reference folder</returns>
        public string ToRelativePath(string filePath, string refPath)
        {
            string fullFilePath = Path.GetFullPath(filePath);
            string objReferenceFolder = Path.GetFullPath(refPath);
            objReferenceFolder = objReferenceFolder.TrimEnd(new char[] { '\\', '/' });
            // The check is a plain string prefix test on the full paths, so differences in case
            // count as a mismatch.
            if (!fullFilePath.StartsWith(objReferenceFolder)) throw new ArgumentException();
            // The +1 skips the separator after the trimmed reference folder; if filePath is the
            // reference folder itself, the start index is past the end and Substring throws.
            string newFilePath = fullFilePath.Substring((objReferenceFolder.Length) + 1); // 1 for Remove slash
            return newFilePath;
        }

        /// <summary>
        /// checks if directory locally already exists
        /// </summary>
        /// <param name="itemOnDrive"></param>
        /// <param name="listeOfLocalsFiles"></param>
        /// <returns></returns>
        internal bool IsFolderLocallyExists(Item itemOnDrive, List<ABrarerixFile> listeOfLocalsFiles)
        {
            // With an empty list the loop never runs and the method returns false.
            bool boolIsFolderAlreadyExists = false;
            string pathRelativToMainRoot = GetPathRelativToMainRoot(itemOnDrive);

            // look if folder exists locally already
            foreach (var brarerixFile in listeOfLocalsFiles)
            {
                // Exact, case-sensitive comparison against every entry, whether file or directory;
                // the first match ends the search.
                boolIsFolderAlreadyExists = pathRelativToMainRoot.Equals(brarerixFile.RelativPathNameToRoot);
                if (boolIsFolderAlreadyExists)
                {
                    break;
                }
            }
            return boolIsFolderAlreadyExists;
        }

        public string GetPathRelativToMainRoot(Item itemOnDrive)
        {
            // folder:  DraveLioDataRepository folder: User1 <-> onedrive root: _userData <-> staticRoot: Dialogsystems
            string pathRelativToMainRoot = OneDriveExtensions.GetOneDriveItemRelativePathToRoot(itemOnDrive);
            // Builds the same repository prefix used in InitilizeRelativPath, so the drive path
            // can be reduced to the form stored in RelativPathNameToRoot.
            string pathUntilRoot = Path.Combine("DraveLioDataRepository", MainTargetDirectoryRelativ);
            pathUntilRoot = OneDriveExtensions.RemoveFirstChartIfContainsBackSlash(pathUntilRoot);
            pathRelativToMainRoot = pathRelativToMainRoot.Replace(pathUntilRoot, "");
            pathRelativToMainRoot = OneDriveExtensions.RemoveFirstChartIfContainsBackSlash(pathRelativToMainRoot);
            return pathRelativToMainRoot;
        }
        #endregion
    }
}
