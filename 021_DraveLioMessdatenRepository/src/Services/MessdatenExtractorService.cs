/*
 * Reads a charge configuration from the JSON header of a measurement file and turns it into a
 * charge on a project. ExtractJsonConfigData picks the config type from the project's runtime type
 * and normalizes the GUID. The async path then uses that GUID to find an existing charge or create
 * one, copies the config into it and returns it. A missing file or an unread config yields null.
 */
namespace DraveLio.Messdaten.Repository.Services;

using System;
using System.IO;
using System.Linq;
using Model;
using Model.Projects;
using Model.Projects.BlueDevices;
using Interfaces.V1.Model;
using Interfaces.V1.JSON;
using Interfaces.V1.Services;
using Interfaces.V1.Utilities;
using System.Threading.Tasks;

public class MessdatenExtractorService : IMessdatenExtractorService
{
    public AJsonChargeConfig ExtractJsonConfigData(IBrarerixProject brarerixProject, string fileNameAbsolut)
    {
        // A missing file returns null, which later makes the charge lookup return null without
        // touching the project.
        if (!File.Exists(fileNameAbsolut))
        {
                return null;
        }
        string jsonString;
        // The method's return value is discarded; only the JSON text delivered through the out
        // parameter is used.
        SerializerUtils.GetIndexAtWhichTheFileHeaderBeginn(fileNameAbsolut, out jsonString);
            
        var project = brarerixProject as ABrarerixProject;
        
        AJsonChargeConfig jsonConfigData = null;
        // The first matching type wins. A null project, or one that is not an ABrarerixProject,
        // falls through to the final else and uses the same config type as the SD-card case.
        if (project is BrarerixEEPromProject)
        {
            jsonConfigData = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.BrarerixJsonEEpromChargeConfigType, jsonString);
        }
        else if (project is BrarerixSDCardProject)
        {
            jsonConfigData = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.BrarerixJsonChargeConfigType, jsonString);
        }
        else if (project is BrarerixLogProject)
        {
            jsonConfigData = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.BrarerixJsonLogChargeConfigType, jsonString);
        }
        else if (project is BrarerixGraphProject)
        {
            jsonConfigData = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.BrarerixJsonGraphChargeConfigType, jsonString);
        }
        else if (project is ABlueSeriesProject)
        {
            jsonConfigData = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.AJsonBlueChargeConfigType, jsonString);
        }
        else
        {
            jsonConfigData = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.BrarerixJsonChargeConfigType, jsonString);
        }
        // The null-conditional check covers a null config. The normalized GUID is the one later
        // compared against existing charges.
        if (!String.IsNullOrEmpty(jsonConfigData?.GUID))
        {
            jsonConfigData.GUID = GuidUtilsRemoveDot.GetFormattedGuid(jsonConfigData.GUID);
        }
        return jsonConfigData;
    }
        
    public Task<IBrarerixCharge> ExtractChargeJsonConfigContentAsync(IBrarerixProject project, string jsonConfigFileNameAbsolut)
    {
        var chargeConfig = ExtractJsonConfigData(project, jsonConfigFileNameAbsolut);
        // A project that is not an ABrarerixProject arrives as null and fails only when a config
        // was actually read.
        return ExtractBrarerixChargeFromJsonConfigContentAsync(project as ABrarerixProject, chargeConfig);
    }

    private async Task<IBrarerixCharge> ExtractBrarerixChargeFromJsonConfigContentAsync(ABrarerixProject project, AJsonChargeConfig chargeConfig)
    {
        if (chargeConfig != null)
        {
            var tmpCharge = await project.GetAllCharges();
            // SingleOrDefault throws if two charges share the GUID. The match is an exact string
            // comparison with the normalized GUID.
            var charge = tmpCharge.SingleOrDefault(elem => elem.GUID == chargeConfig.GUID);
            if (charge == null)
            {
                charge = await project.CreateAndAddNewCharge(chargeConfig.GUID, chargeConfig.GUIDChargenVorlage,
                    chargeConfig.ChargeDescription, chargeConfig.InverseVoltageEnabled);
            }
            else
            {
                // Updates an existing charge in place and re-links it to this project.
                charge.GUIDChargenVorlage= chargeConfig.GUIDChargenVorlage;
                charge.ChargeDescription = chargeConfig.ChargeDescription;
                charge.InverseVoltageEnabled = chargeConfig.InverseVoltageEnabled;
                charge.BrarerixProject = project;   
            }
            
            // Runs for both new and updated charges, so the config data is applied either way.
            await charge.FillNewChargeWithConfigData(chargeConfig);
            return charge;
        }
        return null;
    }
}
