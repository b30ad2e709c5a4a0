/*
 * Converts materials between the BrarerixMaterial model and the GsMaterial DTO, copying the same
 * ten fields in each direction. Writing tags the DTO with the GsMaterial class name, and reading
 * rebuilds a model only when that tag matches, so both mappers rely on the same string.
 */
using DraveLio.Model;
using DraveLio.Repository.Converters;
using Newtonsoft.Json;

namespace DraveLio.Repository.V1
{
    /// <summary>
    /// Deserialisation of the abstract material goes through BrarerixMaterialConverter.
    /// </summary>
    [JsonConverter(typeof(BrarerixMaterialConverter))]
    public abstract class AGsMaterial
    {
        public string? Description { set; get; }
        public int BrarerixMatIdx { set; get; }

        public string? BrarerixType { get; set; }

        public int Id { get; set; }

        public bool IsSelected { get; set; }

        public bool IsTranslatable { get; set; }

        public string? MessObject { get; set; }

        public int ObjectId
        {
            set;
            get;
        }

        public string? Sonde { set; get; }
        public string? Sorte { set; get; }
        public string? Unit { set; get; }

        /// <summary>
        /// Returns null for a null input and also when BrarerixType is not GsMaterial, so stored
        /// type names must match the class name.
        /// </summary>
        public static BrarerixMaterial? mapFromDtoToModelObject(AGsMaterial? material)
        {
            if (material == null) { return null; }
            BrarerixMaterial? output = null;
            // The comparison is case-sensitive; a null or different tag leaves output null.
            if (material.BrarerixType == typeof(GsMaterial).Name)
            {
                output = new BrarerixMaterial();
                // This field list must stay in step with mapFromDtoToModelObject's counterpart
                // below, which copies the same ten values.
                output.Description = material.Description;
                output.BrarerixMatIdx = material.BrarerixMatIdx;
                output.Id = material.Id;
                output.IsSelected = material.IsSelected;
                output.IsTranslatable = material.IsTranslatable;
                output.MessObject = material.MessObject;
                output.ObjectId = material.ObjectId;
                output.Sonde = material.Sonde;
                output.Sorte = material.Sorte;
                output.Unit = material.Unit;
            }

            return output;
        }

        /// <summary>
        /// The exact-type check excludes subclasses of BrarerixMaterial, which map to null.
        /// </summary>
        public static GsMaterial? mapFromModelObjectToDto(ABrarerixMaterial? material)
        {
            // The null check comes first because GetType cannot be called on null.
            if (material == null) { return null; }
            GsMaterial? output = null;
            if(material.GetType() == typeof(BrarerixMaterial))
            {
                output = new GsMaterial();
                output.BrarerixType = typeof(GsMaterial).Name;
                output.Description = material.Description;
                output.BrarerixMatIdx = material.BrarerixMatIdx;
                output.Id = material.Id;
                output.IsSelected = material.IsSelected;
                output.IsTranslatable = material.IsTranslatable;
                output.MessObject = material.MessObject;
                output.ObjectId = material.ObjectId;
                output.Sonde = material.Sonde;
                output.Sorte = material.Sorte;
                output.Unit = material.Unit;
            }

            return output;
        }
    }

    /// <summary>
    /// The only concrete material DTO; its name is both the tag written and the value checked on
    /// reading.
    /// </summary>
    public class GsMaterial : AGsMaterial
    {

        /// <summary>
        /// Equals the BrarerixType value both mappers use.
        /// </summary>
        public const string ObjectTypeName = nameof(GsMaterial);
    }
}
