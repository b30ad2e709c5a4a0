using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DraveLio.Model.ColorChartModel
{
    /// <summary>
    /// Palette of the series colours of one charge: each series takes the next colour not in use.
    /// </summary>
    public class BrarerixChartColorFactory
    {
        private readonly List<LineSeriesColor> m_colors = new List<LineSeriesColor>
        {
            new LineSeriesColor { Color = Color.FromArgb(31, 119, 180) },
            new LineSeriesColor { Color = Color.FromArgb(214, 39, 40) },
            new LineSeriesColor { Color = Color.FromArgb(44, 160, 44) },
            new LineSeriesColor { Color = Color.FromArgb(255, 127, 14) },
            new LineSeriesColor { Color = Color.FromArgb(148, 103, 189) },
            new LineSeriesColor { Color = Color.FromArgb(140, 86, 75) },
            new LineSeriesColor { Color = Color.FromArgb(227, 119, 194) },
            new LineSeriesColor { Color = Color.FromArgb(127, 127, 127) },
            new LineSeriesColor { Color = Color.FromArgb(188, 189, 34) },
            new LineSeriesColor { Color = Color.FromArgb(23, 190, 207) },
        };

        public IReadOnlyList<LineSeriesColor> Colors => m_colors;

        /// <summary>
        /// The first colour not in use; when all are used, the palette starts over.
        /// </summary>
        public LineSeriesColor FindColorByGivenObject()
        {
            var color = m_colors.FirstOrDefault(item => !item.IsBorderColorSelected);
            if (color == null)
            {
                SetAllColorAsNonSelected();
                color = m_colors[0];
            }

            return color;
        }

        /// <summary>
        /// Marks the palette colour equal to the given one as in use.
        /// </summary>
        public void MarkAsSelected(LineSeriesColor lineSeriesColor)
        {
            var color = m_colors.FirstOrDefault(item => item.Color.ToArgb() == lineSeriesColor?.Color.ToArgb());
            if (color != null)
                color.IsBorderColorSelected = true;
        }

        public void SetAllColorAsNonSelected()
        {
            foreach (var color in m_colors)
            {
                color.IsBorderColorSelected = false;
            }
        }
    }
}
