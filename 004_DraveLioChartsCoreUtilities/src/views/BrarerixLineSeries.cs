/*
 * Line chart series that keeps a reference to the measurement series it draws. Its constructor
 * picks the renderer: Direct2D when a hardware device is available, otherwise bitmap rendering,
 * with default visuals batched in both cases.
 */
using DraveLio.Model;

using Telerik.Windows.Controls.ChartView;

namespace DraveLio.Charts.Core.Utilities.views
{
    public class BrarerixLineSeries : LineSeries, IBrarerixSeries
    {
        public BrarerixLineSeries()
        {
            if (Telerik.Windows.Controls.ChartView.Direct2DRenderOptions.IsHardwareDeviceAvailable())
            {
                base.RenderOptions = new Direct2DRenderOptions()
                {
                    DefaultVisualsRenderMode = DefaultVisualsRenderMode.Batch
                };
            }
            else
            {
                base.RenderOptions = new BitmapRenderOptions()
                {
                    DefaultVisualsRenderMode = DefaultVisualsRenderMode.Batch
                };
            }

        }
        public  ABrarerixMessReihe MessReihe { get; set; }
    }
}
