using System.Drawing;

namespace DraveLio.Model.ColorChartModel
{
    /// <summary>
    /// Colour of one chart series; IsBorderColorSelected marks a palette colour as in use.
    /// </summary>
    public class LineSeriesColor
    {
        public Color Color { get; set; }

        public bool IsBorderColorSelected { get; set; }
    }
}
