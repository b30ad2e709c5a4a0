// Stands in for OxyPlot.Wpf.Plot (XAML namespace http://oxyplot.org/wpf): the plot control of the
// box-plot tab. It keeps an OxyPlot.Core plot model; there is no renderer.
using System.Windows.Controls;
using System.Windows.Markup;
using OxyPlot;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    public class Plot : Control
    {
        private readonly PlotModel model = new PlotModel();

        /// <summary>Returns every axis of the plot to its full range.</summary>
        public void ResetAllAxes()
        {
            model.ResetAllAxes();
            model.InvalidatePlot(false);
        }
    }
}
