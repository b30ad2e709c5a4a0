/*
 * Describes the B55 building-moisture sensor: it reports type id B55 with two values and supplies
 * fixed texts, an image path and a product link for display. NameDetails repeats Name.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;

	[DataContract(Name = "SensorB55", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorB55:ASensor
	{
		public override string Description
		{
			get
			{
				string ret = Resources.strB55SensorFullSensorDescription;
				// Shortens a description over 50 characters to 50 plus "...", so a 60-character
				// text yields 53 characters, while DescriptionLarge keeps it whole.
				if (ret.Length > 50)
				{
					ret = ret.Substring(0, 50) + "...";
				}
				return ret;
			}
		}
		public override string DescriptionLarge
		{
			get
			{
				return Resources.strB55SensorFullSensorDescription;
			}
		}
		public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/B55_sens.png";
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
				return Resources.strB55Sensor;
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
				return ESondeTyp.B55;
			}
		}
		public override string SensorUrl
		{
			get
			{
				return "https://www.sensor-vendor.example/accessories/building-moisture-active-electrode/Default.aspx";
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
