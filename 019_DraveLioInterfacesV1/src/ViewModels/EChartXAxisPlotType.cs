namespace DraveLio.Interfaces.V1.ViewModels
{
    /// <summary>
    /// What the horizontal axis of a project's line chart shows. The chart draws DateTime as a
    /// time axis and Counter as a categorical axis by index; ZEIT_ACHSE and KATEGORIALE_ACHSE, the
    /// names of the chart's context menu, are the same two values. The other members are the
    /// defaults the project types set.
    /// </summary>
    public enum EChartXAxisPlotType
    {
        DateTime = 0,
        Counter = 1,
        Standard,
        DateTimeOffset,
        SerialNumber,
        Linear,
        CountMinutes,
        TemperatureOnDateTimeIndex,
        TimeLine,
        MeasurementTime,
        RealDateTime,
        ByDateTime,
        ChargeIndex,
        ZEIT_ACHSE = DateTime,
        KATEGORIALE_ACHSE = Counter,
    }
}
