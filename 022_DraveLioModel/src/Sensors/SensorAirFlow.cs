/*
 * Describes the air-flow sensor for the UI and for serialization: a fixed name, image, link, type
 * id AIR_FLOW and three values. It adds a pressure compensation that starts as manual and is
 * serialized as a data member. DeepClone copies an instance through a DataContractSerializer round
 * trip.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.IO;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorAirFlow", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorAirFlow:ASensorWithTempCompensation, ISensorWithDruckKompensation
	{
		public override string Description
		{
			get
			{
				string ret = Resources.strSensorAirFlowDescription;
				// A description longer than 50 characters is cut to its first 50 plus "...", so an
				// 80-character text becomes 53 characters. DescriptionLarge gives the full text.
				if (ret.Length > 50)
				{
					ret = ret.Substring(0, 50)+"...";
				}
				return ret;
			}
		}
		public override string DescriptionLarge
		{
			get
			{
				return Resources.strSensorAirFlowDescription;
			}
		}
		public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/air_flow_sensor.jpg";
			}
			set
			{
				_imagePath = value;
				OnNotifyPropertyChanged("ImagePath");
			}
		}
		public override string Name
		{
			get
			{
				return Resources.strSensorAirFlowWood;
			}
		}
		public override string NameDetails
		{
			get
			{
				return Name;
			}
		}

        /// <summary>
        /// Property to get the Calculating Value
        /// </summary>
        [DataMember(Name = "PressureCompensation", Order = 1)]
		public APressureCompensation PressureCompensation
		{
			get { return _pressureCompensation; }
			set { _pressureCompensation = value; OnNotifyPropertyChanged("PressureCompensation"); }
		}
		/// <summary>
		/// Starts as a manual compensation, so a newly constructed sensor has one. The setter
		/// raises change notification on every assignment, even when the value is the same.
		/// </summary>
		private APressureCompensation _pressureCompensation=new ManualCompensationPressure();

		public override ESondeTyp SensorTypId
		{
			get
			{
				return ESondeTyp.AIR_FLOW;
			}
		}
		public override string SensorUrl
		{
			get
			{
				return "https://www.sensor-vendor.example/accessories/air-velocity-electrode/Default.aspx";
			}
		}
        public override int ValueNumber 
		{
			get
			{
				return 3;
			}
		}

        protected override object DeepClone(ASensor sensorSource)
		{
			// The stream is rewound before reading, or ReadObject would start at its end. The cast
			// throws InvalidCastException if the source is not a SensorAirFlow.
			DataContractSerializer ser = new DataContractSerializer(typeof(ASensor));
			using (MemoryStream ms = new MemoryStream())
			{
				ser.WriteObject(ms, sensorSource);
				ms.Position = 0;
				SensorAirFlow sensorAirFlow=(SensorAirFlow) ser.ReadObject(ms);
				return sensorAirFlow;
			}
		}
	}
}
