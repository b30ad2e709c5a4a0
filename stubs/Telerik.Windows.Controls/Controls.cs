// Stands in for Telerik UI for WPF, namespace Telerik.Windows.Controls: the busy indicator, buttons,
// combo box, date picker, grid view, cartesian chart and legend that the views use, as plain WPF
// controls with the members the parts call.
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Legend;

namespace Telerik.Windows.Controls
{
    /// <summary>Content that shows a wait cursor while <see cref="IsBusy"/> is set.</summary>
    public class RadBusyIndicator : ContentControl
    {
        private bool isBusy;

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                isBusy = value;
                Cursor = value ? Cursors.Wait : null;
            }
        }

        public object BusyContent { get; set; }

        public bool IsIndeterminate { get; set; }
    }

    public class RadButton : Button
    {
    }

    /// <summary>A button that opens its <see cref="DropDownContent"/> in a popup below itself.</summary>
    public class RadDropDownButton : RadButton
    {
        private readonly Popup popup;

        public RadDropDownButton()
        {
            popup = new Popup { PlacementTarget = this, Placement = PlacementMode.Bottom, StaysOpen = false };
        }

        public object DropDownContent { get; set; }

        protected override void OnClick()
        {
            base.OnClick();
            if (popup.Child == null)
            {
                popup.Child = new Border
                {
                    Background = SystemColors.ControlBrush,
                    BorderBrush = SystemColors.ActiveBorderBrush,
                    BorderThickness = new Thickness(1),
                    Child = new ContentPresenter { Content = DropDownContent },
                };
            }

            popup.IsOpen = !popup.IsOpen;
        }
    }

    /// <summary>Combo box that, with <see cref="AllowMultipleSelection"/>, toggles each picked item in <see cref="SelectedItems"/>.</summary>
    public class RadComboBox : ComboBox
    {
        public bool AllowMultipleSelection { get; set; }

        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!AllowMultipleSelection)
            {
                return;
            }

            foreach (var item in e.AddedItems)
            {
                if (!SelectedItems.Remove(item))
                {
                    SelectedItems.Add(item);
                }
            }
        }
    }

    public enum InputMode
    {
        DatePicker,
    }

    /// <summary>Date picker that reports a changed date as <see cref="SelectionChanged"/>.</summary>
    public class RadDateTimePicker : DatePicker
    {
        public event SelectionChangedEventHandler SelectionChanged;

        public InputMode InputMode { get; set; }

        protected override void OnSelectedDateChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectedDateChanged(e);
            SelectionChanged?.Invoke(this, e);
        }
    }

    public delegate void RadSelectionChangedEventHandler(object sender, RadSelectionChangedEventArgs e);

    public class RadSelectionChangedEventArgs : SelectionChangedEventArgs
    {
        public RadSelectionChangedEventArgs(RoutedEvent id, IList removedItems, IList addedItems)
            : base(id, removedItems, addedItems)
        {
        }
    }

    public enum GridViewLengthUnitType
    {
        Auto,
        Star,
    }

    /// <summary>Column width; converts to the WPF grid's <see cref="DataGridLength"/>.</summary>
    public struct GridViewLength
    {
        private readonly double value;

        private readonly GridViewLengthUnitType unitType;

        public GridViewLength(double value, GridViewLengthUnitType unitType)
        {
            this.value = value;
            this.unitType = unitType;
        }

        public static implicit operator DataGridLength(GridViewLength length)
        {
            return new DataGridLength(length.value,
                length.unitType == GridViewLengthUnitType.Auto ? DataGridLengthUnitType.Auto : DataGridLengthUnitType.Star);
        }
    }

    /// <summary>A text column bound to <see cref="DataMemberBinding"/>; the format applies to that binding.</summary>
    public class GridViewDataColumn : DataGridTextColumn
    {
        public string Name { get; set; }

        public object Tag { get; set; }

        public System.Type DataType { get; set; }

        public bool IsFilterable { get; set; }

        public BindingBase DataMemberBinding
        {
            get => Binding;
            set => Binding = value;
        }

        public bool IsSortable
        {
            get => CanUserSort;
            set => CanUserSort = value;
        }

        public bool IsVisible
        {
            get => Visibility == Visibility.Visible;
            set => Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        public string DataFormatString
        {
            get => (Binding as Binding)?.StringFormat;
            set
            {
                if (Binding is Binding binding)
                {
                    binding.StringFormat = value;
                }
            }
        }
    }

    /// <summary>The WPF data grid with the grid view's extra settings; a new items source raises <see cref="DataLoading"/>.</summary>
    public class RadGridView : DataGrid
    {
        public event System.EventHandler<GridViewDataLoadingEventArgs> DataLoading;

        public bool ShowGroupPanel { get; set; }

        public bool IsFilteringAllowed { get; set; }

        public bool IsBusy { get; set; }

        public bool CanUserInsertRows
        {
            get => CanUserAddRows;
            set => CanUserAddRows = value;
        }

        public bool ShowColumnHeaders
        {
            get => HeadersVisibility.HasFlag(DataGridHeadersVisibility.Column);
            set => HeadersVisibility = value
                ? HeadersVisibility | DataGridHeadersVisibility.Column
                : HeadersVisibility & ~DataGridHeadersVisibility.Column;
        }

        public System.Windows.Media.Brush AlternateRowBackground
        {
            get => AlternatingRowBackground;
            set => AlternatingRowBackground = value;
        }

        public new GridViewRowDetailsVisibilityMode RowDetailsVisibilityMode
        {
            get => (GridViewRowDetailsVisibilityMode)base.RowDetailsVisibilityMode;
            set => base.RowDetailsVisibilityMode = (DataGridRowDetailsVisibilityMode)value;
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            DataLoading?.Invoke(this, new GridViewDataLoadingEventArgs());
            base.OnItemsSourceChanged(oldValue, newValue);
        }
    }

    public static class ExportExtensions
    {
        /// <summary>Writes the grid's rows as an HTML table, reading each bound column's path from every item.</summary>
        public static string ToHtml(this RadGridView grid, bool showColumnHeaders)
        {
            var html = new StringBuilder("<table>");
            if (showColumnHeaders)
            {
                html.Append("<tr>");
                foreach (var column in grid.Columns)
                {
                    html.Append("<th>").Append(WebUtility.HtmlEncode(column.Header?.ToString())).Append("</th>");
                }

                html.Append("</tr>");
            }

            foreach (var item in grid.Items)
            {
                if (item == CollectionView.NewItemPlaceholder)
                {
                    continue;
                }

                html.Append("<tr>");
                var properties = TypeDescriptor.GetProperties(item);
                foreach (var column in grid.Columns)
                {
                    var path = ((column as DataGridBoundColumn)?.Binding as Binding)?.Path?.Path;
                    var value = path == null ? null : properties[path]?.GetValue(item);
                    html.Append("<td>").Append(WebUtility.HtmlEncode(value?.ToString())).Append("</td>");
                }

                html.Append("</tr>");
            }

            return html.Append("</table>").ToString();
        }
    }

    /// <summary>
    /// Holds the axes, grid, series, annotations and behaviours the chart views set, and lists a legend
    /// item for each series with legend settings; draws nothing.
    /// </summary>
    [ContentProperty(nameof(Series))]
    public class RadCartesianChart : Control
    {
        public RadCartesianChart()
        {
            Series.CollectionChanged += (sender, e) =>
            {
                foreach (CartesianSeries series in e.NewItems ?? new CartesianSeries[0])
                {
                    series.Chart = this;
                }

                UpdateLegendItems();
            };
        }

        public CartesianAxis HorizontalAxis { get; set; }

        public CartesianAxis VerticalAxis { get; set; }

        public CartesianChartGrid Grid { get; set; }

        public ObservableCollection<CartesianSeries> Series { get; } = new ObservableCollection<CartesianSeries>();

        public LegendItemCollection LegendItems { get; } = new LegendItemCollection();

        public ObservableCollection<CartesianChartAnnotation> Annotations { get; } = new ObservableCollection<CartesianChartAnnotation>();

        public ObservableCollection<ChartBehavior> Behaviors { get; } = new ObservableCollection<ChartBehavior>();

        public Size Zoom { get; set; } = new Size(1, 1);

        public Point PanOffset { get; set; }

        public Telerik.Windows.Controls.ChartView.ChartPalette Palette { get; set; }

        internal void UpdateLegendItems()
        {
            LegendItems.Clear();
            foreach (var series in Series)
            {
                if (series.LegendSettings != null)
                {
                    LegendItems.Add(new LegendItem { Title = series.LegendSettings.Title });
                }
            }
        }
    }

    /// <summary>Lists legend items; each shows as its title, with the item as the text's data context.</summary>
    public class RadLegend : ItemsControl
    {
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(
            nameof(Items), typeof(LegendItemCollection), typeof(RadLegend),
            new PropertyMetadata(null, (d, e) => ((RadLegend)d).ItemsSource = (LegendItemCollection)e.NewValue));

        public RadLegend()
        {
            Items = new LegendItemCollection();
        }

        public new LegendItemCollection Items
        {
            get => (LegendItemCollection)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }
    }
}
