/*
 * Describes the PT100 sensor: it reports type id PT100 and one value, and shows a fixed image and
 * localized name. Temperature-compensation support comes from ASensorWithTempCompensation.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorPT100", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorPT100:ASensorWithTempCompensation
	{
		public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/2015-02-12_Icon_Pt100.png";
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
				return Resources.strSensorPt100;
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
				return ESondeTyp.PT100;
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
