// Stands in for Telerik UI for WPF, namespace Telerik.Windows.Controls.Legend: the legend items a
// chart lists.
using System.Collections.ObjectModel;

namespace Telerik.Windows.Controls.Legend
{
    public class LegendItem
    {
        public string Title { get; internal set; }

        /// <summary>The legend shows an item as its title.</summary>
        public override string ToString()
        {
            return Title;
        }
    }

    public class LegendItemCollection : ObservableCollection<LegendItem>
    {
    }
}
