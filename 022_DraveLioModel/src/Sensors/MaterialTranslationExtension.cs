/*
 * Extension method that turns a BrarerixMaterial's MessObject code into display text for the
 * culture codes "en", "de" and "fr". For any other culture code it returns MessObject unchanged.
 * Each culture code has its own private handler. Each handler maps "bau" and "holz", compared
 * after lowercasing, to resource texts and everything else to the other-objects text. Any
 * exception is logged, and the value assigned so far is returned.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using System;

namespace DraveLio.Model.Sensors
{
    public static class MaterialTranslationExtension
    {
        /// <summary>
        /// returns the translation of the measure object
        /// </summary>
        public static string TranslationMeasureObject(this BrarerixMaterial material, string cultureInfo)
        {
            // This stays empty only if reading MessObject throws, for example for a null material.
            string translation = "";
            try
            {
                // The raw code is preset, so an unmatched culture such as "en-US" or "it" returns
                // MessObject itself. A later exception also leaves this value in place.
                translation = material.MessObject;
                // The match is exact after lowercasing: "EN" matches, but "en-GB" does not. A null
                // cultureInfo throws here, and the catch then returns the preset MessObject.
                if (cultureInfo.ToLower() == "en")
                {
                    translation = HandleMaterialEnglish(material);
                }
                else if (cultureInfo.ToLower() == "de")
                {
                    translation = HandleMaterialDeutsch(material);
                }
                else if (cultureInfo.ToLower() == "fr")
                {
                    translation = HandleMaterialFrench(material);
                }
            }
            catch (Exception e)
            {
                // The exception is logged but not rethrown, so the caller only sees the returned
                // string.
                BrarerixLogger.LogBook.LogEntry("material_translation(2020(CAC40)", e, "");
            }
            return translation;
        }

        /// <summary>
        /// Handle the german for the measure object
        /// </summary>
        /// <param name="material">BrarerixMaterial</param>
        private static string HandleMaterialDeutsch(BrarerixMaterial material)
        {
            // The default covers every code that is not "bau" or "holz". For example, "Alle" or an
            // empty string both get the other-objects text.
            string strMessObjekt = Resources.TextMaterialOtherMeasurementObjects;
            // A null MessObject throws here, and the caller's catch returns the preset value,
            // which is null.
            if (material.MessObject.ToLower().Equals("bau"))
            {
                strMessObjekt = Resources.TextMaterialConstructionMaterials;
            }
            else if (material.MessObject.ToLower().Equals("holz"))
            {
                strMessObjekt = Resources.TextMaterialWoodMaterials;
            }
            else if (material.MessObject.ToLower().Equals("alle"))
            {
                strMessObjekt = Resources.TextMaterialOtherMeasurementObjects;
            }

            return strMessObjekt;
        }

        /// <summary>
        /// Handle the english for the measure object
        /// </summary>
        /// <param name="material">BrarerixMaterial</param>
        private static string HandleMaterialEnglish(BrarerixMaterial material)
        {
            // The mapping matches the German handler. The language of the returned text is
            // whatever Resources supplies, because no culture is passed to it from here.
            string strMessObjekt = Resources.TextMaterialOtherMeasurementObjects;
            if (material.MessObject.ToLower().Equals("bau"))
            {
                strMessObjekt = Resources.TextMaterialConstructionMaterials;
            }
            else if (material.MessObject.ToLower().Equals("holz"))
            {
                strMessObjekt = Resources.TextMaterialWoodMaterials;
            }
            else if (material.MessObject.ToLower().Equals("alle"))
            {
                strMessObjekt = Resources.TextMaterialOtherMeasurementObjects;
            }

            return strMessObjekt;
        }

        /// <summary>
        /// Handle the french for the measure object
        /// </summary>
        /// <param name="material">BrarerixMaterial</param>
        private static string HandleMaterialFrench(BrarerixMaterial material)
        {
            // This is the same mapping again, so a change to the codes has to be made in all three
            // handlers to keep the cultures consistent.
            string strMessObjekt = Resources.TextMaterialOtherMeasurementObjects;
            if (material.MessObject.ToLower().Equals("bau"))
            {
                strMessObjekt = Resources.TextMaterialConstructionMaterials;
            }
            else if (material.MessObject.ToLower().Equals("holz"))
            {
                strMessObjekt = Resources.TextMaterialWoodMaterials;
            }
            else if (material.MessObject.ToLower().Equals("alle"))
            {
                strMessObjekt = Resources.TextMaterialOtherMeasurementObjects;
            }

            return strMessObjekt;
        }
    }
}
