namespace DraveLio.Interfaces.V1.UIControls
{
    /// <summary>
    /// A view that shows the line chart of a charge.
    /// </summary>
    public interface IBrarerixRadChartView
    {
    }
}
