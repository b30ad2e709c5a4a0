using System.Windows;
using System.Windows.Controls;

namespace DraveLio.AutoGrid
{
    /// <summary>
    /// Grid that places its children itself: child n goes to row n / columns, column n % columns
    /// (one column when none is defined), and each child gets the child alignments when they are set.
    /// </summary>
    public class AutoGrid : Grid
    {
        public static readonly DependencyProperty ChildHorizontalAlignmentProperty = DependencyProperty.Register(
            nameof(ChildHorizontalAlignment), typeof(HorizontalAlignment?), typeof(AutoGrid),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty ChildVerticalAlignmentProperty = DependencyProperty.Register(
            nameof(ChildVerticalAlignment), typeof(VerticalAlignment?), typeof(AutoGrid),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public HorizontalAlignment? ChildHorizontalAlignment
        {
            get => (HorizontalAlignment?)GetValue(ChildHorizontalAlignmentProperty);
            set => SetValue(ChildHorizontalAlignmentProperty, value);
        }

        public VerticalAlignment? ChildVerticalAlignment
        {
            get => (VerticalAlignment?)GetValue(ChildVerticalAlignmentProperty);
            set => SetValue(ChildVerticalAlignmentProperty, value);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            var columns = ColumnDefinitions.Count == 0 ? 1 : ColumnDefinitions.Count;
            var index = 0;
            foreach (UIElement child in Children)
            {
                SetRow(child, index / columns);
                SetColumn(child, index % columns);
                if (child is FrameworkElement element)
                {
                    if (ChildHorizontalAlignment.HasValue) element.HorizontalAlignment = ChildHorizontalAlignment.Value;
                    if (ChildVerticalAlignment.HasValue) element.VerticalAlignment = ChildVerticalAlignment.Value;
                }
                index++;
            }

            return base.MeasureOverride(constraint);
        }
    }
}
