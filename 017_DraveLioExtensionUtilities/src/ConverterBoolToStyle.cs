/*
 * Builds a new TextBlock Style from a bool on each call. False yields normal weight, italic, black
 * text at the default TextBlock font size. True yields extra-bold, upright, black text at size
 * 13.5. Both results start from the same setters filled with the false values, which the true
 * branch then overwrites in place.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace DraveLio.Extension.Utilities
{
    #region BoolToStyle

    [ValueConversion(typeof(bool), typeof(FontWeight))]
    public class ConverterBoolToStyle : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // This is an unboxing cast, so a null or non-bool value throws here before any style
            // is built.
            var val = (bool)value;

            var style = new Style();
            var setFontWeightNormal = new Setter();
            var setFontStyleItalic = new Setter();
            var setForegroundItalic = new Setter();
            var setForegroundNormal = new Setter();
            var setFontsizeNormal = new Setter();

            // A collapsed TextBlock with no parent serves only as a probe for font sizes; reading
            // its FontSize gives the size a TextBlock has when nothing else sets it.
            var tblock = new TextBlock();
            tblock.Visibility = Visibility.Collapsed;

            setFontsizeNormal.Property = TextBlock.FontSizeProperty;
            setFontsizeNormal.Value = tblock.GetValue(TextBlock.FontSizeProperty);

            setForegroundNormal.Property = TextBlock.ForegroundProperty;
            setForegroundNormal.Value = Brushes.Black;

            setForegroundItalic.Property = TextBlock.ForegroundProperty;
            setForegroundItalic.Value = Brushes.Black;
            
            setFontStyleItalic.Property = TextBlock.FontStyleProperty;
            setFontStyleItalic.Value = FontStyles.Italic;

            setFontWeightNormal.Property = TextBlock.FontWeightProperty;
            setFontWeightNormal.Value = FontWeights.Normal;

            // The style keeps these same Setter objects, so the changes made in the true branch
            // below still reach it. That works because the style has not yet been sealed by use.
            style.Setters.Add(setFontWeightNormal);
            style.Setters.Add(setForegroundItalic);
            style.Setters.Add(setFontStyleItalic);
            style.Setters.Add(setFontsizeNormal);

            if (val)
            {
                setFontWeightNormal.Value = FontWeights.ExtraBold;
                setFontStyleItalic.Value = FontStyles.Normal;

                // Writing 13.5 into the probe and reading it back makes the size setter hold
                // exactly 13.5.
                tblock.SetValue(TextBlock.FontSizeProperty, 13.5);
                setFontsizeNormal.Value = tblock.GetValue(TextBlock.FontSizeProperty);

                setForegroundNormal.Value = Brushes.Green;

                return style;
            }

            return style;
        }


        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }

    #endregion
}
