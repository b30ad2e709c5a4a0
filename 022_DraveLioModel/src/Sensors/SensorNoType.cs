/*
 * Represents the state where no sensor type is chosen: type id NoType, zero measured values, a
 * selection icon and a caption name that NameDetails repeats.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorNoType", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorNoType:ASensor
	{
        public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/select-icon-32x32.png";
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
				return Resources.strSensorCaptionName;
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
				return ESondeTyp.NoType;
			}
		}
		public override int ValueNumber
		{
			get
			{
				return 0;
			}
		}
	}
}
