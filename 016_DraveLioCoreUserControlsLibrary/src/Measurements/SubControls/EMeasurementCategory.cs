namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
    /// <summary>
    /// What a charge measures, one per tab of MainTabCtrlMeasurementSettings: wood moisture,
    /// construction-material moisture, air humidity.
    /// </summary>
    public enum EMeasurementCategory
    {
        Wood,
        ConstructionMaterial,
        AirHumidity,
    }
}
