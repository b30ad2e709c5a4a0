/*
 * Plain data and settings types for measurement charts, reports, parameter lists and file
 * listings. BrarerixAppAxisSettings holds decimal places and unit labels per measured quantity
 * together with chart display options, and routes most changes through SetProperty. It owns one
 * ReportRasterSettings and one ReportChargeSettings, and the latter owns three tab text styles.
 * Several getters repair a missing or zero value when it is read, so an object with gaps, such as
 * a partly deserialized one, still returns usable defaults. StatisticsData carries fixed summary
 * values and derives padded axis bounds from them, while the file classes keep a name given at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Runtime.Serialization;
using System.Xml; //for reading xml files
using System.Xml.Serialization;
using DraveLio.Interfaces.V1.ViewModels;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Enums;
using Ninject;


namespace DraveLio.Interfaces.V1.Model
{
	#region Model_Classes
	//Model Classes: Messpunktbeschreibung ---------------------------------------------
	public class MesspunktBeschreibung
	{
		/// <summary>
		/// Equality looks only at Index, so two descriptions with the same Index but different
		/// Description text count as equal, for example in List.Contains or as dictionary keys.
		/// </summary>
		public override bool Equals(object obj)
		{
			MesspunktBeschreibung mpb = (obj as MesspunktBeschreibung);
			if (mpb == null)
			{
				return false;
			}

			return Index == mpb.Index;
		}

		/// <summary>
		/// The hash comes from Index alone, matching Equals; changing Index while the object is a
		/// dictionary key or in a hash set makes it impossible to find there.
		/// </summary>
		public override int GetHashCode()
		{
			return -2134847229 + Index.GetHashCode();
		}
		public String Description { get; set; }
		public int Index { get; set; }
	}

	/// <summary>
	/// Name and value pair for one grid row; both setters go through SetProperty from BindableBase.
	/// </summary>
	public class GridColRow : BindableBase
	{
		private string _Name;

		public string Name
		{
			get { return _Name; }
			set { SetProperty(ref _Name, value); }
		}

		private string _Value;

		public string Value
		{
			get { return _Value; }
			set { SetProperty(ref _Value, value); }
		}
	}
	
	public class DeviceUuid
	{
		public string DeviceId { get; set; }
	}

	public class PairProjectCharge
	{
		public IBrarerixCharge Charge { get; set; }
		public IBrarerixProject Project { get; set; }
	}

	/// <summary>
	/// Pairs an int of decimal places with a unit label for each quantity, plus chart zoom, grid,
	/// legend and report options.
	/// </summary>
	public class BrarerixAppAxisSettings : BindableBase
	{
		/// <summary>
		/// OTHER_UNIT and TEXTFONT_SIZE are public instance fields, not constants;
		/// RasterMessungTextFontSize falls back to TEXTFONT_SIZE when the stored size is 0.
		/// </summary>
		public string OTHER_UNIT = "other-unit";

		public int TEXTFONT_SIZE = 16;

		private int m_AbsoluteHumiditykommaStellen = 1;

		private string m_AbsoluteHumiditykommaStellenUnit = "%RH";

		private int m_AirVelocityNachkommaStellen = 4;

		private string m_AirVelocityNachkommaStellenUnit = "m/s | ft/min";

		private int m_AndereGroessenNachkommaStellen = 1;

		private string m_AndereGroessenNachkommaStellenUnit = "-";

		private EChartGridMenuType m_ChartViewGridType = EChartGridMenuType.CHART_GRID_01;

		private int m_EmissionsFaktor = 2;

		private int m_EnthalpiekommaStellen = 1;

		private string m_EnthalpiekommaStellenUnit = "kJ/K";

		private int m_HumidityNachkommaStellen = 1;

		private string m_HumidityNachkommaStellenUnit = "%";

		private bool m_IsDisplayAxisLocation = true;

		private bool m_IsGridLinesVisible = true;

		private bool m_IsLegendPositionHorizontally = true;

		private ELegendOrientation m_LegendOrientation;

		private int m_MaxAnzahlXLabel = 15;

		/// <summary>
		/// Has no initializer, so pressure starts at 0 decimal places while most other quantities
		/// start at 1.
		/// </summary>
		private int m_PressureNachkommaStellen;

		private string m_PressureNachkommaStellenUnit = "mbar";

		private int m_RasterMessungIndexSelectedColor = 0;

		private BrarerixColor m_RasterMessungTextColor;

		private int m_RasterMessungTextFontSize = 16;

		private ReportRasterSettings _ReportRasterSettings;

		private int m_TemperaturNachkommaStellen = 1;

		private string m_TemperaturNachkommaStellenUnit = "°C | °F";

		private string m_VolumentStromNachkommaStellenUnit = "m³/min | ft³/s";

		private int m_WasserAktivitätNachkommaStellen = 3;
		private String _wasserAktivitätNachkommaStellenUnit = "";

		private EChartZoomCategory m_ZoomCategory = EChartZoomCategory.ZOOM_NONE;

		private string m_ReportHeaderIcon;

		private ReportChargeSettings reportSectionSettings = new ReportChargeSettings();

		[JsonProperty]
		public int AbsoluteHumiditykommaStellen
		{
			get { return m_AbsoluteHumiditykommaStellen; }
			set { this.SetProperty(ref m_AbsoluteHumiditykommaStellen, value); }
		}

		/// <summary>
		/// A null or empty backing value is replaced by its initial label on read, the same pattern
		/// as the other Unit getters; with no setter the label keeps its default.
		/// </summary>
		public String AbsoluteHumiditykommaStellenUnit
		{
			get
			{
				if (String.IsNullOrEmpty(m_AbsoluteHumiditykommaStellenUnit))
				{
					m_AbsoluteHumiditykommaStellenUnit = "%RH";
				}
				return m_AbsoluteHumiditykommaStellenUnit;
			}
		}

		[JsonProperty]
		public int AirVelocityNachkommaStellen
		{
			get { return m_AirVelocityNachkommaStellen; }
			set { this.SetProperty(ref m_AirVelocityNachkommaStellen, value); }
		}

		public String AirVelocityNachkommaStellenUnit
		{
			get
			{
				if (String.IsNullOrEmpty(m_AirVelocityNachkommaStellenUnit))
				{
					m_AirVelocityNachkommaStellenUnit = "m/s | ft/min";
				}
				return m_AirVelocityNachkommaStellenUnit;
			}
		} 

		[JsonProperty]
		public int AndereGroessenNachkommaStellen
		{
			get { return m_AndereGroessenNachkommaStellen; }
			set { this.SetProperty(ref m_AndereGroessenNachkommaStellen, value); }
		}

		public String AndereGroessenNachkommaStellenUnit
		{
			get
			{
				if (String.IsNullOrEmpty(m_AndereGroessenNachkommaStellenUnit))
				{
					m_AndereGroessenNachkommaStellenUnit = "-";
				}
				return m_AndereGroessenNachkommaStellenUnit;
			}
		}

		/// <summary>
		/// An auto-property, so unlike its neighbours a change does not pass through SetProperty;
		/// its unit is the separately named VolumentStromNachkommaStellenUnit.
		/// </summary>
		[JsonProperty]
		public int VolumenStromNachkommaStellen { get; set; } = 3;

		[JsonProperty]
		public EChartGridMenuType ChartGridCategory
		{
			get { return this.m_ChartViewGridType; }
			set { this.SetProperty(ref m_ChartViewGridType, value); }
		}

		[JsonProperty]
		public EChartZoomCategory ChartZoomCategory
		{
			get { return this.m_ZoomCategory; }
			set { this.SetProperty(ref m_ZoomCategory, value); }
		}

		[JsonProperty]
		public int DigitNachkommaStellen { get; set; }

		[JsonProperty]
		public int EmissionsFaktor
		{
			get { return this.m_EmissionsFaktor; }
			set { this.SetProperty(ref m_EmissionsFaktor, value); }
		}

		/// <summary>
		/// The four zoom flags are plain auto-properties, without SetProperty and without
		/// JsonProperty.
		/// </summary>
		public bool EnableHorizontalZoomIn { get; set; }

		public bool EnableHorizontalZoomOut { get; set; }

		public bool EnableVerticalZoomIn { get; set; }

		public bool EnableVerticalZoomOut { get; set; }

		[JsonProperty]
		public int EnthalpiekommaStellen
		{
			get { return m_EnthalpiekommaStellen; }
			set { this.SetProperty(ref m_EnthalpiekommaStellen, value); }
		}

		public String EnthalpiekommaStellenUnit {
			get
			{
				if (String.IsNullOrEmpty(m_EnthalpiekommaStellenUnit))
				{
					m_EnthalpiekommaStellenUnit = "kJ/K";
				}
				return m_EnthalpiekommaStellenUnit;
			}
		}

		[JsonProperty]
		public int HumidityNachkommaStellen
		{
			get {
				return m_HumidityNachkommaStellen;
			}
			set {
				this.SetProperty(ref m_HumidityNachkommaStellen, value);
			}
		}

		public String HumidityNachkommaStellenUnit
		{
			get
			{
				if (String.IsNullOrEmpty(m_HumidityNachkommaStellenUnit))
				{
					m_HumidityNachkommaStellenUnit = "%";
				}
				return m_HumidityNachkommaStellenUnit;
			}
		}

		[JsonProperty]
		public int ImageStretch { get; set; }

		[JsonProperty]
		public bool IsDisplayAxisLocation
		{
			get
			{
				return this.m_IsDisplayAxisLocation;
			}
			set { this.SetProperty(ref m_IsDisplayAxisLocation, value); }
		}

		[JsonProperty]
		public bool IsGridLinesVisible
		{
			get { return m_IsGridLinesVisible; }
			set { this.SetProperty(ref m_IsGridLinesVisible, value); }
		}

		[JsonProperty]
		public bool IsLegendPositionHorizontally
		{
			get { return m_IsLegendPositionHorizontally; }
			set
			{
				this.SetProperty(ref m_IsLegendPositionHorizontally, value);
			}
		}

		[JsonProperty]
		public ELegendOrientation LegendOrientation
		{
			get { return m_LegendOrientation; }
			set { this.SetProperty(ref m_LegendOrientation, value); }
		}

		[JsonProperty]
		public int MaxAnzahlXLabel
		{
			get { return m_MaxAnzahlXLabel; }
			set { this.SetProperty(ref m_MaxAnzahlXLabel, value); }
		}

		[JsonProperty]
		public int PressureNachkommaStellen
		{
			get { return m_PressureNachkommaStellen; }
			set { this.SetProperty(ref m_PressureNachkommaStellen, value); }
		}

		public String PressureNachkommaStellenUnit
		{
			get
			{
				if (String.IsNullOrEmpty(m_PressureNachkommaStellenUnit))
				{
					m_PressureNachkommaStellenUnit = "mbar";
				}
				return m_PressureNachkommaStellenUnit;
			}
		}

		[JsonProperty]
		public int RasterMessungIndexSelectedColor
		{
			get
			{
				// A negative stored index is clamped to 0 and written back, so a stored -2 reads
				// as 0.
				if (m_RasterMessungIndexSelectedColor < 0)
				{
					m_RasterMessungIndexSelectedColor = 0;
				}
				return m_RasterMessungIndexSelectedColor;
			}
			set
			{
				if (m_RasterMessungIndexSelectedColor >= 0)
				{
					m_RasterMessungIndexSelectedColor = value;
				}
			}
		}
		
		/// <summary>
		/// The first read after the field is null creates black (0, 0, 0); the setter writes the
		/// field directly, so assigning null only lasts until the next read.
		/// </summary>
		[JsonProperty]
		public BrarerixColor RasterMessungTextColor
		{
			get {
				if (m_RasterMessungTextColor == null) {
					m_RasterMessungTextColor = new BrarerixColor(0, 0, 0);
				}
				return m_RasterMessungTextColor;
			}
			set { m_RasterMessungTextColor = value; }
		}

		[JsonProperty]
		public int RasterMessungTextFontSize
		{
			get
			{
				// A stored 0 counts as unset and reads back as TEXTFONT_SIZE, 16 unless that field
				// was changed, so 0 cannot be kept; negative values pass through unchanged.
				if(m_RasterMessungTextFontSize == 0)
				{
					m_RasterMessungTextFontSize = TEXTFONT_SIZE;
				}
				return m_RasterMessungTextFontSize;
			}
			set { m_RasterMessungTextFontSize = value; }
		}

		[JsonProperty]
		public String ReportHeaderIcon
		{
			get { return m_ReportHeaderIcon; }
			set { this.SetProperty(ref m_ReportHeaderIcon, value); }
		}

		/// <summary>
		/// Created on first read when null, so callers can chain into it without a null check even
		/// after null was assigned or deserialized.
		/// </summary>
		[JsonProperty]
		public ReportRasterSettings ReportRasterSettings {
			get
			{
				if (_ReportRasterSettings == null)
				{
					_ReportRasterSettings = new ReportRasterSettings();
				}
				return _ReportRasterSettings;
			}
			set { _ReportRasterSettings = value; }
		}

		/// <summary>
		/// Same lazy repair as ReportRasterSettings; the field already starts with an instance, so
		/// only an explicit null assignment triggers it.
		/// </summary>
		public ReportChargeSettings ReportSectionSettings {
			get
			{
				if(reportSectionSettings == null)
				{
					reportSectionSettings = new ReportChargeSettings();
				}
				return reportSectionSettings;
			}
			set { reportSectionSettings = value; }
		}

		[JsonProperty]
		public int TemperaturNachkommaStellen
		{
			get { return m_TemperaturNachkommaStellen; }
			set { this.SetProperty(ref m_TemperaturNachkommaStellen, value); }
		}

		public String TemperaturNachkommaStellenUnit
		{
			get
			{
				if (String.IsNullOrEmpty(m_TemperaturNachkommaStellenUnit))
				{
					m_TemperaturNachkommaStellenUnit = "°C | °F";
				}
				return m_TemperaturNachkommaStellenUnit;
			}
		}

		/// <summary>
		/// Always returns the fixed label "Digit"; there is no backing field or setter.
		/// </summary>
		public String TextDigitWerteSensorGroessenUnit
		{
			get { return "Digit"; }
		}

		/// <summary>
		/// The only unit label with a setter; assigning null or empty makes the next read restore
		/// the default label.
		/// </summary>
		public String VolumentStromNachkommaStellenUnit
		{
			get
			{
				if (String.IsNullOrEmpty(m_VolumentStromNachkommaStellenUnit))
				{
					m_VolumentStromNachkommaStellenUnit = "m³/min | ft³/s";
				}
				return m_VolumentStromNachkommaStellenUnit;
			}
			set
			{
				this.SetProperty(ref m_VolumentStromNachkommaStellenUnit, value);
			}
		}

		[JsonProperty]
		public int WasserAktivitätNachkommaStellen
		{
			get { return m_WasserAktivitätNachkommaStellen; }
			set { this.SetProperty(ref m_WasserAktivitätNachkommaStellen, value); }
		}

		public String WasserAktivitätNachkommaStellenUnit
		{
            get {
                if (String.IsNullOrEmpty(_wasserAktivitätNachkommaStellenUnit))
                {
                    _wasserAktivitätNachkommaStellenUnit = "";
                }
                return _wasserAktivitätNachkommaStellenUnit;
            }
        }
	}

	/// <summary>
	/// Every include flag starts true, so sections count as included unless turned off; Json.NET
	/// keeps these initial values for members missing from the input. The three tab styles are
	/// created eagerly.
	/// </summary>
	public class ReportChargeSettings
	{
		[JsonProperty]
		public bool IncludeBarChart { get; set; } = true;

		[JsonProperty]
		public bool IncludeBilderMetaDaten { get; set; } = true;

		[JsonProperty]
		public bool IncludeBoxPlotChart { get; set; } = true;

		[JsonProperty]
		public bool IncludeConfigImage { get; set; } = true;

		[JsonProperty]
		public bool IncludeConfigMetaDaten { get; set; } = true;

		[JsonProperty]
		public bool IncludeDataTable { get; set; } = true;

		[JsonProperty]
		public bool IncludeLinienDiagram { get; set; } = true;

		[JsonProperty]
		public bool IncludeMessdatenStatistik { get; set; } = true;

		[JsonProperty]
		public bool IncludeGridMeasurement { get; set; } = true;

		[JsonProperty]
		public bool ShowSummaryTextLabel { get; set; } = true;

		public TabChargeSettings TabChargeSettings { get; set; } = new TabChargeSettings();

		public TabHistorySettings TabHistorySettings { get; set; } = new TabHistorySettings();

		public TabSummarySettings TabSummarySettings { get; set; } = new TabSummarySettings();
	}

	/// <summary>
	/// Every flag starts true. Its RasterMessungIndexSelectedColor is independent of the one on
	/// BrarerixAppAxisSettings and is not clamped.
	/// </summary>
	public class ReportRasterSettings
	{
		[JsonProperty]
		public bool IncludeChargeSingleMessdaten { get; set; } = true;

		[JsonProperty]
		public bool IncludeDatenHistoryList { get; set; } = true;

		[JsonProperty]
		public bool IncludeSummary { get; set; } = true;

		[JsonProperty]
		public bool IncludeReportImages { get; set; } = true;

		[JsonProperty]
		public int RasterMessungIndexSelectedColor { get; set; }

	}

	/// <summary>
	/// Text style starting as black, size 36, with TextFontWeightsIndex 0.
	/// </summary>
	public class TabChargeSettings
	{
		public BrarerixColor TextColor { get; set; } = new BrarerixColor(0, 0, 0);
		public int TextFontSize { get; set; } = 36;

		public int TextFontWeightsIndex { get; set; }


	}

	/// <summary>
	/// Same shape as TabChargeSettings, starting at size 17.
	/// </summary>
	public class TabHistorySettings
	{
		public BrarerixColor TextColor { get; set; } = new BrarerixColor(0, 0, 0);
		public int TextFontSize { get; set; } = 17;

		public int TextFontWeightsIndex { get; set; }


	}

	/// <summary>
	/// Same shape again, starting at size 12.
	/// </summary>
	public class TabSummarySettings
	{
		public BrarerixColor TextColor { get; set; } = new BrarerixColor(0, 0, 0);
		public int TextFontSize { get; set; } = 12;

		public int TextFontWeightsIndex { get; set; }

	}

	/// <summary>
	/// Holds float bounds StartBin and StopBin, a centre XMiddle with its label, a YValue and a
	/// list of integer indices; nothing here checks that StartBin does not exceed StopBin.
	/// </summary>
	public class BinData
	{
		private float startBin;
		private float stopBin;
		private float xMiddle;
		private String xMiddleLabel;
		private float xStandardValue;
		private float yValue;

		public String Label = "";

		/// <summary>
		/// Starts as an empty list; the setter stores whatever list it receives, null included,
		/// instead of copying it.
		/// </summary>
		private List<int> indexBins = new List<int>();

		public List<int> IndexBins
		{
			get {  return this.indexBins; }
			set {  this.indexBins = value; }
		}

		public float StandardValue
		{
			get {  return this.xStandardValue; }
			set {  this.xStandardValue = value; }
		}

		public float StartBin
		{
			get {  return this.startBin; }
			set {  this.startBin = value; }
		}

		public float StopBin
		{
			get {  return this.stopBin; }
			set {  this.stopBin = value; }
		}

		public float XMiddle
		{
			get {  return this.xMiddle; }
			set {  this.xMiddle = value; }
		}

		public String XMiddleLabel
		{
			get {  return this.xMiddleLabel; }
			set {  this.xMiddleLabel = value; }
		}

		public float YValue
		{
			get {  return this.yValue; }
			set {  this.yValue = value; }
		}
	}


	/// <summary>
	/// The axis is fixed at construction because the YAxisLocation setter is private; the bound and
	/// range values start at 0.
	/// </summary>
	public class CStripLines
	{
		private EYAxisLocation m_YAxisLocation;
		private bool m_IsChangesApplyForAllCharges = true; 

		public CStripLines(EYAxisLocation yAxisLocation)
		{
			this.m_YAxisLocation = yAxisLocation;
		}

		public double HigherValue { get; set; }

		public bool IsChangesApplyForAllCharges
		{
			get { return this.m_IsChangesApplyForAllCharges; }
			set { this.m_IsChangesApplyForAllCharges = value; }
		}

		public double LowerValue { get; set; }

		public double Maximum { get; set; }

		public double Minimum { get; set; }

		public EYAxisLocation YAxisLocation
		{
			get { return this.m_YAxisLocation; }
			private set { this.m_YAxisLocation = value; }
		}

		/// <summary>
		/// True only for LEFT_YAXIS_01, LEFT_YAXIS_02 and LEFT_YAXIS_03.
		/// </summary>
		public Boolean IsLeftAxis()
		{
			return (this.YAxisLocation == EYAxisLocation.LEFT_YAXIS_01 || this.YAxisLocation == EYAxisLocation.LEFT_YAXIS_02 || YAxisLocation == EYAxisLocation.LEFT_YAXIS_03);
		}

		/// <summary>
		/// Only compares the stored axis with the argument, so it returns true for any matching
		/// location, left or right.
		/// </summary>
		public Boolean IsLeftAxis(EYAxisLocation yAxisLocation)
		{
			return (this.YAxisLocation == yAxisLocation);
		}

		/// <summary>
		/// True only for RIGHT_YAXIS_01 and RIGHT_YAXIS_02.
		/// </summary>
		public Boolean IsRightAxis()
		{
			return (this.YAxisLocation == EYAxisLocation.RIGHT_YAXIS_01 || this.YAxisLocation == EYAxisLocation.RIGHT_YAXIS_02);
		}

		public Boolean IsRightAxis(EYAxisLocation yAxisLocation)
		{
			return (this.YAxisLocation == yAxisLocation);
		}
	}

	/// <summary>
	/// The two bounds are stored as given, with no check that FromValue is below ToValue;
	/// ApplyForAllCharges starts true.
	/// </summary>
	public class GStripLines
	{
		private float m_FromValue;
		private float m_ToValue;

		public Boolean ApplyForAllCharges { get; set; } = true;

		public float FromValue
		{
			get { return this.m_FromValue; }
			set { this.m_FromValue = value; }
		}

		public float ToValue
		{
			get { return this.m_ToValue; }
			set { this.m_ToValue = value; }
		}
	}

	/// <summary>
	/// 8-bit RGB colour; the parameterless constructor leaves every byte 0, which is black.
	/// </summary>
	public class BrarerixColor
	{
		public byte Blue;
		public byte Green;
		public byte Red;

		public BrarerixColor() { }

		public BrarerixColor(byte r, byte g, byte b)
		{
			this.Red = r;
			this.Green = g;
			this.Blue = b;
		}
		/// <summary>
		/// Two uppercase hex digits per channel in red, green, blue order: (255, 128, 0) gives
		/// "#FF8000".
		/// </summary>
		public override string ToString()
		{
			return "#" +
				Red.ToString("X2") +
				Green.ToString("X2") +
				Blue.ToString("X2");
		}
	}

	//Model => Data_Model for xml read for Parameters and Channels
	[XmlRoot("MaterialParamters")]
	public class MaterialParamters
	{
		/// <summary>
		/// XmlSerializer fills Language from the root attribute and adds one list entry for each
		/// MeasurementParameterInfo child element.
		/// </summary>
		[XmlAttribute("Language")]
		public String Language { get; set; }

		[XmlElement("MeasurementParameterInfo")]
		public List<MeasurementParameterInfo> ListOfParametersInfo { get; set; }
	}

	public class MeasurementParameterInfo : ICloneable
	{
		[XmlAttribute("id")]
		public String id { get; set; }

		/// <summary>
		/// A constant resource path, the same for every instance.
		/// </summary>
		public String ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/auto-16x16.png";
			}
		}

		[XmlAttribute("value")]
		public String value { get; set; }

		/// <summary>
		/// Returns a separate object built by a DataContractSerializer round trip, so changing the
		/// clone's id or value leaves the original as it was.
		/// </summary>
		public Object Clone()
		{
			return DeepClone(this);
		}

		private Object DeepClone(MeasurementParameterInfo parameterInfo)
		{
			System.Runtime.Serialization.DataContractSerializer DS = new System.Runtime.Serialization.DataContractSerializer(typeof(MeasurementParameterInfo));

			MemoryStream memoryStream = new MemoryStream();

			DS.WriteObject(memoryStream, parameterInfo);

			// Rewinds after writing; without this ReadObject would start at the end of the stream
			// and find nothing to read.
			memoryStream.Position = 0;

			return (MeasurementParameterInfo)DS.ReadObject(memoryStream);
		}
	}

	/// <summary>
	/// NameAbsolut is read-only to callers and set only by subclass constructors through
	/// m_NameAbolut; the relative path properties are set separately and are not derived from it.
	/// </summary>
	public abstract class ABrarerixFile
	{
		/// <summary>
		/// IsOperationSuccess starts false, while IsUploadOrDownloadBeConsidered starts true.
		/// </summary>
		protected Boolean m_IsOperationSuccess = false;

		protected String m_NameAbolut;

		protected String m_RelativPathName;

		private Boolean m_IsUploadOrDownloadBeConsidered = true;

		public Boolean IsOperationSuccess
		{
			get { return this.m_IsOperationSuccess; }
			set { this.m_IsOperationSuccess = value; }
		}
		public bool IsUploadOrDownloadBeConsidered
		{
			get { return this.m_IsUploadOrDownloadBeConsidered; }
			set { this.m_IsUploadOrDownloadBeConsidered = value; }
		}

		public String NameAbsolut
		{
			get { return this.m_NameAbolut; }
		}

		public String RelativPathName
		{
			get { return this.m_RelativPathName; }
			set { this.m_RelativPathName = value; }
		}

		public String RelativPathNameToRoot { get; set; }
	}

	public class BrarerixDirectory : ABrarerixFile
	{
		public BrarerixDirectory(String name) : base()
		{
			this.m_NameAbolut = name;
		}
	}

	public class BrarerixFile : ABrarerixFile
	{
		private String m_FileExtenstion;

		public BrarerixFile(String name) : base()
		{
			this.m_NameAbolut = name;
			// Path.GetExtension keeps the dot and only the last part: "run.tar.gz" gives ".gz",
			// and a name without an extension gives an empty string.
			this.FileExtenstion = Path.GetExtension(this.m_NameAbolut);
		}

		public String FileExtenstion
		{
			get { return this.m_FileExtenstion; }
			private set { this.m_FileExtenstion = value; }
		}
	}

	/// <summary>
	/// The four values are fixed by the constructor, since every property is read-only.
	/// </summary>
	public class StatisticsData
	{
		private double m_MeanValue;
		private double m_StandardValue;
		private double m_Maximum = Double.PositiveInfinity;
		private double m_Minimum = Double.NegativeInfinity;


		public StatisticsData(double minimum, double meanvalue, double maximum, double standardvalue)
		{
			this.m_Minimum = minimum;
			this.m_MeanValue = meanvalue;
			this.m_Maximum = maximum;
			this.m_StandardValue = standardvalue;
		}

		public double Maximum
		{
			get { return this.m_Maximum; }
		}

		/// <summary>
		/// Moves the upper bound 2% toward plus infinity for the axis: 50 gives 51, and -50 gives -49.
		/// Zero stays zero.
		/// </summary>
		public double MaximumAdjusted
		{
			get
			{
				double maximumValue = Maximum;
				if (maximumValue >= 0.0)
				{
					maximumValue = 1.02 * maximumValue;
				}
				else
				{
					maximumValue -= 0.02 * maximumValue;
				}

				return maximumValue;
			}
		}

		public double MeanValue
		{
			get { return this.m_MeanValue; }
		}

		public double Minimum
		{
			get { return this.m_Minimum; }
		}

		/// <summary>
		/// Moves the lower bound 2% toward minus infinity: 50 gives 49 and -50 gives -51, while
		/// zero stays zero; together with MaximumAdjusted this pads a range on both sides.
		/// </summary>
		public double MinimumAdjusted
		{
			get
			{
				double minimumValue = Minimum;
				if (minimumValue >= 0.0)
				{
					minimumValue = 0.98 * minimumValue;
				}
				else
				{
					minimumValue += 0.02 * minimumValue;
				}
				return minimumValue;
			}
		}

		public double StandardValue
		{
			get { return this.m_StandardValue; }
		}
	}
	#endregion Model_Classes
}
