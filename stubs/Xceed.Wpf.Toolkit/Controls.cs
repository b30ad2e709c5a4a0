// Stands in for the Xceed Extended WPF Toolkit (XAML namespace http://schemas.xceed.com/wpf/xaml/toolkit):
// the watermark boxes, colour picker, date picker, range slider and single up-down the views use,
// as the nearest plain WPF controls.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class WatermarkTextBox : TextBox
    {
        public object Watermark { get; set; }
    }

    public class WatermarkComboBox : ComboBox
    {
    }

    public class ColorPicker : Control
    {
        public Color? SelectedColor { get; set; }
    }

    public class DateTimePicker : DatePicker
    {
    }

    /// <summary>A slider holding a lower and a higher value; its one thumb shows and moves the lower value.</summary>
    public class RangeSlider : Slider
    {
        public static readonly DependencyProperty LowerValueProperty = DependencyProperty.Register(
            nameof(LowerValue), typeof(double), typeof(RangeSlider),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((RangeSlider)d).Value = (double)e.NewValue));

        public static readonly DependencyProperty HigherValueProperty = DependencyProperty.Register(
            nameof(HigherValue), typeof(double), typeof(RangeSlider),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public double LowerValue
        {
            get => (double)GetValue(LowerValueProperty);
            set => SetValue(LowerValueProperty, value);
        }

        public double HigherValue
        {
            get => (double)GetValue(HigherValueProperty);
            set => SetValue(HigherValueProperty, value);
        }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            // Only the user's moves are written back, not the clamping to Minimum/Maximum while bindings load.
            if (IsMouseCaptureWithin || IsKeyboardFocusWithin)
            {
                LowerValue = newValue;
            }
        }
    }

    /// <summary>A text box holding a float: typed text that parses sets <see cref="Value"/>, and a new value raises <see cref="ValueChanged"/>.</summary>
    public class SingleUpDown : TextBox
    {
        private float? value;

        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        public float? Value
        {
            get => value;
            set
            {
                ChangeValue(value);
                Text = value?.ToString(CultureInfo.CurrentCulture) ?? string.Empty;
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (string.IsNullOrWhiteSpace(Text))
            {
                ChangeValue(null);
            }
            else if (float.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out var parsed))
            {
                ChangeValue(parsed);
            }
        }

        private void ChangeValue(float? newValue)
        {
            if (newValue == value)
            {
                return;
            }

            var oldValue = value;
            value = newValue;
            ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<object>(oldValue, newValue));
        }
    }
}
