/*
 * Describes the Melexis infrared sensor with type id MELEXIS_IR_SENS, a fixed image and a
 * localized name. It overrides no ValueNumber, description or link, so those are inherited from
 * ASensor.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorMelexisIR", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorMelexisIR:ASensor
	{ 
        public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/melexisIS.png";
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
				return Resources.strSensorMelexisIR;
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
				return ESondeTyp.MELEXIS_IR_SENS;
			}
		}
	}
}
