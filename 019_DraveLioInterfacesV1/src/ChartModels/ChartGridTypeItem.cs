using System.Collections;

namespace DraveLio.Interfaces.V1.ChartModels
{
    /// <summary>
    /// A grid display choice (no grid, grid lines 01 to 03) of the chart toolbar's grid menu.
    /// </summary>
    public class ChartGridTypeItem : ChartMenuItem
    {
        public EChartGridMenuType GridType { get; set; }

        /// <summary>
        /// Marks the given item as the only selected one of the items.
        /// </summary>
        public static void SetMenuItemAsSelected(ChartGridTypeItem selectedItem, IEnumerable items)
        {
            if (items == null)
            {
                return;
            }
            foreach (var item in items)
            {
                if (item is ChartGridTypeItem gridItem)
                {
                    gridItem.IsSelected = ReferenceEquals(gridItem, selectedItem);
                }
            }
        }
    }
}
