using System.Globalization;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace DraveLio.Core.Resources.Library.CustomTickBars
{
    /// <summary>
    /// Tick bar beside the colour scale of the grid views: draws the value of each tick
    /// (Minimum, Minimum + TickFrequency, … up to Maximum) in <see cref="FontSizeTickBar"/>.
    /// </summary>
    public class CustomTickBar : TickBar
    {
        public static readonly DependencyProperty FontSizeTickBarProperty = DependencyProperty.Register(
            nameof(FontSizeTickBar), typeof(double), typeof(CustomTickBar),
            new FrameworkPropertyMetadata(10.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double FontSizeTickBar
        {
            get => (double)GetValue(FontSizeTickBarProperty);
            set => SetValue(FontSizeTickBarProperty, value);
        }

        protected override void OnRender(DrawingContext dc)
        {
            var range = Maximum - Minimum;
            if (TickFrequency > 0 && range > 0)
            {
                var vertical = Placement == TickBarPlacement.Left || Placement == TickBarPlacement.Right;
                var length = (vertical ? ActualHeight : ActualWidth) - ReservedSpace;
                var pixelsPerUnit = length / range;

                for (var value = Minimum; value <= Maximum + TickFrequency / 1000; value += TickFrequency)
                {
                    var text = new FormattedText(value.ToString("0.#", CultureInfo.CurrentCulture),
                                                 CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                                 new Typeface("Verdana"), FontSizeTickBar, Fill ?? Brushes.Black);
                    var offset = (value - Minimum) * pixelsPerUnit + ReservedSpace * 0.5;
                    // A vertical bar counts upward from the bottom, a horizontal one from the left.
                    var point = vertical
                        ? new Point(0, ActualHeight - offset - text.Height / 2)
                        : new Point(offset - text.Width / 2, 0);
                    dc.DrawText(text, point);
                }
            }

            base.OnRender(dc);
        }
    }
}
