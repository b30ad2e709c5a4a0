/*
 * Describes the structural moisture sensor, serialized under the contract name
 * SensorResistanceStruct, with type id RESISTANCE_STRUCT and two values. Its image and name depend
 * on the probe named by the assigned Material, read through GetSonde.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System;
	using System.Runtime.Serialization;
	using DraveLio.Interfaces.V1.Sensors;

	[DataContract(Name = "SensorResistanceStruct", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorMoistureBuilding : ASensor
	{
		public SensorMoistureBuilding():base()
		{
		}
		public override string Description
		{
			get
			{
				return Resources.strResistorWoodDescription;
			}
		}
		public override string ImagePath
		{
			get
			{
				var sonde = GetSonde();
				// The B55 keyword picks the B55 image and KAPAZITIV the capacitive icon. Any other
				// probe, or no material at all, gets the resistive icon.
				if (sonde.Equals(SensorKeyWord.B55_SENSOR, StringComparison.InvariantCultureIgnoreCase))
				{
					 return  "/DraveLio.Model;component/Resources/B55_sens.png";
				}
				else if (sonde.Equals("KAPAZITIV", StringComparison.InvariantCultureIgnoreCase))
				{
					return "pack://application:,,,/DraveLio.Core.Resources;component/Resources/2015-02-12_Icon_C2_RHTTFSTICK.PNG";
				}
				return "pack://application:,,,/DraveLio.Core.Resources;component/Resources/2015-02-12_Icon_C1 - BF, Wid.PNG";
			}
			set
			{
				// Raises change notification only when the value actually differs.
				if(_imagePath!=value)
				{
					_imagePath = value;
					OnNotifyPropertyChanged("ImagePath");
				}
			}
		}

		/// <summary>
		/// Returns "" when Material is null or has no MessObject, and otherwise Material.Sonde in
		/// upper case. Sonde must then be non-null, because ToUpper is called on it.
		/// </summary>
		private string GetSonde()
		{
			return  (string.IsNullOrEmpty(Material?.MessObject) ? "" : Material?.Sonde).ToUpper();
		}

		public override string Name
		{
			get
			{
				if(GetSonde().Equals("KAPAZITIV", StringComparison.InvariantCultureIgnoreCase))
				{
					return Resources.TextStructureCapacitiveMeasuring;
				}
				return Resources.strSensorStructResistive;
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
				return ESondeTyp.RESISTANCE_STRUCT;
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
