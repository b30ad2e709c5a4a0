/*
 * Report material: id, unit, reported flag and three description forms.
 */
namespace DraveLio.Interfaces.V1.Reports
{
    public interface IReportMaterial
    {
        string Description { get; set; }
        string DescriptionExtended { get; }
        string DescriptionShort { get; }
        int Id { get; set; }
        bool IsReported { get; set; }
        string Unit { get; set; }

        /// <summary>
        /// Inherited Object.Equals already satisfies this, so no custom equality is forced.
        /// </summary>
        bool Equals(object obj);

        string ToString();
    }
}
