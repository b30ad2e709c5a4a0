// Stands in for OxyPlot.Wpf.Series and OxyPlot.Wpf.BoxPlotSeries: series elements of a Plot whose
// ItemsSource feeds the OxyPlot.Core series of the plot's model.
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace OxyPlot.Wpf
{
    public abstract class Series : ItemsControl
    {
        internal Plot Plot { get; set; }

        internal abstract OxyPlot.Series.Series CreateModel();

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            Plot?.InvalidatePlot();
        }
    }

    public class BoxPlotSeries : Series
    {
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register(
            nameof(Fill), typeof(Color), typeof(BoxPlotSeries),
            new PropertyMetadata(Colors.LightBlue, (d, e) => ((BoxPlotSeries)d).Plot?.InvalidatePlot()));

        public Color Fill
        {
            get => (Color)GetValue(FillProperty);
            set => SetValue(FillProperty, value);
        }

        internal override OxyPlot.Series.Series CreateModel()
        {
            var series = new OxyPlot.Series.BoxPlotSeries { Fill = OxyColor.FromArgb(Fill.A, Fill.R, Fill.G, Fill.B) };
            foreach (var item in Items.OfType<OxyPlot.Series.BoxPlotItem>())
            {
                series.Items.Add(item);
            }
            return series;
        }
    }
}
