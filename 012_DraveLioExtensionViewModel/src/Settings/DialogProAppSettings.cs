/*
 * Data holder serialized to and from JSON by DraveLioProStatesService. Each property mirrors the
 * view-model property of the same name, and a property is persisted only if both conversion
 * methods in that service copy it.
 */
using System;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Utilities;
using DraveLio.Repository;
using System.Collections.ObjectModel;

namespace DraveLio.Extension.ViewModel.Settings
{
	public class DialogProAppSettings
	{ 
		public string Autor { get; set; }
		
		public int CountWin32Error { get; set; } 
		/// <summary>
		/// Holds the model form produced by GsLanguage.mapToModelObject, not the view model's
		/// BrarerixLanguage object.
		/// </summary>
		public GsLanguage CurrentAppLanguage { get; set; }
		
		public ESystemMeasurement CurrentUsedMeasurementSystem { get; set; }  
		public EDialogWorkspace CurrentWorkspaceView { get; set; }
		/// <summary>
		/// Nullable, so a view model without a solution GUID saves and restores as null.
		/// </summary>
		public Guid? BrarerixSolutionGUID { get; set; }
		public bool HasDeviceNumberPrefixChanged { get; set; } 
		public bool IsDeviceDriverAlreadyInstalled { get; set; } 
		public bool IsDigitNachkommaStelleReset { get; set; } 
		public bool IsH42DeviceDriverAlreadyInstalled { get; set; } 
		public bool IsProjectMetaDataTabPanelVisible { get; set; } 
		public bool IsReportFunctionsAvailabe { get; set; } 
		public bool IsUSBComTerminationOK { get; set; } 
		public DateTime? LastDateTimeErrorLogUpload { get; set; } 
		public DateTime? LastFirmwareUpdateDateTime {get;  set; } 
		public ObservableCollection<DraveLio.Model.Datei> ListImagesToDeleted { get; set; }  
		public string PathAppDataFolder { get; set; } 
		public string ProxyServerAdresse { get; set; } 
		public string ProxyServerPort { get; set; } 

	}
}
