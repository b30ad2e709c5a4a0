/*
 * Describes the RFT28BL sensor with temperature compensation, type id RFT28BL, three values and a
 * fixed description, image and name. It serializes under the data contract name SensorRFT, not its
 * class name, so that name must stay the same for stored data to load.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorRFT", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorRFT28BL:ASensorWithTempCompensation
	{
		public override string Description
		{
			get
			{
				return Resources.strSensorRHTDescription;
			}
		}
		public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/RFT_28_sens.png";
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
				return Resources.strSensorRFT28BL;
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
				return ESondeTyp.RFT28BL;
			}
		}

		public override int ValueNumber
		{
			get
			{
				return 3;
			}
		}
	}
}
