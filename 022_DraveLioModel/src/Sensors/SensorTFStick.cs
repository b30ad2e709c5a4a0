/*
 * Describes the combined stick sensor with type id RFTRHTTFSTICK and three values, whose image and
 * name are chosen from the assigned Material's id. Single ids and three disjoint id sets map to
 * specific icons and texts, and any other id falls back to the D1 icon and the generic stick name.
 * Material must be set before ImagePath or Name is read, because both dereference it.
 */
namespace DraveLio.Model.Sensors
{
	using DraveLio.Core.Resources;
	using DraveLio.Interfaces.V1.Enums;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;
	using System.Windows;


	[DataContract(Name = "SensorTFStick", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
	public class SensorTFStick:ASensor
	{
		private const int MaterialIdD1 = 1700;
		private const int MaterialIdE2 = 1701;
		private const string IconD1Path = "/DraveLio.Model;component/Resources/2015-02-12_Icon_D1_LF_kap.png";
		private const string IconE2Path = "/DraveLio.Model;component/Resources/2015-02-12_Icon_E2_RFTRHTTFSTICK.png";
		private const string CalculatedValuePath = "/DraveLio.Model;component/Resources/sensor_calculated_value.png";
		private const string StructSorptionImagePath = "/DraveLio.Model;component/Resources/2015-02-12_Icon_C4_Schmidt420.png";
		private const string WoodSorptionImagePath = "/DraveLio.Model;component/Resources/2015-02-12_Icon_A3_HF_Sorp.png";

		/// <summary>
		/// Ids 1702 and 1708 are in no set, so they take the fallback branch in both getters. The
		/// sets are static, shared by all instances and only read.
		/// </summary>
		private static readonly HashSet<int> CalculatedValueMaterialIds = new HashSet<int> { 1703, 1704, 1705, 1706,1707,1709 };
		private static readonly HashSet<int> StructSorptionsMaterialIds = new HashSet<int> { 1710, 1711, 1712, 1713, 1714, 1715, 1716, 1717, 1718, 1719 };
		private static readonly HashSet<int> WoodSorptionsMaterialIds = new HashSet<int> {1720, 1721};
		
		public override string ImagePath
		{
			get
			{
				// The checks are exclusive, so their order does not change the result; for
				// example, 1712 gives the structural-sorption icon. An id added to a set must also
				// get a matching branch in Name.
				int materialId = this.Material.Id;
				if (materialId == MaterialIdD1)
				{
					return IconD1Path;
				}
				else if (materialId == MaterialIdE2)
				{
					return IconE2Path;
				}
				else if (CalculatedValueMaterialIds.Contains(materialId))
				{
					return CalculatedValuePath;
				}

				if (StructSorptionsMaterialIds.Contains(materialId))
				{
					return StructSorptionImagePath;
				}
				else if (WoodSorptionsMaterialIds.Contains(materialId))
				{
					return WoodSorptionImagePath;
				}
				return IconD1Path;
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
				// Mirrors the branches of ImagePath: id 1701 yields the air-temperature text, and
				// an unknown id yields the generic stick name.
				int materialId = this.Material.Id;
				if (materialId == MaterialIdD1)
				{
					return Resources.TextRelativeHumidityRh;
				}
				else if (materialId == MaterialIdE2)
				{
					return Resources.TextLuftTemperature;
				}
				else if(CalculatedValueMaterialIds.Contains(materialId))
				{
					return Resources.TextTitelSelectedAdditionalSensor;
				}
				else if (StructSorptionsMaterialIds.Contains(materialId))
				{
					return Resources.TextSorptionIsothermBuildingsMaterial;
				}
				else if (WoodSorptionsMaterialIds.Contains(materialId))
				{
					return Resources.TextSorptionIsothermWoodMaterials;
				}

				return Resources.strSensorRFTRHTTF;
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
				return ESondeTyp.RFTRHTTFSTICK;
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
