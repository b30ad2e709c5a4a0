/*
 * Converts language entries between the BrarerixLanguage model and GsLanguage, a JSON form whose
 * three properties are stored under fixed keys through JsonProperty. Both mapping methods return
 * null for null input and otherwise copy CultureName, LanguageID and ImagePath one to one; the
 * reverse path builds the model with false passed to its constructor.
 */
using DraveLio.Model.Utilities;
using Newtonsoft.Json;

#nullable enable
namespace DraveLio.Repository
{
    public class GsLanguage
    {
        [JsonProperty(PropertyName = "CultureName")]
        public string? CultureName { get; set; }

        [JsonProperty(PropertyName = "ImagePath")]
        public string? ImagePath {  get; set; }

        [JsonProperty(PropertyName = "LanguageID")]
        public string? LanguageID { get; set; }

        public static GsLanguage? mapToModelObject(BrarerixLanguage? language)
        {
            if (language == null) { return null; }
            return new GsLanguage()
            {
                CultureName = language.CultureName,
                LanguageID = language.LanguageID,
                ImagePath = language.ImagePath
            };
        }

        public static BrarerixLanguage? mapToModelObjectInverse(GsLanguage? language)
        {
            if (language == null) { return null; }
            return new BrarerixLanguage(false)
            {
                CultureName = language.CultureName,
                LanguageID = language.LanguageID,
                ImagePath = language.ImagePath
            };
        }
    }
}
