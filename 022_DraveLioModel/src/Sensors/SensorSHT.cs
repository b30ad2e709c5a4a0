/*
 * Describes the SHT sensor with type id SHT, a fixed image and a localized name. ValueNumber and
 * description are not overridden here, so they are inherited from ASensor.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorSHT", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorSHT:ASensor
	{
		public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/B55.png";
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
				return Resources.strSensorSHT;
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
				return ESondeTyp.SHT;
			}
		}
	}
}
