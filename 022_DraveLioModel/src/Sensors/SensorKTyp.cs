/*
 * Describes the K-type sensor: type id K_TYP, one value, a fixed image path and a localized name
 * that NameDetails repeats. Description and link are not overridden, so they are inherited from
 * ASensor.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;

	[DataContract( Name = "SensorKTyp", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorKTyp:ASensor
	{
		public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/KType_sens.png";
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
				return Resources.strSensorKType;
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
				return ESondeTyp.K_TYP;
			}
		}
		public override int ValueNumber
		{
			get
			{
				return 1;
			}
		}
	}
}
