/*
 * Keeps two observable lists for a UI. One holds the archive folders found on disk, and the other
 * holds the applications read from each folder's config file. AddListUnzipFiles registers folders
 * and then reads every folder not yet marked as extracted, reporting progress as it goes. It sorts
 * the results newest first and appends them on the UI thread. Selection helpers find an
 * application, project or charge by GUID and set CurrentSelectedBrarerixApp. Static helpers clear
 * a directory tree and copy an archived application's backup directories into the live
 * application's database directory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixAppArchives;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Model.ArchivedApp
{
	public class UnZipArchivedBrarerixAppList : BindableBase, IUnZipArchivedBrarerixAppList
	{
		private int _ProgressBarMaxValue;

		/// <summary>
		/// Holds a percentage from 0 to 100, written by DeserializesAllArchivedBrarerixApps.
		/// </summary>
		private int _ProgressBarValue;

		private string m_CountListArchivedBrarerixApp = string.Empty;

		private IBrarerixApplication m_currenSelecteBrarerixApp;

		/// <summary>
		/// Archive folders to be read. Each one's IsAlreadyExtracted flag stops it from being read
		/// again on later passes.
		/// </summary>
		private ObservableCollection<IUnzipDirectory> m_listeofConfigFiles = new ObservableCollection<IUnzipDirectory>();

		private ObservableCollection<IBrarerixApplication> m_listeofUnzipBrarerixApps = new ObservableCollection<IBrarerixApplication>();

		/// <summary>
		/// The getter always rebuilds the text from the list count, so a value stored through the
		/// setter is replaced on the next read. Setting it mainly raises the change notification.
		/// With 3 items it reads ": [3]".
		/// </summary>
		public string CountListArchivedBrarerixApp
		{
			get
			{
				m_CountListArchivedBrarerixApp = string.Format(": [{0}]", ListeofUnzipBrarerixApp.Count);
				return m_CountListArchivedBrarerixApp;
			}
			set
			{
				SetProperty(ref m_CountListArchivedBrarerixApp, value, "CountListArchivedBrarerixApp");
			}
		}

		public IBrarerixApplication CurrentSelectedBrarerixApp
		{
			get
			{
				return m_currenSelecteBrarerixApp;
			}
			set
			{
				SetProperty(ref m_currenSelecteBrarerixApp, value, "CurrentSelectedBrarerixApp");
			}
		}

		public ObservableCollection<IUnzipDirectory> ListeofConfigFiles
		{
			get
			{
				return m_listeofConfigFiles;
			}
			set
			{
				SetProperty(ref m_listeofConfigFiles, value, "ListeofConfigFiles");
			}
		}

		public ObservableCollection<IBrarerixApplication> ListeofUnzipBrarerixApp
		{
			get
			{
				return m_listeofUnzipBrarerixApps;
			}
			set
			{
				SetProperty(ref m_listeofUnzipBrarerixApps, value, "ListeofUnzipBrarerixApp");
			}
		}

		public int ProgressBarMaxValue
		{
			get
			{
				return _ProgressBarMaxValue;
			}
			set
			{
				SetProperty(ref _ProgressBarMaxValue, value, "ProgressBarMaxValue");
			}
		}

		public int ProgressBarValue
		{
			get
			{
				return _ProgressBarValue;
			}
			set
			{
				SetProperty(ref _ProgressBarValue, value, "ProgressBarValue");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public UnZipArchivedBrarerixAppList()
		{
			if (ListeofUnzipBrarerixApp == null)
			{
				ListeofUnzipBrarerixApp = new ObservableCollection<IBrarerixApplication>();
			}
		}

		/// <summary>
		/// Deletes the contents of FolderName but leaves FolderName itself in place. Files go
		/// first, then each subdirectory is emptied recursively so that DirectoryInfo.Delete, which
		/// is called without the recursive flag, finds it empty.
		/// </summary>
		public static void DeleteAllFolderFromTheDirectory(string FolderName)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(FolderName);
			foreach (FileInfo file in directoryInfo.GetFiles())
			{
				file.Delete();
			}
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			foreach (DirectoryInfo directoryInfo2 in directories)
			{
				DeleteAllFolderFromTheDirectory(directoryInfo2.FullName);
				directoryInfo2.Delete();
			}
		}

		/// <summary>
		/// Returns true once the steps run without throwing, even when the copy is skipped because
		/// a directory is missing. Any exception is logged and gives false.
		/// </summary>
		public static bool DoExecuteUnzipApplicationWorkspace(IBrarerixApplication brarerixApp)
		{
			if (brarerixApp == null)
			{
				throw new ArgumentNullException("The parameter must not be null!");
			}
			// Each name is resolved under both database directories. For a name "X", the folder X
			// under the archived app's AppsDbDirectory is copied to X under the live app's
			// AppsDbDirectory.
			List<string> listBackupDirectories = brarerixApp.GetListBackupDirectories();
			bool result = false;
			try
			{
				brarerixApp.IsProjectFolderInWorkSpace = false;
				AppDataContext.IsUnZipOperationStarted = true;
				string appsDbDirectory = brarerixApp.BrarerixAppConfigData.AppsDbDirectory;
				// The live application's root directory is created first, so the existence check
				// below refers to the archived application's root, not the live one.
				if (!Directory.Exists(AppDataContext.BrarerixApp.BrarerixAppConfigData.AppRootDirectory))
				{
					AppDataContext.CreateDirectory(AppDataContext.BrarerixApp.BrarerixAppConfigData.AppRootDirectory);
				}
				if (Directory.Exists(appsDbDirectory) && Directory.Exists(brarerixApp.BrarerixAppConfigData.AppRootDirectory))
				{
					foreach (string item in listBackupDirectories)
					{
						string sourceDirName = Path.Combine(appsDbDirectory, item);
						string destDirName = Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.AppsDbDirectory, item);
						AppDataContext.DirectoryCopy(sourceDirName, destDirName, true);
					}
				}
				result = true;
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry(" DoExecuteUnzipApplicationWorkspace(44044)", ex);
			}
			return result;
		}

		/// <summary>
		/// Runs the synchronous copy on a thread-pool thread, so any UI work it causes must be
		/// marshalled by the callee.
		/// </summary>
		public static Task<bool> DoExecuteUnzipApplicationWorkspaceAsync(IBrarerixApplication brarerixApp)
		{
			return Task.Run(() => DoExecuteUnzipApplicationWorkspace(brarerixApp));
		}

		/// <summary>
		/// Duplicates are detected with Contains, which uses the element's equality. Returns false
		/// for null or for an item already in the list.
		/// </summary>
		public bool AddAtFirstIndex(IBrarerixApplication brarerixApp)
		{
			if (brarerixApp == null)
			{
				return false;
			}
			if (!ListeofUnzipBrarerixApp.Contains(brarerixApp))
			{
				ListeofUnzipBrarerixApp.Insert(0, brarerixApp);
				CountListArchivedBrarerixApp = string.Format("[{0}]", ListeofUnzipBrarerixApp.Count);
				return true;
			}
			return false;
		}

		public bool AddAtLastIndex(IBrarerixApplication brarerixApp)
		{
			if (brarerixApp == null)
			{
				return false;
			}
			// The flag is cleared even when the item turns out to be a duplicate and is not added.
			brarerixApp.IsProjectFolderInWorkSpace = false;
			if (!ListeofUnzipBrarerixApp.Contains(brarerixApp))
			{
				ListeofUnzipBrarerixApp.Add(brarerixApp);
				CountListArchivedBrarerixApp = string.Format("[{0}]", ListeofUnzipBrarerixApp.Count);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Folders already in the list are skipped by AddZippedFile. The read pass that follows
		/// only handles folders whose IsAlreadyExtracted flag is still false.
		/// </summary>
		public void AddListUnzipFiles(List<IUnzipDirectory> listeConfigFiles)
		{
			foreach (IUnzipDirectory listeConfigFile in listeConfigFiles)
			{
				AddZippedFile(listeConfigFile);
			}
			DeserializesAllArchivedBrarerixApps();
		}

		public bool AddZippedFile(IUnzipDirectory item)
		{
			if (!ListeofConfigFiles.Contains(item))
			{
				ListeofConfigFiles.Add(item);
				return true;
			}
			return false;
		}

		public void ClearAll()
		{
			ListeofConfigFiles?.Clear();
			ListeofUnzipBrarerixApp?.Clear();
			CurrentSelectedBrarerixApp = null;
		}

		/// <summary>
		/// Reading happens on the calling thread. Only the list insert is sent to the UI
		/// dispatcher, because the bound collection must change on that thread. A null result
		/// reaches AddAtFirstIndex, which ignores it.
		/// </summary>
		public void DeserializeAndAddZipFile(IUnzipDirectory newZipped)
		{
			try
			{
				IBrarerixApplication app = DeserializeBrarerixApp(newZipped);
				if (AppDataContext.IsCallingThreadInBackGround())
				{
					AppDataContext.BeginInvoke(delegate
					{
						AddAtFirstIndex(app);
					});
				}
				else
				{
					AddAtFirstIndex(app);
				}
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("DeserializeAndAddZipFile(404CF)", ex);
			}
		}

		public Task DeserializeAndAddZipFileAsync(IUnzipDirectory newZipped)
		{
			return Task.Run(delegate
			{
				DeserializeAndAddZipFile(newZipped);
			});
		}

		/// <summary>
		/// Returns null for a null folder, a missing or unreadable config path, empty content, or
		/// any extension other than XML or JSON. The extension is upper-cased, so "app.Json" gives
		/// ".JSON" and takes the JSON branch.
		/// </summary>
		public IBrarerixApplication DeserializeBrarerixApp(IUnzipDirectory archiveDirectory)
		{
			IBrarerixApplication brarerixApp = null;
			if (archiveDirectory == null || archiveDirectory.AppConfigFileName == null || !File.Exists(archiveDirectory.AppConfigFileName))
			{
				return null;
			}
			string text = File.ReadAllText(archiveDirectory.AppConfigFileName, System.Text.Encoding.UTF8);
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			string text2 = Path.GetExtension(archiveDirectory.AppConfigFileName).ToUpper();
			if (text2.Equals(".XML"))
			{
				DeserializeBrarerixApp(archiveDirectory, ref brarerixApp, ref text);
			}
			else if (text2.Equals(".JSON"))
			{
				// The JSON branch creates a fresh app rooted at the archive folder and loads its
				// state from the file. It keeps an ArchiveGuid read from the file and only
				// generates one when that is empty.
				string appsRootDir = archiveDirectory.ArchiveDirectory;
				brarerixApp = AppDataContext.BrarerixApp.CreateNewApp(appsRootDir);
				brarerixApp.DerializeAppStates(archiveDirectory.AppConfigFileName);
				brarerixApp.ZipAndConfigFileNameAbsolut = archiveDirectory;
				if (string.IsNullOrEmpty(brarerixApp.ArchiveGuid))
				{
					brarerixApp.ArchiveGuid = Guid.NewGuid().ToString();
				}
			}
			return brarerixApp;
		}

		/// <summary>
		/// Rewrites the two CurrentFirmwareStatus values to their _DEVICE forms before
		/// deserializing. The XML branch always assigns a new ArchiveGuid, so GUIDs from XML
		/// archives change on every read.
		/// </summary>
		private static void DeserializeBrarerixApp(IUnzipDirectory archiveDirectory, ref IBrarerixApplication brarerixApp, ref string fileContent)
		{
			try
			{
				fileContent = fileContent.Replace("<CurrentFirmwareStatus>UPDATE</CurrentFirmwareStatus>", "<CurrentFirmwareStatus>UPDATE_DEVICE</CurrentFirmwareStatus>");
				fileContent = fileContent.Replace("<CurrentFirmwareStatus>UPGRADE</CurrentFirmwareStatus>", "<CurrentFirmwareStatus>UPGRADE_DEVICE</CurrentFirmwareStatus>");
				// Deserializes as the runtime type of the live application. If the result is not
				// an IBrarerixApplication, the next line throws, the catch logs it, and the caller
				// gets null.
				brarerixApp = (SerializerUtils.DeserializeObjectXmlFormat(AppDataContext.BrarerixApp.GetType(), fileContent) as IBrarerixApplication);
				brarerixApp.ZipAndConfigFileNameAbsolut = archiveDirectory;
				brarerixApp.ArchiveGuid = Guid.NewGuid().ToString();
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("GetDeserializeBrarerixApp(3054X)", ex);
			}
		}

		/// <summary>
		/// Each append is wrapped on its own, so one failing item is logged and the rest are still
		/// added.
		/// </summary>
		private void AddDeserializeApps(IOrderedEnumerable<IBrarerixApplication> queryBrarerixObjects)
		{
			foreach (IBrarerixApplication item in queryBrarerixObjects)
			{
				try
				{
					AddAtLastIndex(item);
				}
				catch (Exception ex)
				{
					BrarerixLogger.LogBook.LogEntry("AddDeserializeApps(3054X)", ex);
				}
			}
		}

		/// <summary>
		/// Reads every pending folder, collects the distinct results, then hands them to the sort
		/// step.
		/// </summary>
		private void DeserializesAllArchivedBrarerixApps()
		{
			int count = m_listeofConfigFiles.Count;
			ProgressBarMaxValue = 100;
			if (m_listeofConfigFiles.Count > 0)
			{
				ProgressBarMaxValue = count / 100;
			}
			List<IBrarerixApplication> list = new List<IBrarerixApplication>();
			int num = 0;
			IBrarerixApplication brarerixApplication = null;
			foreach (IUnzipDirectory item in m_listeofConfigFiles)
			{
				// Already-read folders are skipped and do not advance the progress counter.
				if (item.IsAlreadyExtracted)
				{
					continue;
				}
				try
				{
					brarerixApplication = DeserializeBrarerixApp(item);
					// A null result skips the counter and leaves IsAlreadyExtracted false, so the
					// folder is tried again on the next pass.
					if (brarerixApplication == null)
					{
						continue;
					}
					brarerixApplication.IsProjectFolderInWorkSpace = false;
					if (!list.Contains(brarerixApplication))
					{
						list.Add(brarerixApplication);
					}
				}
				catch (Exception ex)
				{
					// Exceptions whose Source is System.Runtime.Serialization, or which have no
					// Source, are swallowed without logging. The folder is still counted and
					// marked as extracted.
					if (!string.IsNullOrEmpty(ex.Source) && !ex.Source.Equals("System.Runtime.Serialization"))
					{
						BrarerixLogger.LogBook.LogEntry(" DeserializesAllArchivedBrarerixApps(408)", ex);
					}
				}
				num++;
				// The percentage is based on the whole list count, skipped folders included. With
				// 4 folders and none skipped, the values are 25, 50, 75 and 100.
				int progressBarValue = 100 * num / count;
				ProgressBarValue = progressBarValue;
				item.IsAlreadyExtracted = true;
			}
			SortListOfDeserializedSolution(list);
		}

		private void SortListOfDeserializedSolution(List<IBrarerixApplication> listOfDeserializedApps)
		{
			try
			{
				// The query is deferred. It is evaluated only when AddDeserializeApps enumerates
				// it, which may happen later on the UI thread.
				IOrderedEnumerable<IBrarerixApplication> sortedBrarerixApps = from item in listOfDeserializedApps
					orderby item.DateTimeArchive descending
					select item;
				if (sortedBrarerixApps == null)
				{
					return;
				}
				// Appending to the bound collection is sent to the UI dispatcher when this runs on
				// a background thread, as in DeserializeAndAddZipFileAsync.
				if (AppDataContext.IsCallingThreadInBackGround())
				{
					AppDataContext.BeginInvoke(delegate
					{
						AddDeserializeApps(sortedBrarerixApps);
					});
				}
				else
				{
					AddDeserializeApps(sortedBrarerixApps);
				}
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("listOfDeserializedApps(203X)", ex);
			}
		}

		public void FindProjectAndSetAsSelected(IBrarerixProject project)
		{
			if (project == null)
			{
				return;
			}
			// The foreach casts each element to ABrarerixApplication and throws
			// InvalidCastException for other implementations. Empty GUIDs never match, and the
			// first match wins.
			foreach (ABrarerixApplication item in ListeofUnzipBrarerixApp)
			{
				foreach (ABrarerixProject brarerixProject in item.BrarerixProjects)
				{
					if (string.IsNullOrEmpty(brarerixProject.ArchivedGUID) || string.IsNullOrEmpty(project?.ArchivedGUID) || !brarerixProject.ArchivedGUID.Equals(project.ArchivedGUID))
					{
						continue;
					}
					// The app is selected before the project, so SetProjectAsSelected runs on the
					// newly selected app.
					CurrentSelectedBrarerixApp = item;
					CurrentSelectedBrarerixApp?.SetProjectAsSelected(project);
					return;
				}
			}
		}

		public int? pop(int? i)
		{
			return 1;
		}

		public bool Remove(IBrarerixApplication selectedApp)
		{
			if (ListeofUnzipBrarerixApp.Contains(selectedApp))
			{
				ListeofUnzipBrarerixApp.Remove(selectedApp);
				CountListArchivedBrarerixApp = "";
				return true;
			}
			return false;
		}

		/// <summary>
		/// Searches app, then project, then charge, matching on a non-empty ArchivedGUID. On the
		/// first match it selects the app, then the project, then the charge on that app's
		/// CurrentProject.
		/// </summary>
		public void SearchAndSetGivenChargeAsSelected(IBrarerixCharge charge)
		{
			if (charge == null)
			{
				return;
			}
			// As in FindProjectAndSetAsSelected, each element is cast to ABrarerixApplication, and
			// projects and charges are cast to their abstract classes.
			foreach (ABrarerixApplication item in ListeofUnzipBrarerixApp)
			{
				foreach (ABrarerixProject brarerixProject in item.BrarerixProjects)
				{
					foreach (ABrarerixCharge charge2 in brarerixProject.Charges)
					{
						if (!string.IsNullOrEmpty(charge2.ArchivedGUID) && !string.IsNullOrEmpty(charge.ArchivedGUID) && charge2.ArchivedGUID.Equals(charge.ArchivedGUID))
						{
							CurrentSelectedBrarerixApp = item;
							CurrentSelectedBrarerixApp?.SetProjectAsSelected(brarerixProject);
							(CurrentSelectedBrarerixApp as ABrarerixApplication)?.CurrentProject?.SetCurrentChargeAsSelected(charge);
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets IsCurent on the item at selectedIndex only. An index past the end clears every flag
		/// and leaves CurrentSelectedBrarerixApp unchanged. With 3 items and index 1, items 0 and 2
		/// become false and item 1 becomes true and selected.
		/// </summary>
		public void SetCurrentArchiveBrarerixAppAsSelected(int selectedIndex)
		{
			if (selectedIndex < 0)
			{
				return;
			}
			try
			{
				for (int i = 0; i < ListeofUnzipBrarerixApp.Count; i++)
				{
					if (i == selectedIndex)
					{
						ListeofUnzipBrarerixApp[i].IsCurent = true;
						CurrentSelectedBrarerixApp = ListeofUnzipBrarerixApp[i];
					}
					else
					{
						ListeofUnzipBrarerixApp[i].IsCurent = false;
					}
				}
				CountListArchivedBrarerixApp = $"[{ListeofUnzipBrarerixApp.Count}]";
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("archive(202CAC40)", ex);
			}
		}

		/// <summary>
		/// Matches on ArchiveGuid rather than reference, so a different instance of the same
		/// archive is found. When several match, the last one wins. Returns -1 for null. When
		/// nothing matches, it returns 0, the same value as a match at index 0.
		/// </summary>
		public int SetCurrentArchiveBrarerixAppAsSelected(IBrarerixApplication brarerixApp)
		{
			if (brarerixApp == null)
			{
				return -1;
			}
			int result = 0;
			try
			{
				for (int i = 0; i < ListeofUnzipBrarerixApp.Count; i++)
				{
					if (ListeofUnzipBrarerixApp[i].ArchiveGuid == brarerixApp.ArchiveGuid)
					{
						ListeofUnzipBrarerixApp[i].IsCurent = true;
						CurrentSelectedBrarerixApp = ListeofUnzipBrarerixApp[i];
						result = i;
					}
					else
					{
						ListeofUnzipBrarerixApp[i].IsCurent = false;
					}
					// Every item's project count text is reset to a placeholder, matched or not.
					ListeofUnzipBrarerixApp[i].CountProjects = "refresh...";
				}
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("set_current_archived(202CAC40)", ex);
			}
			return result;
		}

		/// <summary>
		/// Sorts a copy and leaves the bound collection's order unchanged. Its only effect is
		/// selecting the newest item. For archive dates of 2, 5 and 3, the item dated 5 becomes
		/// CurrentSelectedBrarerixApp. An empty list leaves the selection unchanged.
		/// </summary>
		public void SortListUnzippedBrarerixSolution()
		{
			try
			{
				List<IBrarerixApplication> list = (from item in ListeofUnzipBrarerixApp
					orderby item.DateTimeArchive descending
					select item).ToList();
				List<IBrarerixApplication> list2 = new List<IBrarerixApplication>();
				foreach (IBrarerixApplication item in list)
				{
					list2.Add(item);
				}
				int num = 0;
				foreach (IBrarerixApplication item2 in list2)
				{
					if (num == 0)
					{
						CurrentSelectedBrarerixApp = item2;
					}
					num++;
				}
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("listOfDeserializedApps(203X)", ex);
			}
		}

		/// <summary>
		/// Raises the PropertyChanged event declared in this class. The property setters notify
		/// through the base class's SetProperty instead.
		/// </summary>
		protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
