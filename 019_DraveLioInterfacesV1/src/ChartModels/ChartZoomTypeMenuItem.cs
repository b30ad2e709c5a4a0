using System.Collections;

namespace DraveLio.Interfaces.V1.ChartModels
{
    /// <summary>
    /// A zoom choice (no zoom, X, Y, both axes, reset) of the chart toolbar's zoom menu.
    /// </summary>
    public class ChartZoomTypeMenuItem : ChartMenuItem
    {
        public EChartZoomCategory ZoomType { get; set; }

        /// <summary>
        /// Marks the given item as the only selected one of the items.
        /// </summary>
        public static void SetMenuItemAsSelected(ChartZoomTypeMenuItem selectedItem, IEnumerable items)
        {
            if (items == null)
            {
                return;
            }
            foreach (var item in items)
            {
                if (item is ChartZoomTypeMenuItem zoomItem)
                {
                    zoomItem.IsSelected = ReferenceEquals(zoomItem, selectedItem);
                }
            }
        }
    }
}
