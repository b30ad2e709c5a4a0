using System;
using System.Collections.Generic;
using System.Configuration;
using System.Deployment.Application;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Threading;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Encrypt;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1
{
    /// <summary>
    /// What the whole program shares: the main view model and the current application (both as
    /// the start binds them in DialogIoc), the global events, the logbook, the states of the
    /// running tasks, and helpers for files, threads and names. The start builds one instance
    /// (main view model, program version, solution GUID) once the application is read; its static
    /// members return what the last instance was given.
    /// </summary>
    public class AppDataContext
    {
        public const string DRAVELIO_APP_NAME = "DraveLio Pro";

        public const int TOAST_DURATION_MS = 5000;

        /// <summary>
        /// Message id of the toast that reports a failed secure connection.
        /// </summary>
        public const string KEY_SECURITY_NOTIFICATION = "KEY_SECURITY_NOTIFICATION";

        /// <summary>
        /// A device's unset creation date "00.00.0000,00:00:00" in the form
        /// CommonUtils.ParseDateTimeFromString brings it to before parsing.
        /// </summary>
        public const string CREATIONDATETIMEDEFAULTVALUE = "01/01/0000 00:00:00";

        /// <summary>
        /// The file types a USB import from the device takes over, and those an export sends.
        /// </summary>
        public static readonly HashSet<string> LISTE_FILES_TASK_IMPORT =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase) { ".prj", ".mes", ".con", ".csv", ".jpg", ".jpeg", ".png", ".bmp" };

        public static readonly HashSet<string> LISTE_FILES_TASK_EXPORT =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase) { ".prj", ".mes", ".con", ".csv" };

        /// <summary>
        /// The settings pages put their pending values here until they are applied.
        /// </summary>
        public static readonly Dictionary<string, object> ListeOfKeyValuesPairOptionsSettings = new Dictionary<string, object>();

        /// <summary>
        /// The dispatcher of the UI thread: the STA thread that first uses this class, i.e. the
        /// start. Where no such thread uses it (model code run without the program's window, as
        /// in the tests) it stays null: no thread counts as background then, and BeginInvoke runs
        /// the action at once.
        /// </summary>
        private static readonly Dispatcher MainDispatcher;

        private static IDraveLioProViewModel _mainViewModel;

        private static string _version;

        static AppDataContext()
        {
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
                MainDispatcher = Dispatcher.CurrentDispatcher;
        }

        public AppDataContext(IDraveLioProViewModel viewModel, string version, Guid? brarerixSolutionGUID)
        {
            _mainViewModel = viewModel;
            _version = version;
            BrarerixSolutionGUID = brarerixSolutionGUID;
        }

        #region States

        /// <summary>
        /// The view model the start passed in; before that, the one DialogIoc holds.
        /// </summary>
        public static IDraveLioProViewModel MainViewModel => _mainViewModel ?? DialogIoc.Instance.TryGet<IDraveLioProViewModel>();

        public static Guid? BrarerixSolutionGUID { get; private set; }

        public static IBrarerixApplication BrarerixApp => MainViewModel?.BrarerixApp;

        public static IDraveLioProGlobalEventsService Events => DialogIoc.Instance.TryGet<IDraveLioProGlobalEventsService>();

        public static IUsersCRQSActionsService ActionsService => DialogIoc.Instance.TryGet<IUsersCRQSActionsService>();

        public static AdminAccount AdminDebugData { get; set; }

        public static MandatoryMessage DraveLioProMandatoryMessage { get; set; }

        public static EUserDocType UserDocumentationDisplayTag { get; set; }

        /// <summary>
        /// The culture name set by ChangeOrUpdateCulture.
        /// </summary>
        public static string LanguageID { get; private set; }

        public static bool IsDraveLioProLoaded { get; set; }

        public static bool IsDraveLioProSoftwareUpdateStarted { get; set; }

        public static bool IsUnZipOperationStarted { get; set; }

        public static bool IsHandleMeasuringDataDisplaying { get; set; }

        public static bool IsReportErstellungStarted { get; set; }

        public static bool ISCurrentActionAlreadyLaunched { get; set; }

        public static int CountUsbCommBrokenErrorEvents { get; set; }

        public static int MaximumSentRecordLength { get; set; }

        public static string MaximumSentReceived { get; set; }

        public static int VendorId => DialogIoc.Instance.Resolve<IAppSettingsService>().VendorId;

        public static int ProductId => DialogIoc.Instance.Resolve<IAppSettingsService>().ProductId;

        public static bool IsNetworkDeployed => ApplicationDeployment.IsNetworkDeployed;

        /// <summary>
        /// The program's version, e.g. "2.4.0", as the start passed it; before that a network
        /// (ClickOnce) installation gives its deployment version, else the assembly's.
        /// </summary>
        public static string DialogVersionNumberAsString => _version ?? InstalledVersionNumberAsString;

        private static string InstalledVersionNumberAsString
        {
            get
            {
                var version = IsNetworkDeployed
                    ? ApplicationDeployment.CurrentDeployment.CurrentVersion
                    : (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
                return $"{version.Major}.{version.Minor}.{version.Build}";
            }
        }

        /// <summary>
        /// The version as one number, e.g. 240 for 2.4.0.
        /// </summary>
        public static int DialogVersionNumberAsNumber
        {
            get
            {
                var parts = DialogVersionNumberAsString.Split('.').Select(int.Parse).ToArray();
                return parts[0] * 100 + parts[1] * 10 + parts[2];
            }
        }

        /// <summary>
        /// Asks the main view model to put the device in the given mode.
        /// </summary>
        public static void SetDeviceOperationMode(IBrarerixDevice device, EDeviceStatus deviceStatus)
        {
            MainViewModel?.SetDeviceOperationMode(device, deviceStatus);
        }

        /// <summary>
        /// Sets the culture of the program's texts and of the calling thread, and of threads
        /// started later.
        /// </summary>
        public static void ChangeOrUpdateCulture(string culture)
        {
            var cultureInfo = new CultureInfo(culture);
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
            global::DraveLio.Core.Resources.Resources.Culture = cultureInfo;
            LanguageID = culture;
        }

        /// <summary>
        /// Encrypts the appSettings section of the program's configuration file, once.
        /// </summary>
        public static void ProtectedAppSettingsSection()
        {
            try
            {
                var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var section = configuration.GetSection("appSettings");
                if (section != null && !section.SectionInformation.IsProtected)
                {
                    section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    configuration.Save();
                }
            }
            catch (Exception e)
            {
                LogBook.LogEntry("ProtectedAppSettingsSection", e);
            }
        }

        public static bool IsConnectedToInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// The absolute pressure channel and the air velocity channel of the material list.
        /// </summary>
        public static bool IsPressureSensor(int materialId) => materialId == 1702;

        public static bool IsAirVelocitySensor(int materialId) => materialId == 1630;

        #endregion

        #region Threads

        public static bool IsCallingThreadInBackGround()
        {
            return MainDispatcher != null && !MainDispatcher.CheckAccess();
        }

        public static bool IsThreadNotInMainWindowsThread()
        {
            return IsCallingThreadInBackGround();
        }

        /// <summary>
        /// Queues the action on the UI thread and returns at once; await the result to wait for it.
        /// Without a UI thread the action runs at once and there is nothing to await (null).
        /// </summary>
        public static DispatcherOperation BeginInvoke(Action action, params object[] args)
        {
            if (MainDispatcher != null)
                return MainDispatcher.BeginInvoke(action, args);

            action();
            return null;
        }

        #endregion

        #region Logging

        /// <summary>
        /// The logbook, also reachable as BrarerixLogger.LogBook.
        /// </summary>
        public static class LogBook
        {
            public static void LogEntry(string sender, Exception exception, string customMessage = "") =>
                BrarerixLogger.LogBook.LogEntry(sender, exception, customMessage);

            public static void LogEntry(string sender, Exception exception, EErrorCategory category, string customMessage = "") =>
                BrarerixLogger.LogBook.LogEntry(sender, exception, category, customMessage);

            public static void LogEntry(string sender, string message, EErrorCategory category, string customMessage = "") =>
                BrarerixLogger.LogBook.LogEntry(sender, message, category, customMessage);

            public static void LogEntry(string sender, string message, ELogbookEntryType entryType) =>
                BrarerixLogger.LogBook.LogEntry(sender, message, entryType);
        }

        public static void WriteConsole(object value)
        {
            Console.WriteLine(value);
        }

        public static void LogDebugMessage(string message)
        {
            Debug.WriteLine(message);
        }

        public static void AddTraceRecord(string record)
        {
            Trace.WriteLine(record);
        }

        #endregion

        #region Files

        public static void CreateDirectory(string directory)
        {
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
        }

        public static void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
                File.Delete(fileName);
        }

        /// <summary>
        /// Deletes the files and subdirectories in the directory; the directory itself stays.
        /// </summary>
        public static void DeleteFilesFromDirectory(string directory)
        {
            CommonUtils.DeleteAllFilesInDirectory(directory);
        }

        /// <summary>
        /// Copies the files of the source directory, and with copySubDirs its subdirectories, into
        /// the destination; files already there are overwritten.
        /// </summary>
        public static void DirectoryCopy(string sourceDirectory, string destinationDirectory, bool copySubDirs)
        {
            var source = new DirectoryInfo(sourceDirectory);
            if (!source.Exists)
                throw new DirectoryNotFoundException($"The directory \"{sourceDirectory}\" does not exist.");

            Directory.CreateDirectory(destinationDirectory);
            foreach (var file in source.GetFiles())
                file.CopyTo(Path.Combine(destinationDirectory, file.Name), true);

            if (copySubDirs)
                foreach (var subDirectory in source.GetDirectories())
                    DirectoryCopy(subDirectory.FullName, Path.Combine(destinationDirectory, subDirectory.Name), true);
        }

        /// <summary>
        /// Moves the directory to the destination. Into an existing destination its content is
        /// merged: a file that already stands there stays in the source, and the source is
        /// removed only when it is empty.
        /// </summary>
        public static void MoveDirectory(string sourceDirectory, string destinationDirectory)
        {
            if (!Directory.Exists(destinationDirectory))
            {
                Directory.Move(sourceDirectory, destinationDirectory);
                return;
            }

            foreach (var file in Directory.GetFiles(sourceDirectory))
            {
                var target = Path.Combine(destinationDirectory, Path.GetFileName(file));
                if (!File.Exists(target))
                    File.Move(file, target);
            }

            foreach (var subDirectory in Directory.GetDirectories(sourceDirectory))
                MoveDirectory(subDirectory, Path.Combine(destinationDirectory, Path.GetFileName(subDirectory)));

            if (!Directory.EnumerateFileSystemEntries(sourceDirectory).Any())
                Directory.Delete(sourceDirectory);
        }

        /// <summary>
        /// Helpers for file and sheet names.
        /// </summary>
        public static class Utils
        {
            /// <summary>
            /// Cuts the name to at most maxLength characters.
            /// </summary>
            public static string GetMaxLimitedName(string name, int maxLength)
            {
                if (string.IsNullOrEmpty(name) || name.Length <= maxLength)
                    return name;
                return name.Substring(0, maxLength);
            }

            /// <summary>
            /// The file name itself while no such file exists; else the first free name
            /// "name (n).ext" in the same directory.
            /// </summary>
            public static string GetNewFileNameAbsolut(string fileNameAbsolut)
            {
                if (!File.Exists(fileNameAbsolut))
                    return fileNameAbsolut;

                var directory = Path.GetDirectoryName(fileNameAbsolut) ?? string.Empty;
                var name = Path.GetFileNameWithoutExtension(fileNameAbsolut);
                var extension = Path.GetExtension(fileNameAbsolut);
                for (var count = 1; ; count++)
                {
                    var candidate = Path.Combine(directory, $"{name} ({count}){extension}");
                    if (!File.Exists(candidate))
                        return candidate;
                }
            }

            /// <summary>
            /// The file name (without directory) that GetNewFileNameAbsolut finds free in the
            /// directory.
            /// </summary>
            public static string GetCustomizedFileName(string directory, string fileName)
            {
                if (string.IsNullOrEmpty(directory))
                    return fileName;
                return Path.GetFileName(GetNewFileNameAbsolut(Path.Combine(directory, fileName)));
            }
        }

        /// <summary>
        /// Another name of Utils.
        /// </summary>
        public static class Utilities
        {
            public static string GetMaxLimitedName(string name, int maxLength) => Utils.GetMaxLimitedName(name, maxLength);
        }

        #endregion

        #region Texts and numbers

        public static string GetNonNullString(string value)
        {
            return value ?? string.Empty;
        }

        /// <summary>
        /// Replaces each character that is not a letter, digit or underscore; null stays null.
        /// </summary>
        public static string RemoveSpecialCharacters(string value, string replacement)
        {
            return value == null ? null : Regex.Replace(value, "[^a-zA-Z0-9_]", replacement);
        }

        /// <summary>
        /// Removes the characters Excel does not allow in a sheet name.
        /// </summary>
        public static string RemoveWorkSheetCharacters(string workSheetName)
        {
            return workSheetName == null ? null : Regex.Replace(workSheetName, @"[\\/\?\*\[\]:]", string.Empty);
        }

        /// <summary>
        /// A step of 1, 2 or 5 times a power of ten that divides the range into about ten ticks.
        /// </summary>
        public static double GetTickFrequency(double minimum, double maximum)
        {
            var range = maximum - minimum;
            if (range <= 0 || double.IsNaN(range) || double.IsInfinity(range))
                return 1;

            var rough = range / 10;
            var magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            var normalized = rough / magnitude;
            var step = normalized < 1.5 ? 1 : normalized < 3 ? 2 : normalized < 7 ? 5 : 10;
            return step * magnitude;
        }

        /// <summary>
        /// Block sizes of the USB transfer with the CH17: a command buffer of 4096 bytes, file
        /// content in blocks of 3072 characters, and binary content (sent base64 coded) in blocks
        /// of 2048 bytes, which stay within one text block.
        /// </summary>
        public static class DataTransfer
        {
            public static int GetSizeBufferCh17UsbDeviceForExport() => 4096;

            public static ulong GetMaximumNumberOfAsciiBytesToBeReadOrWritten() => 3072;

            public static ulong GetMaximumNumberOfBytesBinary() => 2048;
        }

        #endregion
    }
}
