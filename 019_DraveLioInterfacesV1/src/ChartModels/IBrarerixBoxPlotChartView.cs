/*
 * Declares the single member a box-plot chart view must provide.
 */
namespace DraveLio.Interfaces.V1.ChartModels
{
    public interface IBrarerixBoxPlotChartView
    {
        void InitBoxPlotsRefs();
    }
}
