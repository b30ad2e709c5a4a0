/*
 * Reads the JSON charge configuration out of a measurement file's header and turns it into a
 * charge model of the given project. ExtractJsonConfigData chooses the config type from the
 * concrete project class and returns the parsed config, with dots removed from a non-empty GUID.
 * The async entry point passes that config on to the private builder. The builder creates left and
 * right sensors and their materials, and reuses the project's charge with the same GUID or creates
 * a new one. It fills in the name, flags and matrix size, and adds the charge to the project if
 * the project has no charge with that GUID.
 */
namespace DraveLio.Messdaten.Repository
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.JSON;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.Services;
    using DraveLio.Interfaces.V1.Utilities;
    using DraveLio.Model;
    using DraveLio.Model.MessDaten;
    using DraveLio.Model.Projects;
    using DraveLio.Model.Sensors;
    using DraveLio.Model.Utilities;

    public class MessdatenExtractorService : IMessdatenExtractorService
    {
        public AJsonChargeConfig ExtractJsonConfigData(IBrarerixProject brarerixProject, string fileNameAbsolut)
        {
            // A missing file yields null, and the async path then returns null without creating
            // anything.
            if (!File.Exists(fileNameAbsolut))
            {
                return null;
            }

            string jsonString;
            // The JSON text of the file header comes back through the out parameter, and it is
            // what gets deserialized below.
            var index = SerializerUtils.GetIndexAtWhichTheFileHeaderBeginn(fileNameAbsolut, out jsonString);
            // A project that is not an ABrarerixProject, or of an unlisted subclass, falls through
            // to the SD card config type.
            ABrarerixProject project = brarerixProject as ABrarerixProject;
            AJsonChargeConfig retVal = null;

            // These are type tests, so they are checked in this order and a subclass matches the
            // first listed type it derives from.
            if (project is BrarerixEEPromProject)
            {
                retVal = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.ChargeConfigTypeEeprom, jsonString);
            }
            else if (project is BrarerixSDCardProject)
            {
                retVal = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.ChargeConfigTypeSdcard, jsonString);
            }
            else if (project is BrarerixLogProject)
            {
                retVal = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.ChargeConfigTypeLogmode, jsonString);
            }
            else if (project is BrarerixGraphProject)
            {
                retVal = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.ChargeConfigTypeGraphmode, jsonString);
            }
            else if (project is BrarerixH42Project)
            {
                retVal = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.ChargeConfigTypeH42, jsonString);
            }
            else
            {
                // default value.
                retVal = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.ChargeConfigTypeSdcard, jsonString);
            }

            // Remove dots from guid.
            if (!string.IsNullOrEmpty(retVal?.GUID))
            {
                retVal.GUID = GuidUtilsRemoveDot.GetFormattedGuid(retVal.GUID);
            }

            return retVal;
        }

        public Task<IBrarerixCharge> ExtractChargeJsonConfigContentAsync(IBrarerixProject project, string jsonConfigFileNameAbsolut)
        {
            var chargeconfig = this.ExtractJsonConfigData(project, jsonConfigFileNameAbsolut);
            // A project that is not an ABrarerixProject arrives here as null, so no existing
            // charge is looked up and the new charge is not added to any project.
            return this.ExtractBrarerixChargeFromJsonConfigContentAsync(project as ABrarerixProject, chargeconfig);
        }

        private async Task<IBrarerixCharge> ExtractBrarerixChargeFromJsonConfigContentAsync(ABrarerixProject project, AJsonChargeConfig chargeConfig)
        {
            if (chargeConfig == null)
            {
                return null;
            }

            string creationDate = chargeConfig.creationDate;

            // For the log and graph config types, the creation date is read through that type's
            // own creationDate member.
            if (chargeConfig.GetType() == typeof(JsonLogChargeConfig))
            {
                creationDate = (chargeConfig as JsonLogChargeConfig).creationDate;
            }
            else if (chargeConfig.GetType() == typeof(JsonGraphChargeConfig))
            {
                creationDate = (chargeConfig as JsonGraphChargeConfig).creationDate;
            }

            // Only mode 1 keeps the matrix size. For example, mode 1 with columns 4 and rows 3
            // gives MatrixMode below, while mode 2 with the same values is reset to 0 by 0 and
            // stays Unknown.
            if (chargeConfig.mode != 1)
            {
                chargeConfig.rows = 0;
                chargeConfig.columns = 0;
            }

            var converter = new ConverterESondeTypeToSensorObject();
            ASensor leftSensor = null;
            ASensor rightSensor = null;

            // The raw sensor ids from the config are cast to ESondeTyp, and the converter builds a
            // sensor object for each side.
            leftSensor = converter.ConvertSensorEnumToObject((ESondeTyp)chargeConfig.sensorIDL, ESensorSide.Left);
            leftSensor.SetSensorLocation(ESensorSide.Left);

            // Search for material.
            BrarerixMaterial leftMaterial = BrarerixHolzListe.GetMaterialObjectByMaterialId(chargeConfig.matIDL0);
            leftSensor.Material = leftMaterial;
            leftSensor.HasAdditonalSetting = ModelUtilities.HasSensorAdditionalSettings(chargeConfig, ESensorSide.Left);
            DataExtractionHelper.OnExtractTemperatureCompensation(chargeConfig, leftSensor);
            DataExtractionHelper.OnExtractSensorAirFlowProperties(chargeConfig, leftSensor);

            rightSensor = converter.ConvertSensorEnumToObject((ESondeTyp)chargeConfig.sensorIDR, ESensorSide.Right);
            rightSensor.SetSensorLocation(ESensorSide.Right);
            rightSensor.HasAdditonalSetting = ModelUtilities.HasSensorAdditionalSettings(chargeConfig, ESensorSide.Right);
            DataExtractionHelper.OnExtractTemperatureCompensation(chargeConfig, rightSensor);
            DataExtractionHelper.OnExtractSensorAirFlowProperties(chargeConfig, rightSensor);

            BrarerixMaterial rightMaterial = BrarerixHolzListe.GetMaterialObjectByMaterialId(chargeConfig.matIDR0);
            rightSensor.Material = rightMaterial;

            // Set creation date for chargen.
            if (string.IsNullOrEmpty(creationDate) || string.IsNullOrWhiteSpace(creationDate))
            {
                // Only the config's field is replaced here, so the local creationDate stays empty
                // for the parse on the next line. If that parse gives null, the constructor falls
                // back to DateTime.Now.
                chargeConfig.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
            }

            DateTime? charge_date = ModelUtilities.ParseDateTimeFromString(creationDate);

            EMeasMode charge_modus = EMeasMode.Unknown;
            bool doIExistRowAndColumn = chargeConfig.columns > 0 && chargeConfig.rows > 0;
            if (doIExistRowAndColumn)
            {
                charge_modus = EMeasMode.MatrixMode;
            }

            // A charge that already exists in the project with the same GUID is reused and updated
            // instead of being duplicated.
            var charge = project?.FindChargeByGuid(chargeConfig?.GUID) as ABrarerixCharge;

            if (charge == null)
            {
                charge = new BrarerixCharge(
                                chargeConfig,
                                leftSensor,
                                rightSensor,
                                charge_date ?? DateTime.Now,
                                charge_modus);
                // A new charge takes the config's GUID, which has already had its dots removed.
                charge.GUID = chargeConfig.GUID;
            }

            // A UUID the charge already holds is kept, and the config's UUID is used only when
            // that field is empty.
            if (charge != null && string.IsNullOrEmpty(charge.UUID))
            {
                charge.UUID = chargeConfig.uuid;
            }

            if (charge != null)
            {
                charge.IsChargeSelected = chargeConfig.isLastSelected == 1 ? true : false;
                charge.IsCreatedByDraveLio = chargeConfig.isCreatedByDraveLio == 1 ? true : false;
                // This overwrites the mode given to the constructor with the config's raw mode
                // value, so a new charge's matrix mode is replaced as well.
                charge.MessModus = (EMeasMode)chargeConfig.mode;
            }

            if (chargeConfig.GetType() == typeof(JsonLogChargeConfig))
            {
                // Log and graph configs also overwrite the charge's GUID from their own GUID
                // member. Log configs take the name from name, and the other types take it from
                // displayName.
                charge.GUID = (chargeConfig as JsonLogChargeConfig).GUID;
                charge.Name = (chargeConfig as JsonLogChargeConfig).name;
            }
            else if (chargeConfig.GetType() == typeof(JsonGraphChargeConfig))
            {
                charge.GUID = (chargeConfig as JsonGraphChargeConfig).GUID;
                charge.Name = (chargeConfig as JsonGraphChargeConfig).displayName;
            }
            else if (chargeConfig.GetType() == typeof(JsonEEPROMChargeConfig))
            {
                charge.Name = (chargeConfig as JsonEEPROMChargeConfig).displayName;
            }
            else if (chargeConfig.GetType() == typeof(JsonSDCardChargeConfig))
            {
                charge.Name = (chargeConfig as JsonSDCardChargeConfig).displayName;
            }
            else if (chargeConfig.GetType() == typeof(JsonH42ChargeConfig))
            {
                charge.Name = (chargeConfig as JsonH42ChargeConfig).displayName;
            }

            if (chargeConfig != null)
            {
                // This uses the values left after the mode check, so charges not in mode 1 get 0
                // columns and 0 rows.
                charge?.SetChargeColumnAndRowNumber(chargeConfig.columns, chargeConfig.rows);
            }

            if (charge != null)
            {
                // The flag is set for every extracted charge, whatever its config type.
                charge.IsImportedFromSDCard = true;
            }

            if (string.IsNullOrEmpty(charge?.Name))
            {
                // A charge with no name is shown under its GUID.
                charge.Name = charge.GUID;
            }

            if (project?.Charges != null && !string.IsNullOrEmpty(charge?.GUID))
            {
                // Null entries are skipped, and the charge is added only when no charge in the
                // project has the same GUID. A charge found by FindChargeByGuid above will
                // normally match here and not be added twice.
                var tempCharge = project.Charges.ToList()
                    .Where(elem => elem != null)
                    .Where(elem => elem.GUID == charge.GUID).FirstOrDefault();
                if (tempCharge == null)
                {
                    await (project?.AddNewBrarerixChargeAsync(charge));
                }                           

                tempCharge = null;
            }

            return charge;
        }
    }
}
