/*
 * Holds a numeric range with Minimum, Maximum and TickFrequency for one MaterialId. Every member
 * carries Newtonsoft.Json's JsonIgnore.
 */
using Newtonsoft.Json;

namespace DraveLio.Interfaces.V1.Reports.Models
{
    public interface IValuesBoundary
    {
        #region PROPERTIES

        [JsonIgnore]
        int MaterialId { get; set; }


        [JsonIgnore]
        double Maximum { get; set; }


        [JsonIgnore]
        double Minimum { get; set; }


        [JsonIgnore]
        double TickFrequency { get; set; }

        #endregion
    }
}
