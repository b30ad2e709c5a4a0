/*
 * Describes one file by name and size and classifies it by its name: a file counts as a snapshot
 * image when its name starts with SNAP and its extension is in ImageExtensions. Equality and
 * hashing depend on Name only, so collections treat items with the same name as one. For snapshot
 * images, IsSameImageGuid reads the .CON sidecar kept beside the app database and compares it with
 * the sidecar of the same name under the project import directory. It also checks whether the
 * image named in the sidecar exists under the app data root. Failures there are logged and
 * reported as false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Images;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    public class FileItemPelnono
    {
        /// <summary>
        /// Entries are upper-case with a leading dot, so callers upper-case the extension before
        /// Contains; ".jpg" matches only after ToUpper.
        /// </summary>
        public static readonly List<string> ImageExtensions = new List<string> { ".JPG", ".JPEG", ".BMP", ".GIF", ".PNG" };

        /// <summary>
        /// Static, so one count is shared by every instance rather than kept per item.
        /// </summary>
        public static int TotalImages { get; set; }
        public int ImageIndex { get; set; }
        public string Name { get; set; }
        public ulong Size { get; set; }

        public override bool Equals(object obj)
        {
            var item = obj as FileItemPelnono;
            if (item == null)
            {
                return false;
            }

            // Ordinal, case-sensitive comparison of names only; ImageIndex and Size play no part.
            return Name.Equals(item.Name);
        }

        public bool ExistFromCurrentAppFolder()
        {
            // Swaps any extension for .JPG, so "SNAP7.PNG" is looked up as "SNAP7.JPG".
            var fileName = Path.GetFileNameWithoutExtension(Name) + ".JPG";
            if (System.IO.File.Exists(Path.Combine(
                    AppDataContext.MainViewModel.BrarerixAppConfigData.AppsDbDirectory, "APP\\IMAGES",
                    fileName)))
                return true;

            return false;
        }

        public override int GetHashCode()
        {
            var hashCode = 539060726;
            // Depends only on Name to stay consistent with Equals; the addition wraps on overflow
            // in the default unchecked context.
            hashCode = hashCode + EqualityComparer<string>.Default.GetHashCode(Name);
            return hashCode;
        }

        public bool IsSameImageGuid()
        {
            try
            {
                if (IsSnapShotImageBinaryFile())
                {
                    var fileName = Path.GetFileNameWithoutExtension(Name) + ".CON";

                    var localFile = Path.Combine(
                        AppDataContext.MainViewModel.BrarerixAppConfigData.AppsDbDirectory, "APP\\IMAGES",
                        fileName);

                    // Without the sidecar next to the app database there is nothing to compare
                    // against.
                    if (!File.Exists(localFile)) return false;
                    var imgInBoard =
                        SerializerUtils.DeserializeToJsonString<ImageSnapShotFile>(
                            SerializerUtils.GetJsonDataFromStartAndClosingTag(File.ReadAllText(localFile)));


                    var imgInProjectDir = Path.Combine(AppDataContext.MainViewModel.BrarerixAppConfigData.ProjectImportDir, "APP\\IMAGES",
                        fileName);

                    var testCheckPointUsb = true;
                    if (!File.Exists(imgInProjectDir)) testCheckPointUsb = false;

                    var testCheckPoint2Local = true;
                    if (!File.Exists(Path.Combine(AppDataContext.MainViewModel.BrarerixAppConfigData.AppDataRootDirectory, "IMAGES",
                        imgInBoard.fileName))
                       )
                        testCheckPoint2Local = false;

                    // Only the local image present gives true, only the project sidecar present
                    // gives false, both present go on to compare contents, and neither present
                    // falls through to false.
                    if (!testCheckPointUsb && testCheckPoint2Local)
                        return true;
                    if (testCheckPointUsb && !testCheckPoint2Local) return false;

                    if (testCheckPointUsb && testCheckPoint2Local)
                    {
                        var imgInLocalLibrary =
                            SerializerUtils.DeserializeToJsonString<ImageSnapShotFile>(
                                SerializerUtils.GetJsonDataFromStartAndClosingTag(File.ReadAllText(imgInProjectDir)));
                        // A uuid of zero on either side counts as unset, so the case-insensitive
                        // file name comparison decides instead.
                        if (imgInBoard.uuid != 0 && imgInLocalLibrary.uuid != 0)
                            return imgInBoard.uuid == imgInLocalLibrary.uuid;

                        return string.Equals(imgInBoard.fileName, imgInLocalLibrary.fileName,
                            StringComparison.InvariantCultureIgnoreCase);
                    }
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("IsSameImageGuid(303GR)", ex, "");
            }

            return false;
        }

        public bool IsSnapShotFile()
        {
            try
            {
                if (string.IsNullOrEmpty(Name)) return false;
                // GetFileName drops any directory part, so "IMG/SNAP1.jpg" still matches on its
                // file name.
                var uname = Path.GetFileName(Name);
                var ext = Path.GetExtension(Name);
                // ToUpper here is culture-sensitive, unlike the ordinal test in
                // IsSnapShotImageBinaryFile; a missing extension gives an empty string, which is
                // not in the list.
                return uname.ToUpper().StartsWith("SNAP") && ImageExtensions.Contains(ext?.ToUpper());
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("is_SnapShotFile(3345QA)", ex, "");
            }

            return false;
        }

        public bool IsSnapShotImageBinaryFile()
        {
            if (string.IsNullOrEmpty(Name)) return false;

            var name = Path.GetFileName(Name);
            var extension = Path.GetExtension(Name);

            // Same test as IsSnapShotFile but without a try block, so exceptions from the path
            // calls reach the caller.
            return name.StartsWith("SNAP", StringComparison.OrdinalIgnoreCase) &&
                   ImageExtensions.Contains(extension.ToUpper());
        }
    }
}
