/*
 * Describes the pressure sensor with type id PRESSURE, fixed texts and image, and a display name
 * that marks how its pressure compensation is bound.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorPressure", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorPressure:ASensor
	{
		public override string Description
		{
			get
			{
				return Resources.strSensorPressureDescription;
			}
		}
		public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/luftdruck_in_mbar.png";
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
				return Resources.strSensorPressureWood;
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
				return ESondeTyp.PRESSURE;
			}
		}
		public override string SorteCustomName
		{
			get
			{
				// When the sensor is bound to a velocity sensor, manual or automatic compensation
				// appends its short name inside " *(...)"; otherwise the device name is appended.
				// With Sorte "Oak" and manual binding, the result is "Oak *(" + manual short name
				// + ")". A null Material leaves just the suffix, because concatenation treats null
				// as empty.
				if (IsBoundToVelocitySensor && this != null && PressureCompensationType == EPressureCompType.MANUAL_PRESSURE_COMPENSATION)
				{
					return Material?.Sorte + " *(" + Resources.TexxtManualPressureShortName + ")";

				}
				else if (IsBoundToVelocitySensor && this != null && PressureCompensationType == EPressureCompType.AUTOMATIC_PRESSURE_COMPENSATION)
				{
					return Material?.Sorte + " *(" + Resources.TexxtAutomaticPressureShortName + ")";

				}
				else
				{
					return Material?.Sorte + " *(" + Resources.TextCh17DeviceName + ")";

				}
			}
		}
	}
}
