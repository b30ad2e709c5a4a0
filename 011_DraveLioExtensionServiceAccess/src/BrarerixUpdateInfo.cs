/*
 * Holds a device's firmware update check result (latest-version flag, authorized software group,
 * version number, serial number, update URL and fault message) and turns the update payload into
 * an S-record collection. Every value except FaultMessage and the cloud flag is set only by the
 * constructor. Those two raise PropertyChanged when assigned. GetSRecordContentDataAsync downloads
 * the payload from UpdateURL, while the local variant parses text the caller already has. Both log
 * any failure and return null.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1;
using static DraveLio.Interfaces.V1.AppDataContext;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.Extension.ServiceAccess
{
	public class BrarerixUpdateInfo : IUpdateInfo, IUpdateInfoBase, INotifyPropertyChanged
	{
		/// <summary>
		/// Leaves all strings null and both flags false; afterwards only FaultMessage and the cloud
		/// flag can be assigned.
		/// </summary>
		public BrarerixUpdateInfo() {}

		public BrarerixUpdateInfo(bool isLastestFirmare
			, string swgroupABC
			, string authorizedVers
			, string serialNumber
			, string updateUrl
			, string faultMessage )
		{
			m_IsLatestFirmwareVersion = isLastestFirmare;
			m_PelnonoOtaAuthorizedSwGroupABC = swgroupABC;
			m_OloFirmwareVersionNbr = authorizedVers;
			m_deviceSerialNumber = serialNumber;
			m_updateURL = updateUrl;
			FaultMessage = faultMessage;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private string m_deviceSerialNumber;
		public string DeviceSerialNumber
		{
			get { return m_deviceSerialNumber; }
		}
		private string m_Faultmessage;

		public string FaultMessage
		{
			get { return m_Faultmessage; }
			set
			{
				m_Faultmessage = value;
				// The property name is passed explicitly, so the CallerMemberName default is not
				// used here.
				OnNotifyPropertyChanged("FaultMessage");
			}
		}

		private bool m_isSerialNumberFoundInCloud;
		public bool IsDeviceSerialNumberFoundInAWSCloud
		{
			get { return m_isSerialNumberFoundInCloud; }
			set
			{
				m_isSerialNumberFoundInCloud = value;
				OnNotifyPropertyChanged("IsDeviceSerialNumberFoundInAWSCloud");
			}
		}

		private bool m_IsLatestFirmwareVersion;
		public bool IsLatestFirmwareVersion
		{
			get { return m_IsLatestFirmwareVersion; }
		}

		private string m_PelnonoOtaAuthorizedSwGroupABC;
		public string PelnonoOtaAuthorizedSwGroupABC
		{
			get { return m_PelnonoOtaAuthorizedSwGroupABC; }
		}

		private string m_OloFirmwareVersionNbr;

		public string OloFirmwareVersionNbr
		{
			get { return m_OloFirmwareVersionNbr; }
		}

		private string m_updateURL;
		public string UpdateURL
		{
			get { return m_updateURL; }
		}

		public async Task<ISRecordCollection> GetSRecordContentDataAsync()
		{
			BrarerixSRecordData thisRecordData = null;
			try
			{
				// UpdateURL comes only from the constructor; after the parameterless constructor
				// it is null.
				var payloadData = (await HttpClientUtils.QueryContentAsync(UpdateURL)).Content;
				var stringRecords = HttpClientUtils.GetListeSRecords(payloadData);
				thisRecordData = new BrarerixSRecordData(payloadData, stringRecords);
			}
			catch (Exception exp)
			{
				// Any exception from the download, parsing or construction is logged here, and
				// null is returned, so callers must check for null.
				BrarerixApp.Logbook.LogEntry("GetSRecordContentDataAsync(3x)", exp, "");
			}
			return thisRecordData;
		}

		/// <summary>
		/// Despite the Async suffix this runs synchronously and downloads nothing.
		/// </summary>
		public ISRecordCollection GetSRecordContentDataLocallyAsync(string payloadData)
		{
			BrarerixSRecordData thisRecordData = null;
			try
			{
				var stringRecords = HttpClientUtils.GetListeSRecords(payloadData);
				thisRecordData = new BrarerixSRecordData(payloadData, stringRecords);
			}
			catch (Exception exp)
			{
				BrarerixApp.Logbook.LogEntry("GetSRecordContentDataAsync(4x)", exp, "");
			}

			return thisRecordData;
		}

		protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// With no subscribers the null-conditional call does nothing.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
