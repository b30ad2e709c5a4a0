namespace DraveLio.Interfaces.V1.ChartModels
{
    /// <summary>
    /// A zoom choice (no zoom, X, Y, both axes, reset) of the chart toolbar's zoom menu.
    /// </summary>
    public class ChartZoomTypeMenuItem : ChartMenuItem
    {
        public EChartZoomCategory ZoomType { get; set; }
    }
}
