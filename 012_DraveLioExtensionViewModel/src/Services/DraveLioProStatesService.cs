/*
 * Saves and restores application view-model state as a JSON settings file. Property values are
 * copied into and out of DialogProAppSettings by a pair of mirrored methods. Loading also migrates
 * an older settings file for CH17 applications and reads an optional admin account file that can
 * set administrator mode. Exceptions from file access are logged through LogBook and not rethrown,
 * so a missing or corrupt file leaves the view model with its current values.
 */
using System;
using System.Security.Permissions;
using System.Text;
using DraveLio.Extension.ViewModel.Settings;
using DraveLio.Interfaces.V1.Encrypt; 
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1; 
using DraveLio.Model.App;
using DraveLio.Model.Utilities;
using DraveLio.Repository;
using static DraveLio.Interfaces.V1.BrarerixLogger; 
using SIO = System.IO;


namespace DraveLio.Extension.ViewModel.Services
{
	public  class DraveLioProStatesService : IDraveLioProStatesService
	{
		/// <summary>
		/// Reads the JSON file at FileNameSerialBrarerixViewModel only if the path is non-empty and
		/// the file exists, and demands read permission first. A non-empty text is deserialized and
		/// copied into the view model. The migration and admin-file steps run afterwards even when
		/// there is no JSON file. Because migration runs after the JSON load, the file it writes
		/// holds the state after both reads.
		/// </summary>
		public void DeSerializeDraveLioProStates(IDraveLioProViewModel viewModelApi)
		{
			// Callers must pass a DraveLioProViewModel. With any other type the cast gives null,
			// and the next line throws outside the try block.
			DraveLioProViewModel viewModel = viewModelApi as DraveLioProViewModel;

			string path = viewModel.FileNameSerialBrarerixViewModel;
			if (!string.IsNullOrEmpty(path) && SIO.File.Exists(path))
			{
				try
				{
					FileIOPermission f2 = new FileIOPermission(FileIOPermissionAccess.Read, path);
					f2.Demand();

					string jsonString = SIO.File.ReadAllText(path, Encoding.UTF8);
					if (!string.IsNullOrEmpty(jsonString))
					{
						DialogProAppSettings appSettings = SerializerUtils.DeserializeJsonData<DialogProAppSettings>(jsonString);
						FillDraveLioProSettings(viewModel, appSettings);
					}
				}
				catch (Exception ex)
				{
					LogBook.LogEntry("DeSerializeViewModel(556834)", ex);
				}
			}
			SerializeOldDialogXmlFileName(viewModel);

			ReadPassWordAdminFile(viewModel);
		}

		/// <summary>
		/// Builds the settings from the view model, serializes them to JSON, applies file security
		/// to the path, and writes the file. Nothing is written when the path is null, and any
		/// exception is logged instead of thrown.
		/// </summary>
		public void SerializeDraveLioProStates(IDraveLioProViewModel vm)
		{
			try
			{
				DraveLioProViewModel viewModel = vm as DraveLioProViewModel;

				string path = viewModel.FileNameSerialBrarerixViewModel;

				viewModel.BrarerixApp?.CreateAppGuidIfNull();


				var appSettings = ConvertAppViewModelToAppSettings(viewModel);


				string data = SerializerUtils.JsonSerializer(appSettings);
				ModelUtilities.AddFileSecurity(path);

				if (path != null) SIO.File.WriteAllText(path, data);
			}
			catch (Exception ex)
			{
				LogBook.LogEntry("SerializeDraveLioProStates", ex);
			}
		}

		/// <summary>
		/// A missing file returns with nothing changed. Otherwise the parsed account is stored in
		/// the shared static AppDataContext.AdminDebugData even when the checks below fail.
		/// IsAdministrator is set only for a valid account whose user name and password equal the
		/// fixed strings.
		/// </summary>
		static void LoadAdminDirectoryFiles(DraveLioProViewModel viewmodel, string fileNameAdmin)
		{
			try
			{
				if (!SIO.File.Exists(fileNameAdmin))
					return;
				string json = SIO.File.ReadAllText(fileNameAdmin, Encoding.UTF8);
				AppDataContext.AdminDebugData = SerializerUtils.JsonToObject<AdminAccount>(json);
				if (AppDataContext.AdminDebugData != null && AppDataContext.AdminDebugData.IsValidAccount
				&& AppDataContext.AdminDebugData.UserName.Equals("DraveLioPro")
				&& AppDataContext.AdminDebugData.Password.Equals("ADMIN_PASSWORD_PLACEHOLDER"))
				{
					viewmodel.IsAdministrator = true;
					// In administrator mode, a test .mot file placed next to the settings file is
					// picked up by its absolute path if it exists.
					string testmotFile = SIO.Path.Combine(SIO.Path.GetDirectoryName(viewmodel.FileNameSerialBrarerixViewModel), "motfile_zum_test.mot");
					if (SIO.File.Exists(testmotFile))
						viewmodel.TestMotFileNameAbsolut = testmotFile;
				}
			}
			catch (Exception ex)
			{
				LogBook.LogEntry("LoadAdminDirectoryFiles(2020(TER40)", ex);
			}
		}

		/// <summary>
		/// ApplicationSettings
		/// </summary>
		/// <param name="viewModel"></param>
		/// <returns></returns>
		DialogProAppSettings ConvertAppViewModelToAppSettings(DraveLioProViewModel viewModel)
		{
			// IsReportFunctionsAvailabe is the one value taken from the resolved report service
			// instead of the view model, so the saved flag reflects the service at save time.
			IDraveLioReportService gdr = DialogIoc.Instance.Resolve<IDraveLioReportService>();
			var appSettings = new DialogProAppSettings()
			{
				CountWin32Error = viewModel.CountWin32Error,
				CurrentAppLanguage = GsLanguage.mapToModelObject(viewModel.CurrentAppLanguage as BrarerixLanguage),
				CurrentWorkspaceView = viewModel.CurrentWorkspaceView,
				BrarerixSolutionGUID = viewModel.BrarerixSolutionGUID,
				HasDeviceNumberPrefixChanged = viewModel.HasDeviceNumberPrefixChanged,
				IsDeviceDriverAlreadyInstalled = viewModel.IsDeviceDriverAlreadyInstalled,
				IsH42DeviceDriverAlreadyInstalled = viewModel.IsH42DeviceDriverAlreadyInstalled,
				IsDigitNachkommaStelleReset = viewModel.IsDigitNachkommaStelleReset,
				IsProjectMetaDataTabPanelVisible = viewModel.IsProjectMetaDataTabPanelVisible,
				IsUSBComTerminationOK = viewModel.IsUSBComTerminationOK,
				LastDateTimeErrorLogUpload = viewModel.LastDateTimeErrorLogUpload,
				LastFirmwareUpdateDateTime = viewModel.LastFirmwareUpdateDateTime,
				ListImagesToDeleted = viewModel.ListImagesToDeleted,
				ProxyServerAdresse = viewModel.ProxyServerAdresse,
				ProxyServerPort = viewModel.ProxyServerPort,
				Autor = viewModel.Autor,
				CurrentUsedMeasurementSystem = viewModel.CurrentUsedMeasurementSystem,
				PathAppDataFolder = viewModel.PathAppDataFolder,
				IsReportFunctionsAvailabe = gdr.IsReportFunctionsAvailabe,
			};

			return appSettings;
		}

		/// <summary>
		/// Mirror of ConvertAppViewModelToAppSettings. A property reaches the file and comes back
		/// only if both methods copy it.
		/// </summary>
		void FillDraveLioProSettings(DraveLioProViewModel viewModel, DialogProAppSettings appSettings)
		{
			viewModel.CountWin32Error = appSettings.CountWin32Error;
			// The language is stored in model form and mapped back through GsLanguage, the inverse
			// of the mapping used when saving.
			viewModel.CurrentAppLanguage = GsLanguage.mapToModelObjectInverse(appSettings.CurrentAppLanguage);
			viewModel.CurrentWorkspaceView = appSettings.CurrentWorkspaceView;
			viewModel.BrarerixSolutionGUID = appSettings.BrarerixSolutionGUID;
			viewModel.HasDeviceNumberPrefixChanged = appSettings.HasDeviceNumberPrefixChanged;
			viewModel.IsDeviceDriverAlreadyInstalled = appSettings.IsDeviceDriverAlreadyInstalled;
			viewModel.IsH42DeviceDriverAlreadyInstalled = appSettings.IsH42DeviceDriverAlreadyInstalled;
			viewModel.IsDigitNachkommaStelleReset = appSettings.IsDigitNachkommaStelleReset;
			viewModel.IsProjectMetaDataTabPanelVisible = appSettings.IsProjectMetaDataTabPanelVisible;
			viewModel.IsUSBComTerminationOK = appSettings.IsUSBComTerminationOK;
			viewModel.LastDateTimeErrorLogUpload = appSettings.LastDateTimeErrorLogUpload;
			viewModel.LastFirmwareUpdateDateTime = appSettings.LastFirmwareUpdateDateTime;
			viewModel.ListImagesToDeleted = appSettings.ListImagesToDeleted;
			viewModel.ProxyServerAdresse = appSettings.ProxyServerAdresse;
			viewModel.ProxyServerPort = appSettings.ProxyServerPort;
			viewModel.Autor = appSettings.Autor;
			viewModel.CurrentUsedMeasurementSystem = appSettings.CurrentUsedMeasurementSystem;
			viewModel.PathAppDataFolder = appSettings.PathAppDataFolder;
			viewModel.IsReportFunctionsAvailabe = appSettings.IsReportFunctionsAvailabe;
		}

		/// <summary>
		/// AdminPassword.json next to the settings file is preferred. .\AdminPassword.json relative
		/// to the working directory is used only when that file is missing and the relative one
		/// exists. If neither exists, LoadAdminDirectoryFiles returns without changes.
		/// </summary>
		void ReadPassWordAdminFile(DraveLioProViewModel viewmodel)
		{
			try
			{
				string fileNameAdmin = SIO.Path.Combine(SIO.Path.GetDirectoryName(viewmodel.FileNameSerialBrarerixViewModel), "AdminPassword.json");
				if  (SIO.File.Exists(".\\AdminPassword.json") && !SIO.File.Exists(fileNameAdmin))
				{
					fileNameAdmin = ".\\AdminPassword.json";
				}

				LoadAdminDirectoryFiles(viewmodel, fileNameAdmin);
			}
			catch (Exception ex)
			{
				LogBook.LogEntry("deserialize_brarerix_App(2020(TER40)", ex);
			}
		}

		/// <summary>
		/// Migration applies only to BrarerixCH17Application. The old file named in the app config
		/// is parsed into the view model, deleted, and the resulting state is written as JSON to
		/// the current settings path.
		/// </summary>
		void SerializeOldDialogXmlFileName(DraveLioProViewModel viewModel)
		{
			if (!(viewModel?.BrarerixApp is BrarerixCH17Application))
			{
				return;
			}

			string path = viewModel?.BrarerixApp?.BrarerixAppConfigData?.FileNameSerialBrarerixViewModel_OLD;
			if (!string.IsNullOrEmpty(path) && SIO.File.Exists(path))
			{
				try
				{
					FileIOPermission f2 = new FileIOPermission(FileIOPermissionAccess.Read, path);
					f2.Demand();
					var jsonString = SIO.File.ReadAllText(path, Encoding.UTF8);
					viewModel?.ParseGlobalXmlFile(path);

					// Once the old file is deleted, the File.Exists check above fails on later
					// starts, so the migration runs only once per old file.
					SIO.File.Delete(path);

					var appSettings = ConvertAppViewModelToAppSettings(viewModel);
					string data = SerializerUtils.JsonSerializer(appSettings);
					SIO.File.WriteAllText(viewModel.FileNameSerialBrarerixViewModel, data);
				}
				catch (Exception ex)
				{
					LogBook.LogEntry("DeSerializeViewModel(12334555)", ex);
				}
			}
		}

	}
}
