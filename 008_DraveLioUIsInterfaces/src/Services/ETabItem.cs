namespace DraveLio.UIs.Interfaces.Services
{
    /// <summary>
    /// The tabs of the raster measurement window, in their order in its tab control; the value is
    /// the tab index.
    /// </summary>
    public enum ETabItem
    {
        ReportViewDetails = 0,
        BarChartView = 1,
        ChargeListImagesView = 2,
        ReportViewSummary = 3,
    }
}
