/*
 * Describes the air-temperature channel of the TFIRBL probe. It shares type id TFIRBL, name, image
 * and five values with the surface-temperature class and differs only in NameDetails, which
 * appends the air-temperature text after two spaces. It serializes as SensorTFIRBL.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorTFIRBL", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorTFIRBLLuftTemp:ASensor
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
				return Resources.strSensorRHTTFSTICK + "  " +Resources.TextLuftTemperature;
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
