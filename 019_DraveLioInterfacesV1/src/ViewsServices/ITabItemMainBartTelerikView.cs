namespace DraveLio.Interfaces.V1.ViewsServices
{
    /// <summary>
    /// The tab item that shows the bar charts (histograms) of the selected charge.
    /// </summary>
    public interface ITabItemMainBartTelerikView
    {
    }
}
