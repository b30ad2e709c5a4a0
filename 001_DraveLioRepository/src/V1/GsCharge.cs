/*
 * Converts measurement charges between the ABrarerixCharge model and a JSON form.
 * mapBrarerixCharge builds a GsCharge tagged with its class name in BrarerixType, copies the
 * scalar fields, and hands images to AGsMessObjectImage and sensors to AGsSensor.
 * mapBrarerixChargeReverse goes the other way and, for any non-null input, yields a BrarerixCharge
 * whatever the stored tag or ChargeType. The abstract base holds the stored fields, GsCharge adds
 * the ChargeType name, and the converter on the base picks the concrete type when reading.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model;
using DraveLio.Repository.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;

namespace DraveLio.Repository.V1
{
    /// <summary>
    /// Reading is routed through BrarerixChargeConverter so the abstract type can be turned into a
    /// concrete one on load.
    /// </summary>
    [JsonConverter(typeof(BrarerixChargeConverter))]
    public abstract class AGsCharge
    {


        /// <summary>
        /// The JSON key is fixed here, so renaming the property does not change the stored name.
        /// </summary>
        [JsonProperty(PropertyName = "ChargeResourceDisplayModel")]
        public virtual EChargeResourceDisplayMode ChargeResourceDisplayModel { get; set; }

        [JsonProperty(PropertyName = "CreationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// The stored key keeps the CurentUnitSystem spelling, and saved files depend on that exact
        /// text.
        /// </summary>
        [JsonProperty(PropertyName = "CurentUnitSystem")]
        public ESystemMeasurement CurentUnitSystem { get; set; }

        [JsonProperty(PropertyName = "Description")]
        public virtual string? Description { get; set; }

        [JsonProperty(PropertyName = "DocumentXaml")]
        public virtual string? DocumentXaml { get; set; }

        /// <summary>
        /// With no JsonProperty attribute, Newtonsoft.Json stores this under the property name
        /// itself; it holds the Gs class name that marks the concrete type.
        /// </summary>
        public string? BrarerixType { get; set; }

        [JsonProperty(PropertyName = "GUID")]
        public string? GUID { get; set; }

        [JsonProperty(PropertyName = "IsChargeSelected")]
        public virtual bool IsChargeSelected { get; set; }

        [JsonProperty(PropertyName = "IsCreatedByDraveLio")]
        public bool IsCreatedByDraveLio { get; set; }


        [JsonProperty(PropertyName = "IsImportedFromSDCard")]
        public bool IsImportedFromSDCard { get; set; }

        [JsonProperty(PropertyName = "ListeOfImageResources")]
        public ObservableCollection<AGsMessObjectImage> ListeOfImageResources { get; set; }


        [JsonProperty(PropertyName = "Name")]
        public string? Name { get; set; }

        [JsonProperty(PropertyName = "SelectedImageIndex")]
        public virtual int SelectedImageIndex { get; set; }

        [JsonProperty(PropertyName = "SelectedImageMessObjectBild")]
        public virtual AGsMessObjectImage? SelectedImageMessObjectBild { get; set; }

        /// <summary>
        /// Stored under SensorLeftScreen even though the property is named for the first channel;
        /// this key and property must stay paired for saved files to load.
        /// </summary>
        [JsonProperty(PropertyName = "SensorLeftScreen")]
        public AGsSensor? SensorFirstMessKanal { get; set; }

        /// <summary>
        /// Likewise stored under SensorRightScreen for the second channel.
        /// </summary>
        [JsonProperty(PropertyName = "SensorRightScreen")]
        public AGsSensor? SensorSecondMessKanal { get; set; }


        /// <summary>
        /// Only an exact BrarerixCharge or a subclass of it is mapped; any other charge type, or
        /// null, returns null.
        /// </summary>
        public static GsCharge? mapBrarerixCharge(ABrarerixCharge? input)
        {
            GsCharge? output = null;
            // The pattern test is false for null, so a null input skips the block and returns
            // null.
            if (input is BrarerixCharge)
            {
                output = new GsCharge();
                // The tag is the literal class name, which is the value readers compare against.
                output.BrarerixType = typeof(GsCharge).Name;
                // Records the model's runtime type name, which can differ from BrarerixCharge when
                // a subclass is saved.
                output.ChargeType = input.GetType().Name;
                output.Description = input.Description;
                output.DocumentXaml = input.DocumentXaml;
                output.IsImportedFromSDCard = input.IsImportedFromSDCard;
                output.IsChargeSelected = input.IsChargeSelected;
                output.IsCreatedByDraveLio = input.IsCreatedByDraveLio;
                output.GUID = input.GUID;
                output.ChargeResourceDisplayModel = input.ChargeResourceDisplayModel;
                output.CreationDate = input.CreationDateTime;
                output.CurentUnitSystem = input.CurentUnitSystem;
                output.Name = input.Name;
                output.SelectedImageIndex = input.SelectedImageIndex;
                // mapperImageListImages enumerates the list without a null check, so the model's
                // image list must be non-null here.
                output.ListeOfImageResources = AGsMessObjectImage.mapperImageListImages(input.ListeOfImageResources);
                output.SelectedImageMessObjectBild = AGsMessObjectImage.mapperImageObject(input.SelectedImageMessObjectBild);
                output.SensorFirstMessKanal = AGsSensor.mapToModel(input.SensorFirstMessKanal);
                output.SensorSecondMessKanal = AGsSensor.mapToModel(input.SensorSecondMessKanal);
            }
            return output;
        }

        /// <summary>
        /// Rebuilds a BrarerixCharge; SelectedImageIndex, SelectedImageMessObjectBild,
        /// ChargeResourceDisplayModel and CurentUnitSystem are not copied back here.
        /// </summary>
        public static ABrarerixCharge? mapBrarerixChargeReverse(AGsCharge? input)
        {

            if (input == null) return null;

            ASensor? sensor1 = AGsSensor.mapToModelReverse(input.SensorFirstMessKanal);
            ASensor? sensor2 = AGsSensor.mapToModelReverse(input.SensorSecondMessKanal);
            DateTime dateTime = input.CreationDate;



            // The DTO stores no measurement mode, so the constructor is given a mode cast from -1
            // rather than a stored value.
            EMeasMode enumEmpty = (EMeasMode)(-1);


            // The first constructor argument is null; the mapped sensors and the creation date are
            // the only stored values the constructor receives.
            ABrarerixCharge output = new BrarerixCharge(null, sensor1, sensor2, dateTime, enumEmpty);


            // After construction the sensors are mapped again and set through the axis setters,
            // first channel on the left axis and second on the right, matching the
            // SensorLeftScreen and SensorRightScreen keys.
            ASensor? sensorLeft = AGsSensor.mapToModelReverse(input.SensorFirstMessKanal);
            output.SetSensorOnLeftAxis(sensorLeft);
            ASensor? sensorRight = AGsSensor.mapToModelReverse(input.SensorSecondMessKanal);
            output.SetSensorOnRightAxis(sensorRight);


            output.Description = input.Description;
            output.DocumentXaml = input.DocumentXaml;
            output.IsImportedFromSDCard = input.IsImportedFromSDCard;
            output.Name = input.Name;
            output.GUID = input.GUID;
            output.IsChargeSelected = input.IsChargeSelected;
            output.IsCreatedByDraveLio = input.IsCreatedByDraveLio;
            // A null stored image list becomes an empty collection, because
            // MapToListImagesResourcesReverse returns an empty one for null.
            output.ListeOfImageResources = AGsMessObjectImage.MapToListImagesResourcesReverse(input.ListeOfImageResources);
            return output;
        }
    }


    /// <summary>
    /// Concrete stored charge, and the only type that mapBrarerixCharge creates.
    /// </summary>
    public class GsCharge : AGsCharge
    {


        /// <summary>
        /// Equals the tag value that mapBrarerixCharge writes into BrarerixType.
        /// </summary>
        public const string ObjectItem = nameof(GsCharge);


        /// <summary>
        /// Holds the model's runtime type name, for example BrarerixCharge;
        /// mapBrarerixChargeReverse does not read it.
        /// </summary>
        public string? ChargeType { get; set; }

    }
}
