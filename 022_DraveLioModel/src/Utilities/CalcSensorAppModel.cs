namespace DraveLio.Model.Utilities
{
    /// <summary>
    /// Material ids of the values the program derives from a climate sensor's temperature (xx00),
    /// relative humidity (xx01) and pressure (xx02) columns. The blocks 17xx to 20xx are the same
    /// quantities at the sampling intervals in the names. The last two are the volume flows of the
    /// air flow probe (1630): Vx for a round duct (radius), Vs for a rectangular one (width, height).
    /// </summary>
    public enum CalcSensorAppModel
    {
        // absolute humidity
        HumidiAbsolut1703_100µs = 1703,
        HumidiAbsolut1803_1ms = 1803,
        HumidiAbsolut1903_10ms = 1903,
        HumidiAbsolut2003_100ms = 2003,

        // dew point
        Taupunkt1704_100µs = 1704,
        Taupunkt1804_1ms = 1804,
        Taupunkt1904_10ms = 1904,
        Taupunkt2004_100ms = 2004,

        // equilibrium moisture
        Ugl1705_100µs = 1705,
        Ugl1805_1ms = 1805,
        Ugl1905_10ms = 1905,
        Ugl2005_100ms = 2005,

        // water activity
        AW_Wert1706_100µs = 1706,
        AW_Wert1806_1ms = 1806,
        AW_Wert1906_10ms = 1906,
        AW_Wert2006_100ms = 2006,

        // wet-bulb temperature
        FeuchtKug1707_100µs = 1707,
        FeuchtKug1807_1ms = 1807,
        FeuchtKug1907_10ms = 1907,
        FeuchtKug2007_100ms = 2007,

        // enthalpy
        Enthalpie1708_100µs = 1708,
        Enthalpie1808_1ms = 1808,
        Enthalpie1908_10ms = 1908,
        Enthalpie2008_100ms = 2008,

        // humidity ratio
        HumidityRatio1709_100µs = 1709,
        HumidityRatio1809_1ms = 1809,
        HumidityRatio1909_10ms = 1909,
        HumidityRatio2009_100ms = 2009,
        VolumnenStromSensorVx = 1631,
        VolumnenStromSensorVs = 1632,
    }
}
