/*
 * Helpers that turn OneDrive items into slash-separated paths relative to the drive root, and that
 * strip one leading slash from a local relative path so both sides compare in the same form.
 */
using DraveLio.Interfaces.V1;
using Microsoft.OneDrive.Sdk;
using System.IO;
using DraveLio.Interfaces.V1.Model;
using System.Collections.Generic;
using Item = Microsoft.OneDrive.Sdk.Item;

namespace DraveLio.Communication.OneDriveCom
{
    public static class OneDriveExtensions
    {
        /// <summary>
        /// Only works if the file is not in a root folder
        /// </summary>
        public static string GetOneDriveItemRelativePath(this Item itemOneDrive)
        {
            // The prefix is removed only when the parent path contains it with its trailing slash;
            // for an item directly in the root the parent path is "/drive/root:", which stays
            // unchanged.
            string startOfRootFolder = "/drive/root:/";
            string parentFolderOneDrive = itemOneDrive.ParentReference.Path.Replace(startOfRootFolder, "");
            string itemPath= Path.Combine(parentFolderOneDrive, itemOneDrive.Name);
            // Example: parent "/drive/root:/Docs/A" and name "x.txt" give "Docs/A", then
            // "Docs/A\x.txt" on Windows, then "Docs/A/x.txt".
            itemPath = itemPath.Replace("\\", "/");
            return itemPath ;
        }


        public static string GetOneDriveItemRelativePathToRoot(this Item itemOneDrive)
        {
            string startOfRootFolder = "/drive/root:/";

            string parentFolderOneDrive = itemOneDrive.ParentReference.Path.Replace(startOfRootFolder, "");
            string itemPath = Path.Combine(parentFolderOneDrive, itemOneDrive.Name);

            itemPath = itemPath.Replace("\\", "/");
            return itemPath;
        }

        public static string RemoveFirstChartIfContainsBackSlash(this string strRelativPath)
        {
            // Backslashes are normalised first, so "\a\b" becomes "/a/b" and then "a/b"; only one
            // leading slash is dropped, and an empty string is returned as is.
            strRelativPath = strRelativPath.Replace("\\", "/");
            if (strRelativPath.Length>0 &&strRelativPath[0] == '/')
            {
                int startIndex = 1;
                strRelativPath = strRelativPath.Remove(0, startIndex);
            }
            return strRelativPath;
        }
    }
}
