// Stands in for OxyPlot.Wpf.Plot (XAML namespace http://oxyplot.org/wpf): the plot control of the
// box-plot tab. It keeps an OxyPlot.Core plot model built from its series; there is no renderer.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Markup;
using OxyPlot;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    [ContentProperty(nameof(Series))]
    public class Plot : Control
    {
        private readonly PlotModel model = new PlotModel();

        public Plot()
        {
            Series.CollectionChanged += (sender, e) =>
            {
                foreach (Series series in e.NewItems ?? new Series[0])
                {
                    series.Plot = this;
                    AddLogicalChild(series);
                }
                InvalidatePlot();
            };
        }

        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();

        /// <summary>The model as last built from the series.</summary>
        public PlotModel ActualModel => model;

        /// <summary>Rebuilds the model's series from the series and their items.</summary>
        public void InvalidatePlot()
        {
            model.Series.Clear();
            foreach (var series in Series)
            {
                model.Series.Add(series.CreateModel());
            }
            model.InvalidatePlot(true);
        }

        /// <summary>Returns every axis of the plot to its full range.</summary>
        public void ResetAllAxes()
        {
            model.ResetAllAxes();
            model.InvalidatePlot(false);
        }
    }
}
