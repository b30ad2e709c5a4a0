/*
 * Describes the wood moisture sensor with type id RESISTANCE_WOOD, three values and a temperature
 * compensation that starts as manual. AdditionalSettings is rebuilt from that compensation on
 * every read. Name and ImagePath switch on the Material's probe and on material id 109, so
 * replacing the compensation or the material changes what they return.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1;
	using DraveLio.Interfaces.V1.Enums;
	using System;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorResistanceWood", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorMoistureWood: ASensorWithTempCompensation
	{

		public SensorMoistureWood():base()
		{
			// Set first because the AdditionalSettings getter dereferences
			// TemperatureCompensation. The "true" stored next is replaced by the generated text on
			// the next read.
			TemperatureCompensation=new ManualTempCompensation();
			HasAdditonalSetting = true;
			AdditionalSettings = "true";
		}

		public override string AdditionalSettings
		{
			get
			{
				var additionalSetting="";
				// Builds {"SetType":t,"SetValue":v}; if the manual type's integer were 1 and
				// Compensation were 20, the result is {"SetType":1,"SetValue":20}. For automatic,
				// v is the integer type id of the compensation's sensor, and any other type omits
				// v, giving {"SetType":t,}. CompensationType must match the concrete class,
				// because a failed as-cast yields null.
				if (this.TemperatureCompensation.CompensationType == CompensationWert.MANUAL_TEMPERATURE_COMPENSATION)
				{
					ManualTempCompensation temp = this.TemperatureCompensation as ManualTempCompensation;
					additionalSetting = PutIntoQuotes("SetValue") + ":" + temp.Compensation;
				}
				else if(this.TemperatureCompensation.CompensationType == CompensationWert.AUTOMATIC_TEMPERATURE_COMPENSATION)
				{
					AutomaticTempCompensation temp = this.TemperatureCompensation as AutomaticTempCompensation;
					additionalSetting = PutIntoQuotes("SetValue") + ":" + ((int)temp.Sensor.SensorTypId);
				}

				_addSettings = "{" + PutIntoQuotes("SetType")+ ":" + (int)this.TemperatureCompensation.CompensationType + ",";
				_addSettings += additionalSetting +"}";
				return _addSettings;
			}
			set
			{
				_addSettings = value;
			}
		}
		public override string Description
		{
			get
			{
				return Resources.strResistorWoodDescription;
			}
		}
		public override bool HasAdditonalSetting
		{
			get
			{
				return this._hasAdditionalSettings;
			}
			set
			{
				// Notifies only on a real change, so setting the same value raises no event.
				if (this._hasAdditionalSettings != value)
				{
					this._hasAdditionalSettings = value;
					OnNotifyPropertyChanged("HasAdditonalSetting");
				}
			}
		}
		public override string ImagePath
		{
			get
			{
				// A capacitive probe takes precedence over the material id check. Only for other
				// probes does material id 109 select the air-temperature image.
				var messObject = string.IsNullOrEmpty(Material?.MessObject) ? ""  : Material?.Sonde;
				if (messObject.ToUpper().Equals("KAPAZITIV", StringComparison.InvariantCultureIgnoreCase))
				{
					return "pack://application:,,,/DraveLio.Core.Resources;component/Resources/SensorWood_Kapazitiv.png";
				}
				else
				{
					if(Material!=null)
					{
						if (Material.Id.Equals(109))
						{
							return "/DraveLio.Model;component/Resources/Luft_Temp_60.png";
						}
					}
					return "pack://application:,,,/DraveLio.Core.Resources;component/Resources/SensorWood_Resistiv.PNG";
				}
			}
			set
			{
				_imagePath = value;
				OnNotifyPropertyChanged("ImagePath");
			}
		}

		/// <summary>
		/// Material id 109 yields a marker label chosen by the compensation class. With any other
		/// compensation it falls through to the probe check, where both WIDERSTAND and unknown
		/// probes give the resistive wood text.
		/// </summary>
		public override string Name
		{
			get
			{
				// Material is checked for null before its id is compared, as in ImagePath.
				if (this.Material != null && this.Material.Id.Equals(109) && this.TemperatureCompensation is ManualTempCompensation)
				{
					return Resources.ManualMarkerLabel;
				}
				else if(this.Material != null && this.Material.Id.Equals(109) && this.TemperatureCompensation is AutomaticTempCompensation)
				{
					return Resources.AutomaticMarkerLabel;
				}
				else
				{
					var messObject = string.IsNullOrEmpty(Material?.MessObject) ? "" : Material?.Sonde;
					messObject = messObject.ToUpper();
					if (messObject.Equals("KAPAZITIV", StringComparison.InvariantCultureIgnoreCase))
					{
						return Resources.TextMesssondeKapazitiv;
					}
					else if (messObject.Equals("WIDERSTAND", StringComparison.InvariantCultureIgnoreCase))
					{
						return Resources.TextSensorResistiveWood;
					}
				}
				return Resources.TextSensorResistiveWood;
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
				return ESondeTyp.RESISTANCE_WOOD;
			}
		}
		public override int ValueNumber
		{
			get
			{
				return 3;
			}
		}
		public void InitDefaultManualTemperatureCompensation()
		{
			// Replacing the compensation switches AdditionalSettings to the manual SetType on its
			// next read.
			TemperatureCompensation=new ManualTempCompensation();
		}	
		/// <summary>
		/// Adds double quotes without escaping, so callers pass plain key names.
		/// </summary>
		private string PutIntoQuotes(string value)
		{
			return "\"" + value + "\"";
		}	
	}
}
