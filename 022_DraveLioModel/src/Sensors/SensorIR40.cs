/*
 * Describes the IR40 infrared surface-temperature sensor with type id IR40 and two values, plus
 * fixed texts, a pack URI image and a product link.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorIR40", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorIR40:ASensor
	{
        public override string Description
		{
			get
			{
				string ret = Resources.strSensorIR40Description;
				// A text over 50 characters is cut to 50 plus "...". Shorter ones, including one
				// of exactly 50, pass unchanged.
				if (ret.Length > 50)
				{
					ret = ret.Substring(0, 50) + "...";
				}
				return ret;
			}
			set
			{
				_imagePath = value;
				OnNotifyPropertyChanged("ImagePath");
			}
		}
		public override string DescriptionLarge
		{
			get
			{
				return Resources.strSensorIR40Description;
			}
		}
		public override string ImagePath
		{
			get
			{
				// An absolute pack URI into the DraveLio.Core.Resources assembly, so it resolves
				// from any assembly. The property has no setter in this class.
				return "pack://application:,,,/DraveLio.Core.Resources;component/Resources/2015-02-12_Icon_F2_MelexisIR.png";
			}
		}
		public override string Name
		{
			get
			{
				return Resources.strSensorIR40Name;
			}
		}
		public override string NameDetails
		{
			get
			{
				return Name;
			}
		}
		public override ESondeTyp SensorTypId
		{
			get
			{
				return ESondeTyp.IR40;
			}
		}
		public override string SensorUrl
		{
			get
			{
				return "https://www.sensor-vendor.example/accessories/infrared-surface-temperature-sensor/Default.aspx";
			}
		}
		public override int ValueNumber
		{
			get
			{
				return 2;
			}
		}
	}
}
