/*
 * Holds string keys and a few fixed values for app settings: the constants between the settings
 * markers are mostly keys whose text equals the constant's own name, beside an empty-string
 * constant and an integer cap on x-axis labels. One value above the markers is a mutable static
 * string rather than a const.
 */
namespace DraveLio.Interfaces.V1
{
    public class AppConstantSettings
    {
        /// <summary>
        /// Unlike the others this is a static field, not a const, so code can reassign it at
        /// runtime, and other assemblies read its current value rather than a compiled-in copy.
        /// </summary>
        public static string DRAVELIO_PRO_UPDATE = "dravelioupgradecheckupdate";
        public const string ISPROJECTMETADATATABPANELVISIBLE = "ISPROJECTMETADATATABPANELVISIBLE";


        // SETTNGS START
        public const string TEMPERATURNACHKOMMASTELLEN = "TEMPERATURNACHKOMMASTELLEN";
        public const string HUMIDITYNACHKOMMASTELLEN = "HUMIDITYNACHKOMMASTELLEN";
        public const string PRESSURENACHKOMMASTELLEN = "PRESSURENACHKOMMASTELLEN";
        public const string WASSERAKTIVITAETNACHKOMMASTELLEN = "WASSERAKTIVITAETNACHKOMMASTELLEN";
        public const string AIRVELOCITYNACHKOMMASTELLEN = "AIRVELOCITYNACHKOMMASTELLEN";
        public const string ABSOLUTEHUMIDITYKOMMASTELLEN = "ABSOLUTEHUMIDITYKOMMASTELLEN";
        public const int MAX_COUNT_XLABELS = 15;
        public const string ENTHALPIEKOMMASTELLEN = "ENTHALPIEKOMMASTELLEN";
        public const string EMISSIONSFACTOR = "EMISSIONSFACTOR";
        public const string VOLUMENSTROMNACHKOMMASTELLEN = "VOLUMENSTROMNACHKOMMASTELLEN";
        public const string ANDERE_UNIT = "";
        public const string DIGIT = "DIGIT";

        // SETTNGS END
    }
}
