/*
 * Holds application-wide state for the main GUI: fixed app and version strings with their
 * dot-stripped integer forms, a restart flag, and two events that other code raises through the
 * Publish methods. Builds the workspace list for a selection dialog, led by a placeholder for the
 * current workspace that is patched with the image paths of the released entry matching the main
 * view model's current workspace. Saves imported images through one invisible form per image;
 * showing the form fires its Load handler, which removes the form from the tracking list and
 * passes the bytes to SaveImageAsync, which writes the file on a worker thread in a format chosen
 * from the extension.
 */
#pragma warning disable 1573, 1591
namespace DraveLio.Modul.MainGUI.Services
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Security.Permissions;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DraveLio.Interfaces.V1;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Events;
    using DraveLio.Interfaces.V1.Services;
    using DraveLio.Modul.MainGUI.ViewModels;

    /// <summary>
    /// Implements IDraveLioState; the instance members keep per-instance state (_counter, the form
    /// list, the restart flag), while SaveImage, SaveImageAsync and InitNonRelease are static and
    /// use none of it.
    /// </summary>
    public class DraveLioState : IDraveLioState
    {
        /// <summary>
        /// Gets the application name.
        /// </summary>
        /// <value>
        /// The application name.
        /// </value>
        public string AppName => "DraveLio Pro";


        /// <summary>
        /// Read from AppConfigInfo.FullVersionName on each access, not built from
        /// DraveLioVersionStr.
        /// </summary>
        public string DraveLioAppNameWithCurrentVersion => AppConfigInfo.FullVersionName;

        /// <summary>
        /// gets the version number without "."
        /// </summary>
        public int DraveLioVersion
        {
            get
            {
                // Dots are removed before parsing, so "4.2.9" becomes "429" and the getter returns
                // 429; if parsing fails, TryParse leaves versionNumber at 0 and that is returned
                // without a log entry.
                int.TryParse(DraveLioVersionStr.Replace(".", ""), out int versionNumber);
                return versionNumber;
            }
        }
        public string DraveLioVersionStr => "4.2.9";
        public int IntervalVersionNoDraveLio
        {
            get
            {
                // Unlike DraveLioVersion, a parse failure here is logged before the getter falls
                // back to 0.
                try
                {
                    // With IntervalVersion "4.2.9" the remaining digits "429" parse to 429.
                    return int.Parse(IntervalVersion.Replace(".", ""));
                }
                catch (Exception exception)
                {
                    BrarerixLogger.LogBook.LogEntry("IntervalVersionNoDraveLio", exception, "");
                }
                return 0;
            }
        }
        public string IntervalVersion => "4.2.9";
        /// <summary>
        /// Incremented once per imported image, so each hidden image form gets the next number,
        /// starting from 0.
        /// </summary>
        private int _counter;
        /// <summary>
        /// Backing field for IsNotRestartCommand.
        /// </summary>
        private bool _mIsNotRestartCommand;

        /// <summary>
        /// Writes image bytes to a file; every exception is caught and logged here, so the method
        /// never throws to its caller.
        /// </summary>
        public static void SaveImage(string fileName, byte[] data)
        {
            try
            {
                // A null or empty name returns before any decoding and without a log entry.
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                Image img = null;
                string ext = Path.GetExtension(fileName);
                // Format follows the extension case-insensitively: "photo.JPG" gives Jpeg,
                // "scan.bmp" gives Bmp, and any other extension, or none, falls through to Png.
                System.Drawing.Imaging.ImageFormat imageFormat = System.Drawing.Imaging.ImageFormat.Png;
                if (ext.ToLower() == ".jpg")
                {
                    imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                }
                else if (ext.ToLower() == ".bmp")
                {
                    imageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                }

                // Decoding happens here; bytes that are null or not a readable image throw, and
                // the catch below logs the failure.
                var memoryStream = new MemoryStream(data);
                var bitmap = new Bitmap(memoryStream);
                Thread.Sleep(50);
                // The clone is what gets saved, which lets the bitmap built over the stream be
                // disposed first.
                img = bitmap.Clone() as Image;
                bitmap.Dispose();
                using (img)
                {
                    var nameBmp = fileName;
                    img.Save(nameBmp, imageFormat);
                }
                img.Dispose();
            }
            catch (Exception e)
            {
                // The log text joins file name, message and stack trace so a failed save can be
                // traced to its file; nothing is rethrown, so callers get no signal of failure.
                var txt = fileName + "  " + e.Message + " |  " + e.StackTrace;
                BrarerixLogger.LogBook.LogEntry("SaveImage-end(202XE)", txt, EErrorCategory.Error, "");
            }
        }

        /// <summary>
        /// Runs SaveImage on a thread-pool thread; because SaveImage catches its own exceptions,
        /// the returned task completes normally even when the save fails.
        /// </summary>
        public static Task SaveImageAsync(string fileName, byte[] data)
        {
            return Task.Run(() => SaveImage(fileName, data));
        }

        /// <summary>
        /// Builds a new list on every call in a fixed order: the current-workspace placeholder
        /// first, then the released devices, then the entries added by InitNonRelease. Callers get
        /// fresh objects, so the description patch below never stacks across calls.
        /// </summary>
        public List<DialogProWorkSpace> GetAllWorkspaceItems()
        {
            var workspaces = new List<DialogProWorkSpace>();
            // The placeholder text is TextCurrentWorkspace formatted with
            // TextSwitchToCH17WorkSpace; the same string is appended again to the placeholder
            // description when it is patched.
            var descriptionCurrentWorkspace = string.Format(Core.Resources.Resources.TextCurrentWorkspace, Core.Resources.Resources.TextSwitchToCH17WorkSpace);
            // The placeholder has IsReleased true so the lookup at the end can find it, and it is
            // the only entry created with IsChecked set.
            workspaces.Add(new DialogProWorkSpace
            {
                IsChecked = true,
                Content = descriptionCurrentWorkspace,
                WorkSpace = EDialogWorkspace.CurrentWorkspace,
                DeviceShortName = "?",
                IsReleased = true,
                Color = "White",
                Description = Core.Resources.Resources.TextPleaseSelectWorkspace,
            });


            #region Released

            // Each device entry formats TextSwitchToAPlusWorkspace with the short name from
            // DeviceWorkspace.GetDeviceShortNameBy, so Content comes from that lookup while
            // DeviceShortName is a fixed literal.
            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.CH17)),
                Color = "Blue",
                DeviceShortName = "CH 17",
                WorkSpace = EDialogWorkspace.CH17,
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Messung_80.png",
                Description = Core.Resources.Resources.TextCH17Description,
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/ch-17.jpg",
            });

            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_H_42)),
                Color = "Brown",
                DeviceShortName = "BL H 42",
                WorkSpace = EDialogWorkspace.BL_H_42,
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Holz_601.png",
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-h-42.jpeg",
                Description = Core.Resources.Resources.TextH42Description,
            });

            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_A_Plus)),
                Color = "Brown",
                DeviceShortName = "BL A plus",
                WorkSpace = EDialogWorkspace.BL_A_Plus,
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Holz_601.png",
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                Description = Core.Resources.Resources.TextAplusWorkspaceDescription,
            });

            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_Compact_B_3)),
                Color = "Brown",
                DeviceShortName = "BL Compact B 3",
                WorkSpace = EDialogWorkspace.BL_Compact_B_3,
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Bau_60.png",
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/brarerix-hydromette-bl-compact-b-2-800x800.jpeg",
                Description = Core.Resources.Resources.TextB3WorkspaceDescription,
            });
            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_Compact_B_2)),
                Color = "Brown",
                DeviceShortName = "BL Compact B 2",
                WorkSpace = EDialogWorkspace.BL_Compact_B_2,
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Bau_60.png",
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                Description = Core.Resources.Resources.TextBlCompactB2WorkspaceDescription,
            });
            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.Bl_Compact_TF_IR2)),
                Color = "Brown",
                DeviceShortName = "BL Compact TF-IR 2",
                WorkSpace = EDialogWorkspace.Bl_Compact_TF_IR2,
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Luft_Temp_601.png",
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                Description = Core.Resources.Resources.Text_TF_IR2_WorkspaceDescription,
            });

            // This released Bl_Compact_TF entry comes before the unreleased one InitNonRelease
            // adds for the same workspace; both stay in the list, and the released filter at the
            // end picks this one.
            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.Bl_Compact_TF)),
                Color = "Brown",
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Luft_Temp_601.png",
                DeviceShortName = "BL Compact TF 3",
                WorkSpace = EDialogWorkspace.Bl_Compact_TF,
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                Description = Core.Resources.Resources.Text_BL_Compact_TF_3_WorkspaceDescription,
            });
            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(Core.Resources.Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_UNI_11)),
                Color = "Violet",
                DeviceShortName = "BL UNI 11",
                WorkSpace = EDialogWorkspace.BL_UNI_11,
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Messung_80.png",
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                Description = Core.Resources.Resources.TextBlUNI_11_WorkspaceDescription,
            });
            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(Core.Resources.Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_Compact_RH_T)),
                Color = "Violet",
                DeviceShortName = "BL Compact RH-T",
                WorkSpace = EDialogWorkspace.BL_Compact_RH_T,
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Messung_80.png",
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                Description = Core.Resources.Resources.Text_RHT_WorkspaceDescription,
            });

            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(Core.Resources.Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_E)),
                Color = "Violet",
                DeviceShortName = "BL E",
                WorkSpace = EDialogWorkspace.BL_E,
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/BL_E.jpg",
                Description = Core.Resources.Resources.Text_BL_E_WorkspaceDescription,
            });
            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(Core.Resources.Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_H_40)),
                Color = "Violet",
                DeviceShortName = "BL H 40",
                WorkSpace = EDialogWorkspace.BL_H_40,
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Holz_601.png",
                Description = Core.Resources.Resources.Text_BL_H_40_WorkspaceDescription,
            });
            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(Core.Resources.Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_HT_70)),
                Color = "Violet",
                DeviceShortName = "BL HT 70",
                WorkSpace = EDialogWorkspace.BL_HT_70,
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/BL_HT_70_hydromettte.jpg",
                Description = Core.Resources.Resources.Text_BL_HT_70_WorkspaceDescription,
            });
            #endregion

            #region None-Release

            // Runs after the released entries, so its items come last in the list.
            InitNonRelease(workspaces);

            #endregion

            // Finds the first released entry whose workspace equals the main view model's
            // CurrentWorkspaceView; AppDataContext.MainViewModel must be non-null here or the
            // lambda throws. A workspace that exists only as an unreleased entry, such as
            // BL_LG_17, yields null.
            var originalWorkspace = workspaces.Where(item => item.WorkSpace == AppDataContext.MainViewModel.CurrentWorkspaceView).Where(item => item.IsReleased).FirstOrDefault();
            var currentWorkspace = workspaces.Where(item => item.WorkSpace == EDialogWorkspace.CurrentWorkspace).Where(item => item.IsReleased).FirstOrDefault();


            // Example: if the current view is BL_E, the placeholder takes BL_E's device image and
            // BL_E.jpg, is flagged current, and its description becomes its own text, " | ", then
            // descriptionCurrentWorkspace. If either lookup is null, the placeholder stays as
            // created.
            if (originalWorkspace != null && currentWorkspace != null)
            {
                currentWorkspace.ImagePath = originalWorkspace.ImagePath;
                currentWorkspace.MessBereichImagePath = originalWorkspace.MessBereichImagePath;
                currentWorkspace.IsCurrentWorkspace = true;
                currentWorkspace.Description = currentWorkspace.Description + " | " + descriptionCurrentWorkspace;
            }

            return workspaces;
        }

        /// <summary>
        /// Appends further workspace entries; Bl_Compact_TF and BL_LG_17 are created with
        /// IsReleased false, while the last three are created with IsReleased true and so can match
        /// the current-workspace lookup in GetAllWorkspaceItems.
        /// </summary>
        private static void InitNonRelease(List<DialogProWorkSpace> workspaces)
        {
            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = false,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.Bl_Compact_TF)),
                Color = "Violet",
                DeviceShortName = "BL Compact TF 3",
                WorkSpace = EDialogWorkspace.Bl_Compact_TF,
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                Description = Core.Resources.Resources.TextAplusWorkspaceDescription,
            });

            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = false,
                Content = string.Format(Core.Resources.Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_LG_17)),
                Color = "Violet",
                DeviceShortName = "BL LG 17",
                WorkSpace = EDialogWorkspace.BL_LG_17,
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                Description = Core.Resources.Resources.TextAplusWorkspaceDescription,
            });


            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_H_42_TF)),
                Color = "Violet",
                DeviceShortName = "BL H 42 2",
                WorkSpace = EDialogWorkspace.BL_H_42_TF,
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Holz_601.png",
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-h-42.jpeg",
                Description = Core.Resources.Resources.TextH42Description,
            });

            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_E_TF)),
                Color = "Violet",
                DeviceShortName = "BL E 2",
                WorkSpace = EDialogWorkspace.BL_E_TF,
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/BL_E.jpg",
                Description = Core.Resources.Resources.Text_BL_E_WorkspaceDescription,
            });

            workspaces.Add(new DialogProWorkSpace
            {
                IsReleased = true,
                Content = string.Format(
                    Core.Resources.Resources.TextSwitchToAPlusWorkspace,
                    DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BL_Aplus_TF)),
                Color = "Violet",
                DeviceShortName = "BL Aplus V2",
                WorkSpace = EDialogWorkspace.BL_Aplus_TF,
                MessBereichImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/Holz_601.png",
                ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/bl-a-plus-800x800.jpg",
                Description = Core.Resources.Resources.TextAplusWorkspaceDescription,
            });
        }

        /// <summary>
        /// Plain flag with no side effects; this class only stores it for other code to read.
        /// </summary>
        public bool IsNotRestartCommand
        {
            get => _mIsNotRestartCommand;
            set => _mIsNotRestartCommand = value;
        }

        /// <summary>
        /// Holds each invisible image form from its creation in OnExecuteSaveImportedImageItem
        /// until its Load handler removes it by Guid.
        /// </summary>
        internal List<CustomImageForm> MListeOfwindowsForms = new List<CustomImageForm>();

        /// <summary>
        /// Raised by PublishSelectedChargeDataHandled; SizeChanged is raised by
        /// PublishWindowSizeChange.
        /// </summary>
        public event EventHandler<ChargeSelectionHandledEventArgs> ChargeSelectionHandled;
        public event EventHandler<WindowSizeChangedArgs> SizeChanged;

        /// <summary>
        /// Saves one imported image by way of a hidden form: the key is the target file name and
        /// the value the image bytes. The Load handler must be attached before Show, since Show is
        /// what raises Load and so starts the save.
        /// </summary>
        public void OnExecuteSaveImportedImageItem(KeyValuePair<string, List<byte>> itemImage)
        {
            try
            {
                var formX = new CustomImageForm();
                formX.Load += _form_Load;
                // Added before Show so the Load handler can find and remove it.
                MListeOfwindowsForms.Add(formX);
                formX.Width = 2;
                formX.Height = 2;
                string fileName = itemImage.Key;
                byte[] data = itemImage.Value.ToArray();
                var imgPayLoad = new ImgParam { ByteArray = data, FileName = fileName };
                formX.Guid = Guid.NewGuid().ToString();
                formX.ImagePayLoad = imgPayLoad;
                // Post-increment: the first form gets 0, the next 1, and so on in creation order.
                formX.Counter = _counter++;
                formX.FileName = fileName;
                // The settings below leave the form hidden, zero-sized, disabled and minimized
                // before Show.
                formX.Visible = false;
                formX.Width = 0;
                formX.Height = 0;
                formX.Enabled = false;
                formX.Visible = false;
                formX.WindowState = FormWindowState.Minimized;
                // Show raises Load; the async handler runs until its first await and then returns
                // control here while the file write continues on a worker thread.
                formX.Show();
                Thread.Sleep(20);
                // This Close follows the handler's own Close; any exception in this sequence is
                // logged below and not rethrown.
                formX.Close();
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("ToolBarFooter.SaveTheImportedImages()", exception, "");
            }
        }

        /// <summary>
        /// Declared async void, so an exception after the await could not reach a caller; the body
        /// is wrapped in try/catch and logs instead.
        /// </summary>
        private async void _form_Load(object sender, EventArgs e)
        {
            try
            {
                var form1 = sender as CustomImageForm;
                // Unhooking first means a repeated Load on this form cannot start a second save.
                form1.Load -= _form_Load;
                form1.Close();
                // Removes the form from the tracking list by its Guid; the payload is still read
                // from the form object afterwards.
                CustomImageForm.RemoveItemByGuid(MListeOfwindowsForms, form1.Guid);
                var fileIoPermission = new FileIOPermission(FileIOPermissionAccess.Write, form1.ImagePayLoad.FileName);
                // If the write permission demand throws, the save below is skipped and the
                // exception goes to the log.
                fileIoPermission.Demand();
                // Awaits the worker-thread save; SaveImage logs its own failures, so this await
                // does not throw for them.
                await SaveImageAsync(form1.ImagePayLoad.FileName, form1.ImagePayLoad.ByteArray);
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("ToolBarFooter._form_Load()", exception, "");
            }
        }

        public void PublishSelectedChargeDataHandled(Interfaces.V1.Model.IBrarerixCharge selectedCharge)
        {
            // Null-conditional invoke: with no subscribers nothing happens, and handlers run
            // synchronously on the calling thread.
            ChargeSelectionHandled?.Invoke(this, new ChargeSelectionHandledEventArgs(selectedCharge));
        }

        public void PublishWindowSizeChange(double width, double height)
        {
            // Wraps both sizes in WindowSizeChangedArgs and raises SizeChanged synchronously; with
            // no subscribers nothing is called.
            SizeChanged?.Invoke(this, new WindowSizeChangedArgs(width, height));
        }

        /// <summary>
        /// Name/value pair whose setters are private, so values are fixed after construction; the
        /// "" initializers are overwritten by the constructor, so null arguments stay null.
        /// </summary>
        public class UsbDeviceInfo
        {
            public UsbDeviceInfo(string propertyName, string propertyValue)
            {
                PropertyName = propertyName;
                PropertyValue = propertyValue;
            }

            public string PropertyName { get; private set; } = "";

            public string PropertyValue { get; private set; } = "";
        }

        /// <summary>
        /// Form subclass used as a carrier for one image save: it holds the payload, a creation
        /// counter, the file name and a Guid that identifies it in the tracking list.
        /// </summary>
        public class CustomImageForm : Form
        {
            public int Counter { get; internal set; }
            public string FileName { get; internal set; }
            public string Guid { get; set; }

            /// <summary>
            /// Linear search that removes only the first form whose Guid matches; with no match the
            /// list is left unchanged. Example: Guids [a, b, b] with guid b removes index 1 and
            /// keeps the one at index 2.
            /// </summary>
            public static void RemoveItemByGuid(List<CustomImageForm> listForms, string guid)
            {
                int deleteIndex = -1;
                for (int i = 0; i < listForms.Count; i++)
                {
                    if (listForms[i].Guid == guid)
                    {
                        deleteIndex = i;
                        break;
                    }
                }
                if (deleteIndex >= 0)
                {
                    listForms.RemoveAt(deleteIndex);
                }
            }

            /// <summary>
            /// Two forms are equal only when both have non-empty Guids that match by ordinal string
            /// comparison; a null or non-form argument, a Guid-less argument, or an empty own Guid
            /// gives false.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is CustomImageForm comp1) || string.IsNullOrEmpty(comp1.Guid) || string.IsNullOrEmpty(Guid))
                {
                    return false;
                }
                return Guid.Equals(comp1.Guid);
            }

            /// <summary>
            /// Set before Show in OnExecuteSaveImportedImageItem and read by the Load handler for
            /// the file name and bytes.
            /// </summary>
            public ImgParam ImagePayLoad { get; set; }
        }
    }
}
