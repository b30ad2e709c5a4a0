/*
 * Lets a sensor expose pressure compensation as a property that can be read and replaced.
 */
namespace DraveLio.Model.Sensors
{
    #region Interface"<ISensorWithDruckKompensation"

    public interface ISensorWithDruckKompensation
    {
        #region Properties

        APressureCompensation PressureCompensation { get; set; }

        #endregion Properties
    }

    #endregion Interface"<ISensorWithDruckKompensation"
}
