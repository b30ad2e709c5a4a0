using System.Collections;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1.ChartModels
{
    /// <summary>
    /// An entry of a chart's context menu (strip lines, legend, track ball …), identified by Key.
    /// </summary>
    public class ChartMenuItem : BindableBase, IBrarerixChartMenuItem
    {
        private string m_content;
        private string m_subContent;
        private string m_imagePath;
        private bool m_isSelected;

        /// <summary>
        /// Identifies the chart option the item switches.
        /// </summary>
        public string Key { get; set; }

        public string Content
        {
            get { return m_content; }
            set { SetProperty(ref m_content, value); }
        }

        public string SubContent
        {
            get { return m_subContent; }
            set { SetProperty(ref m_subContent, value); }
        }

        public string ImagePath
        {
            get { return m_imagePath; }
            set { SetProperty(ref m_imagePath, value); }
        }

        public bool IsSelected
        {
            get { return m_isSelected; }
            set { SetProperty(ref m_isSelected, value); }
        }

        /// <summary>
        /// Marks the given item as the only selected one of the items.
        /// </summary>
        public static void SetMenuItemAsSelected(ChartMenuItem selectedItem, IEnumerable items)
        {
            if (items == null)
            {
                return;
            }
            foreach (var item in items)
            {
                if (item is ChartMenuItem menuItem)
                {
                    menuItem.IsSelected = ReferenceEquals(menuItem, selectedItem);
                }
            }
        }
    }
}
