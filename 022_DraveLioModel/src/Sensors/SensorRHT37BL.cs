/*
 * Describes the RHT37BL sensor with temperature compensation, type id RHT37BL and three values. It
 * serializes as SensorRHT and exposes a get-only image path.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System.Runtime.Serialization;

	[DataContract(Name = "SensorRHT", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorRHT37BL:ASensorWithTempCompensation
	{
		public override string ImagePath
		{
			get
			{
				return "/DraveLio.Model;component/Resources/2015-02-12_Icon_D1_LF_kap.png";
			}
		}
		public override string Name
		{
			get
			{
				return Resources.strSensorRHT;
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
				return ESondeTyp.RHT37BL;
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
