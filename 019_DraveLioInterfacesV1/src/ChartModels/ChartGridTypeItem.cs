namespace DraveLio.Interfaces.V1.ChartModels
{
    /// <summary>
    /// A grid display choice (no grid, grid lines 01 to 03) of the chart toolbar's grid menu.
    /// </summary>
    public class ChartGridTypeItem : ChartMenuItem
    {
        public EChartGridMenuType GridType { get; set; }
    }
}
