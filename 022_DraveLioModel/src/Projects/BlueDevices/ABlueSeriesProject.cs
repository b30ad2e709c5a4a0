/*
 * Holds the project base for Blue series devices and resolves a sensor's device material id to a
 * material mapping. ListMaterialIds fills a static cache from the subclass's GetAllLookUpData on
 * first use, and GetLookUpDataTable searches that cache before falling back to the shared Brarerix
 * material list. Subclasses supply directory creation, the lookup data and the saving of charge
 * data for a device serial number, while metadata paths are built from the app database settings
 * and the GUID. A separate BlueSeriesLookupData class keeps its own static, hard-coded table from
 * device material id to new material id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model.Utilities;

namespace DraveLio.Model.Projects.BlueDevices
{
    /// <summary>
    /// Serialized under the contract name ABrarerixSerialPortProject rather than the class name, so
    /// stored data depends on Name and Namespace staying as they are; KnownType lets
    /// ProjectUserSetting members be read back.
    /// </summary>
    [DataContract(Name = "ABrarerixSerialPortProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public abstract class ABlueSeriesProject : AStandardProject
    {
        /// <summary>
        /// Static, so one cache is shared by every instance of every subclass: whichever subclass
        /// reads ListMaterialIds first decides its contents for all the others.
        /// </summary>
        private static IEnumerable<MaterialIdMapping> _h42LookupDatas = new List<MaterialIdMapping>();

        public abstract bool CreateProjectDirectory();

        public abstract IEnumerable<MaterialIdMapping> GetAllLookUpData();

        public abstract void SaveChargeMessdaten(BlMessdaten seriesMessdata, string deviceSerialNumber);

        public ABlueSeriesProject(IBlueSeriesAppDBSettings settings, string guid, System.DateTime m_datecreation) : base(settings, guid, m_datecreation)
        {
        }

        public IEnumerable<MaterialIdMapping> ListMaterialIds
        {
            get
            {
                // The cache is refilled only while it is empty, so if GetAllLookUpData returns
                // nothing, it is called again on every read.
                if (!_h42LookupDatas.Any())
                {
                    // ToList materializes the result once, so a lazy iterator from a subclass is
                    // not re-run on each search.
                    _h42LookupDatas = GetAllLookUpData().ToList();
                }

                return _h42LookupDatas;
            }
        }

        protected IHydrometteCH17Service Service
        {
            get
            {
                // Resolved from the container on each read instead of being kept in a field.
                return DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
            }
        }

        public override EChargeConfigType GetChargeConfigurationType()
        {
            // Blue series projects report the H42 charge configuration unless a subclass overrides
            // this.
            return EChargeConfigType.H42_CHARGE_CONFIGS;
        }

        /// <summary>
        /// Returns null for a null sensor. Tries an exact match on material and sensor id, then
        /// material id alone, then a material list entry whose index equals the material id; null if
        /// all three fail.
        /// </summary>
        public MaterialIdMapping GetLookUpDataTable(BlSensorBase sensor)
        {
            if (sensor == null)
            {
                return null;
            }

            // Example: a sensor with MaterialId 7 and SensorId 2 matches only an entry carrying
            // both values; an entry with MaterialId 7 and another sensor id is left for the next
            // step.
            var res = ListMaterialIds.FirstOrDefault(elem => elem.MaterialDeviceId == sensor.MaterialId && elem.SensorId == sensor.SensorId);

            if (res != null)
            {
                return res;
            }

            // we search only by material id
            res = ListMaterialIds.FirstOrDefault(elem => elem.MaterialDeviceId == sensor.MaterialId);

            if (res != null)
            {
                return res;
            }

            // The fallback copies the shared material list and compares BrarerixMatIdx with the
            // sensor's material id; the mapping built from a hit is not added to the cache, so
            // each call creates a new object and its SensorId is not set.
            var temporaryMaterial = BrarerixHolzListe.ListeBrarerixMaterial.ToList().FirstOrDefault(x => x.BrarerixMatIdx == sensor.MaterialId);

            if (temporaryMaterial != null)
            {
                res = new MaterialIdMapping { MaterialDeviceId = temporaryMaterial.BrarerixMatIdx, MaterialCH17 = temporaryMaterial.Id };
            }

            return res;
        }

        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            // The path is AppsDbDirectory, then AppMetaDataRelativPath, then the GUID, created on
            // disk if missing, with its case left unchanged.
            string directory = System.IO.Path.Combine(AppDBSettings.AppsDbDirectory, AppDBSettings.AppMetaDataRelativPath, GUID);
            CreateDirectoryIfNoExists(directory);
            return directory;
        }

        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            var metaFile = string.Concat(GUID, ".xml");

            // Only the folder part is uppercased and the file name keeps the GUID's case; the file
            // sits directly in the metadata folder, not in the per-GUID folder from
            // GetProjectXmlMetaDataDirectoryAbsolut, and no directory is created here.
            metaFile = System.IO.Path.Combine(System.IO.Path.Combine(AppDBSettings.AppsDbDirectory,
                AppDBSettings.AppMetaDataRelativPath).ToUpper(), metaFile);

            return metaFile;
        }
    }

    internal class BlueSeriesLookupDataOld
    {
    }

    public class BlueSeriesLookupData
    {
        /// <summary>
        /// A second static cache, independent of the one in ABlueSeriesProject, filled from the
        /// hard-coded table below.
        /// </summary>
        private static IEnumerable<BlueSeriesLookupData> h42LookupDatas = new List<BlueSeriesLookupData>();

        public static IEnumerable<BlueSeriesLookupData> ListMaterialIds
        {
            get
            {
                // Since the table below is never empty, the fill only happens on the first read.
                if (h42LookupDatas.Count() == 0)
                {
                    h42LookupDatas = GetAllLookUpData().ToList();
                }

                return h42LookupDatas;
            }
        }

        public int DeviceMaterialId { get; set; }

        public int NewMaterialId { get; set; }

        /// <summary>
        /// Linear search returning the first entry whose DeviceMaterialId matches, or null when
        /// none does; for example 541 gives NewMaterialId 5014.
        /// </summary>
        public static BlueSeriesLookupData GetLookUpDataTable(int deviceMaterialId)
        {
            return ListMaterialIds.Where(elem => elem.DeviceMaterialId == deviceMaterialId).FirstOrDefault();
        }

        /// <summary>
        /// Yield order matters: where a device id appears more than once, GetLookUpDataTable only
        /// ever returns the earliest entry.
        /// </summary>
        private static IEnumerable<BlueSeriesLookupData> GetAllLookUpData()
        {
            yield return new BlueSeriesLookupData { DeviceMaterialId = 1, NewMaterialId = 5000 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 2, NewMaterialId = 5001 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 3, NewMaterialId = 5002 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 4, NewMaterialId = 5003 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 5, NewMaterialId = 5004 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 6, NewMaterialId = 5005 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 7, NewMaterialId = 5006 };

            yield return new BlueSeriesLookupData { DeviceMaterialId = 541, NewMaterialId = 5014 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 542, NewMaterialId = 5015 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 543, NewMaterialId = 7138 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 544, NewMaterialId = 7139 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 545, NewMaterialId = 7140 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 546, NewMaterialId = 7141 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 547, NewMaterialId = 7142 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 548, NewMaterialId = 7143 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 549, NewMaterialId = 7135 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 550, NewMaterialId = 7136 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 551, NewMaterialId = 7137 };

            yield return new BlueSeriesLookupData { DeviceMaterialId = 0, NewMaterialId = 1400 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 11, NewMaterialId = 1401 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 12, NewMaterialId = 1403 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 13, NewMaterialId = 1405 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 14, NewMaterialId = 1407 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 15, NewMaterialId = 1409 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 16, NewMaterialId = 1411 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 17, NewMaterialId = 1413 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 18, NewMaterialId = 1402 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 50, NewMaterialId = 1404 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 54, NewMaterialId = 1414 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 55, NewMaterialId = 1410 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 58, NewMaterialId = 1408 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 72, NewMaterialId = 1412 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 73, NewMaterialId = 1406 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 91, NewMaterialId = 2500 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 92, NewMaterialId = 2501 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 93, NewMaterialId = 2502 };
            yield return new BlueSeriesLookupData { DeviceMaterialId = 0, NewMaterialId = 2503 };
        }
    }
}
