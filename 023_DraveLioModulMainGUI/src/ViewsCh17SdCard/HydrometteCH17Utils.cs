using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveLio.Interfaces.V1;
using DraveLio.LibUsbCom;
using DraveLio.LibUsbCom.CommandHandlers;

namespace DraveLio.Modul.MainGUI.ViewsCh17SdCard
{
    /// <summary>
    /// Mirrors the CH17's SD card, as its 2/10 and 2/11 replies list it, in the temp folder: one
    /// folder per card folder and one file per card file (its name and place; the content stays
    /// on the card until it is downloaded).
    /// </summary>
    public static class HydrometteCH17Utils
    {
        private static string TempDirectory => AppDataContext.BrarerixApp.BrarerixAppConfigData.TempDirectory;

        /// <summary>
        /// The card folders replace what an earlier read left in the temp folder.
        /// </summary>
        public static void ReplaceAllSDCardDirectoriesAndFiles(List<HostDirectory> directories)
        {
            foreach (var directory in directories.Select(d => ToLocalPath(d.Directory)).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                var localDirectory = Path.Combine(TempDirectory, directory);
                if (Directory.Exists(localDirectory))
                {
                    foreach (var file in Directory.GetFiles(localDirectory))
                    {
                        File.Delete(file);
                    }
                }
                AppDataContext.CreateDirectory(localDirectory);
            }
        }

        /// <summary>
        /// The files the 2/11 replies listed, each named with its card folder.
        /// </summary>
        public static List<FileItemPelnono> GetAllImagesHydrometteCH17FromAppDirectory()
        {
            return CommandFactoryGroup2Handler.ListeOfResponseCmd211
                .Where(reply => reply?.Files != null)
                .SelectMany(reply => reply.Files.Select(file => new FileItemPelnono
                {
                    Name = Path.Combine(ToLocalPath(reply.Path), ToLocalPath(file.Name)),
                    Size = file.Size,
                    ImageIndex = file.ImageIndex
                }))
                .Distinct()
                .ToList();
        }

        public static void CreateAllSDCardFiles(List<FileItemPelnono> files)
        {
            foreach (var file in files)
            {
                var localFile = Path.Combine(TempDirectory, file.Name);
                AppDataContext.CreateDirectory(Path.GetDirectoryName(localFile));
                if (!File.Exists(localFile))
                {
                    File.WriteAllBytes(localFile, new byte[0]);
                }
            }
        }

        /// <summary>
        /// A card path ("0:&lt;APP&lt;IMAGES" or "APP\IMAGES") as a path below the temp folder.
        /// </summary>
        private static string ToLocalPath(string cardPath)
        {
            var segments = (cardPath ?? "").Split(new[] { '<', '\\', '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(segment => segment != "0:");
            return Path.Combine(segments.ToArray());
        }
    }
}
