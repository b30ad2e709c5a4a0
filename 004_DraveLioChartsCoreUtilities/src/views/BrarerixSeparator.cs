/*
 * Separator drawn as a light gray line whose height and maximum height are fixed at 1, so
 * stretching widens it across the container but never makes it taller.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DraveLio.Charts.Core.Utilities.views
{
    public class BrarerixSeparator : Separator
    {
        public BrarerixSeparator()
        {
            this.Background = Brushes.LightGray;
            this.BorderBrush = Brushes.LightGray;
            this.BorderThickness = new Thickness(0.5);
            this.MaxHeight = 1;
            this.Height = 1;
            this.VerticalAlignment = VerticalAlignment.Stretch;
            this.HorizontalAlignment = HorizontalAlignment.Stretch;
        }

    }
}
