using System.Collections;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// A line type of the chart (line, fast line, step line, area) as an item of the line type
    /// choices.
    /// </summary>
    public class ChartLineCategory : BindableBase
    {
        private bool m_isSelected;

        public ChartLineCategory(EChartSeriesType lineType, string name)
        {
            LineType = lineType;
            Name = name;
        }

        public EChartSeriesType LineType { get; }

        public string Name { get; }

        public bool IsSelected
        {
            get { return m_isSelected; }
            set { SetProperty(ref m_isSelected, value); }
        }

        /// <summary>
        /// Marks the given item as the only selected one of the items.
        /// </summary>
        public static void SetMenuItemAsSelected(ChartLineCategory selectedItem, IEnumerable items)
        {
            if (items == null)
            {
                return;
            }
            foreach (var item in items)
            {
                if (item is ChartLineCategory category)
                {
                    category.IsSelected = ReferenceEquals(category, selectedItem);
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
