/*
 * Reads a JSON description of an image, finds the matching project and charge in the view model's
 * application, and attaches the image file under the apps database directory to that charge. The
 * public entry point returns early on empty input and logs any exception instead of passing it on.
 * A private helper deserializes the text into this class's own properties. A file is attached only
 * if its path resolves inside the database directory and the file exists. When the caller is on a
 * background thread, the attach step is posted through AppDataContext.BeginInvoke.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Model;
using DraveLio.Model.Projects;
using System;
using System.IO;
using System.Linq;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Instances act as the deserialized payload, so the property names must match the keys in the
    /// incoming JSON.
    /// </summary>
    public class ImageFileHelper
    {
        public string Chargeguid { get; set; }
        public string ImageName { get; set; }
        public int LastScreen { get; set; }
        public int MemoryType { get; set; }
        public string Projectguid { get; set; }

        public static void SearchSolutionAndFillChargeImages(DraveLioProViewModel viewModel, string currentContent)
        {
            if (string.IsNullOrEmpty(currentContent))
            {
                return;
            }

            try
            {
                OnSearchSolutionAndFillChargeImagesHelperFcn(viewModel, currentContent);
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("Search_Solution(1505QA)", exception, "");
            }
        }

        #region Private methode

        private static bool IsPathInsideDirectory(string baseDirectory, string path)
        {
            try
            {
                // An empty base resolves to the current directory. The trailing separator is
                // normalised to exactly one, so a base of C:\db matches C:\db\a.png but not
                // C:\dbx\a.png.
                var fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                var fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any path that GetFullPath rejects counts as outside, so no image is attached for
                // it.
                return false;
            }
        }

        private static void OnAddingImageToCharge(ABrarerixCharge charge, MessObjectImage imageObject)
        {
            // The image is skipped if the charge's resource list already contains it.
            if (!charge.ListeOfImageResources.Contains(imageObject))
                charge.AddImageAssociatedToCharge(imageObject);
        }

        private static void OnSearchSolutionAndFillChargeImagesHelperFcn(DraveLioProViewModel viewModel, string currentContent)
        {
            var imageDataContent = SerializerUtils.DeserializeToJsonString<ImageFileHelper>(currentContent);

            if (imageDataContent == null)
            {
                return;
            }

            if (imageDataContent != null && !string.IsNullOrEmpty(imageDataContent.ImageName))
            {
                // The incoming name uses '#' where a backslash belongs, so a#b.png becomes a\b.png
                // before it is combined with the database directory.
                imageDataContent.ImageName = imageDataContent.ImageName.Replace('#', '\\');
            }

            // Only these four screen values lead to any lookup; every other value makes the call a
            // no-op.
            if (imageDataContent.LastScreen == 0 || imageDataContent.LastScreen == 1 || imageDataContent.LastScreen == 2 || imageDataContent.LastScreen == 5)
            {
                var imagePath = Path.Combine(viewModel.BrarerixApp.BrarerixAppConfigData.AppsDbDirectory, imageDataContent.ImageName);

                Type type = null;

                // MemoryType 2, 1 and 5 choose the SD card, EEPROM and log project types. Any
                // other value leaves type null and nothing is attached.
                if (imageDataContent.MemoryType == 2)
                {
                    type = typeof(BrarerixSDCardProject);
                }
                else if (imageDataContent.MemoryType == 1)
                {
                    type = typeof(BrarerixEEPromProject);
                }
                else if (imageDataContent.MemoryType == 5)
                {
                    type = typeof(BrarerixLogProject);
                }

                if (type != null)
                {
                    // A project matches only if its runtime type is exactly the chosen type and
                    // its GUID equals the payload's Projectguid; subclasses do not match.
                    var project = viewModel.BrarerixApp.BrarerixProjects.Where(item => item != null && item.GetType() == type && item.GUID.Equals(imageDataContent.Projectguid)).FirstOrDefault();

                    if (project != null)
                    {
                        var charge = project.Charges.Where(elemCharge => elemCharge.GUID.Equals(imageDataContent.Chargeguid)).FirstOrDefault();

                        // The containment check runs on the combined path, so a name such as
                        // ..\x.png resolves outside the directory and is rejected.
                        if (charge != null && IsPathInsideDirectory(viewModel.BrarerixApp.BrarerixAppConfigData.AppsDbDirectory, imagePath) && File.Exists(imagePath))
                        {
                            string pathNewFile = imagePath;

                            var imageObject = new MessObjectImage { ImagePath = pathNewFile };

                            try
                            {
                                // Marshalling to the dispatcher keeps changes to the charge's
                                // image list off background threads. The BeginInvoke call does not
                                // block, so the add happens later.
                                if (AppDataContext.IsCallingThreadInBackGround())
                                {
                                    AppDataContext.BeginInvoke(new System.Action(() =>
                                    {
                                        OnAddingImageToCharge(charge, imageObject);
                                    }));
                                }
                                else
                                {
                                    OnAddingImageToCharge(charge, imageObject);
                                }
                            }
                            catch (Exception exception)
                            {
                                BrarerixLogger.LogBook.LogEntry("CMainHandleDataExchangeCom_constructor().m_lastReceiveCmd", exception, "");
                            }
                        }
                    }
                }
            }
        }

        #endregion Private methode
    }
}
