/*
 * Describes the surface-temperature channel of the TFIRBL probe, with the same type id, name,
 * image and five values as the air-temperature class. NameDetails appends the surface-temperature
 * text, and the class carries no DataContract attribute.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;

	public class SensorTFIRBLOberTemp:ASensor
	{
		public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/GAN_MI__TF-IR_BL.png";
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
				return Resources.strSensorRHTTFSTICK;
			}
		}
		public override string NameDetails
		{
			get
			{
				return Resources.strSensorRHTTFSTICK+ "  " + Resources.TextOberflaechenTemperature;
			}
		}

		public override ESondeTyp SensorTypId
		{
			get
			{
				return ESondeTyp.TFIRBL;
			}
		}

		public override int ValueNumber
		{
			get
			{
				return 5;
			}
		}
	}
}
