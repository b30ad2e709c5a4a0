using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.MessDaten;
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Material of a sensor probe; ESondeTyp gives its probe type.
    /// </summary>
    public interface IBrarerixMaterial
    {
        /// <summary>
        /// Delivered in OSCAR 027 - automatically updated => test
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Probe type of the material.
        /// </summary>
        ESondeTyp ESondeTyp { get; }

        /// <summary>
        /// Holds data members not known to this contract for round-trip serialization.
        /// </summary>
        ExtensionDataObject ExtensionData { get; set; }

        /// <summary>
        /// Material index next to Id and ObjectId; the three must not be confused.
        /// </summary>
        int BrarerixMatIdx { get; set; }

        int Id { get; set; }

        bool IsSelected { get; set; }

        /// <summary>
        /// These flags are read-only and are derived by the implementation.
        /// </summary>
        bool IsSorptionMaterial { get; }

        bool IsTranslatable { get; set; }

        bool IsVolumenStrom { get; }

        /// <summary>
        /// Measurement object of the material.
        /// </summary>
        string MessObject { get; set; }

        int ObjectId { get; set; }

        /// <summary>
        /// Probe and sort names of the material.
        /// </summary>
        string Sonde { get; set; }

        string Sorte { get; set; }

        /// <summary>
        /// Used for user manual overriding of sensor unit data
        /// For example for radon absorption, when it is found
        /// that data should be displayed in Bq/m instead of PCi/l
        /// this way we dont need to change neither app minimum and
        /// maximum view nor measurement unit context
        /// This functionality is optional and it is up to ClientApp
        /// to decide wheter to incicpral in Client App or not
        /// </summary>
        string Unit { get; set; }

        /// <summary>
        /// Series name depends on the measurement system passed in.
        /// </summary>
        string GetFriendlySeriesNameByGivenSensor(ESystemMeasurement currentUsedMeasurementSystem);
    }
}
