/*
 * Converts measurement-object images between the AMessObjectImage model and a JSON DTO holding
 * column count, row count and image path. Single images map through mapperImageObject and
 * MapToImagesReverse, and the list methods apply these to each element, so the charge mappers can
 * convert whole image collections.
 */
using DraveLio.Model;
using DraveLio.Repository.Converters;
using Newtonsoft.Json;
using System.Collections.ObjectModel;

#nullable enable
namespace DraveLio.Repository.V1
{
    /// <summary>
    /// Deserialisation of the abstract image goes through BrarerixMessObjectConverter.
    /// </summary>
    [JsonConverter(typeof(BrarerixMessObjectConverter))]
    public abstract class AGsMessObjectImage
    {


        /// <summary>
        /// ColumnCount, ImagePath and RowCount have fixed JSON keys, while BrarerixType has none
        /// and is stored under its property name.
        /// </summary>
        [JsonProperty(PropertyName = "ColumnCount")]
        public virtual int ColumnCount { get; set; }

        public string? BrarerixType { get; set; }

        [JsonProperty(PropertyName = "ImagePath")]
        public string? ImagePath { get; set; }

        [JsonProperty(PropertyName = "RowCount")]
        public virtual int RowCount { get; set; }


        /// <summary>
        /// Every non-null image is written as a GsMessObjectImage, whatever the model's runtime
        /// type.
        /// </summary>
        public static AGsMessObjectImage? mapperImageObject(AMessObjectImage? input)
        {
            if (input == null) return null;
            return new GsMessObjectImage()
            {
                BrarerixType = typeof(GsMessObjectImage).Name,
                ColumnCount = input.ColumnCount,
                ImagePath = input.ImagePath,
                RowCount = input.RowCount
            };
        }


        /// <summary>
        /// An unknown BrarerixType still gives a MessObjectImage, left with default values instead
        /// of null.
        /// </summary>
        public static MessObjectImage? MapToImagesReverse(AGsMessObjectImage? image)
        {
            if (image == null) return null;
            MessObjectImage output = new MessObjectImage();
            // A null tag also fails this test, giving an image with zero counts and no path.
            if(image.BrarerixType == typeof(GsMessObjectImage).Name)
            {
                output.ColumnCount = image.ColumnCount;
                output.RowCount = image.RowCount;
                output.ImagePath = image.ImagePath;
            }


            return output;
        }

        /// <summary>
        /// A null list gives an empty collection, and a null element stays null because
        /// MapToImagesReverse returns null for it.
        /// </summary>
        public static ObservableCollection<AMessObjectImage> MapToListImagesResourcesReverse(ObservableCollection<AGsMessObjectImage>? listeOfImageResources)
        {
            ObservableCollection<AMessObjectImage> output = new ObservableCollection<AMessObjectImage>();
            if (listeOfImageResources == null) return output;

            foreach (AGsMessObjectImage AGsMessObjectImage in listeOfImageResources)
            {
                output.Add(MapToImagesReverse(AGsMessObjectImage));
            }


            return output;
        }

        /// <summary>
        /// The list has no null check, so callers must pass a non-null collection; null elements
        /// become null entries.
        /// </summary>
        internal static ObservableCollection<AGsMessObjectImage> mapperImageListImages(ObservableCollection<AMessObjectImage> listeOfImageResources)
        {
            ObservableCollection<AGsMessObjectImage> result = new ObservableCollection<AGsMessObjectImage>();
            foreach (AMessObjectImage mObj in listeOfImageResources)
            {
                result.Add(AGsMessObjectImage.mapperImageObject(mObj));
            }
            return result;
        }
    }

    public class GsMessObjectImage : AGsMessObjectImage
    {

        /// <summary>
        /// Equals the tag value both image mappers use.
        /// </summary>
        public const string ObjectTypeName = nameof(GsMessObjectImage);

    }
}
