// Stands in for Telerik.Reporting.Drawing: units, sizes, margins, styles and style sheet selectors as the
// report designers set them. Values are only held; nothing is measured or drawn.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    public enum UnitType { Pixel, Point, Cm, Mm, Inch }

    public struct Unit
    {
        public Unit(double value) : this(value, UnitType.Pixel) { }

        public Unit(double value, UnitType type)
        {
            Value = value;
            Type = type;
        }

        public double Value { get; }
        public UnitType Type { get; }

        public static Unit Cm(double value) => new Unit(value, UnitType.Cm);
        public static Unit Mm(double value) => new Unit(value, UnitType.Mm);
        public static Unit Pixel(double value) => new Unit(value, UnitType.Pixel);
        public static Unit Point(double value) => new Unit(value, UnitType.Point);
        public static Unit Inch(double value) => new Unit(value, UnitType.Inch);

        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + Type.ToString().ToLowerInvariant();
    }

    public struct PointU
    {
        public PointU(Unit x, Unit y) { X = x; Y = y; }
        public Unit X { get; set; }
        public Unit Y { get; set; }
    }

    public struct SizeU
    {
        public SizeU(Unit width, Unit height) { Width = width; Height = height; }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
    }

    public struct MarginsU
    {
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public Unit Left { get; set; }
        public Unit Right { get; set; }
        public Unit Top { get; set; }
        public Unit Bottom { get; set; }
    }

    public enum BorderType { None, Solid, Dashed, Dotted, Double }
    public enum LineStyle { Solid, Dashed, Dotted }
    public enum ImageSizeMode { AutoSize, BestFit, Normal, ScaleProportional, Stretch }
    public enum HorizontalAlign { Left, Center, Right, Justify }
    public enum VerticalAlign { Top, Middle, Bottom }

    /// <summary>A value for each side, with <see cref="Default"/> for the sides not set.</summary>
    public class SideValues<T>
    {
        public T Default { get; set; }
        public T Left { get; set; }
        public T Right { get; set; }
        public T Top { get; set; }
        public T Bottom { get; set; }
    }

    public class BorderColor : SideValues<Color> { }
    public class BorderStyle : SideValues<BorderType> { }
    public class BorderWidth : SideValues<Unit> { }
    public class Padding : SideValues<Unit> { }

    public class Font
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Strikeout { get; set; }
        public bool Underline { get; set; }
        public string Name { get; set; } = "Arial";
        public Unit Size { get; set; } = Unit.Point(10);
    }

    public class Style
    {
        public Color BackgroundColor { get; set; }
        public Color Color { get; set; }
        public Color LineColor { get; set; }
        public LineStyle LineStyle { get; set; }
        public Unit LineWidth { get; set; }
        public bool Visible { get; set; } = true;
        public BorderColor BorderColor { get; } = new BorderColor();
        public BorderStyle BorderStyle { get; } = new BorderStyle();
        public BorderWidth BorderWidth { get; } = new BorderWidth();
        public Font Font { get; } = new Font();
        public Padding Padding { get; } = new Padding();
        public HorizontalAlign TextAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
    }

    public interface ISelector
    {
        /// <summary>Whether an item with the given type and style name matches.</summary>
        bool Matches(Type itemType, string styleName);
    }

    public class TypeSelector : ISelector
    {
        public TypeSelector(Type type) { Type = type; }
        public Type Type { get; }
        public bool Matches(Type itemType, string styleName) => Type.IsAssignableFrom(itemType);
    }

    public class StyleSelector : ISelector
    {
        public StyleSelector(string styleName) : this(typeof(ReportItemBase), styleName) { }
        public StyleSelector(Type type, string styleName) { Type = type; StyleName = styleName; }
        public Type Type { get; }
        public string StyleName { get; }
        public bool Matches(Type itemType, string styleName) => Type.IsAssignableFrom(itemType) && StyleName == styleName;
    }

    /// <summary>Selects items matched by the last selector inside an item matched by the ones before it;
    /// the stand-in only checks the last one.</summary>
    public class DescendantSelector : ISelector
    {
        public SelectorCollection Selectors { get; } = new SelectorCollection();
        public bool Matches(Type itemType, string styleName) =>
            Selectors.Count > 0 && Selectors[Selectors.Count - 1].Matches(itemType, styleName);
    }

    public class SelectorCollection : List<ISelector> { }

    public class StyleRule
    {
        public SelectorCollection Selectors { get; } = new SelectorCollection();
        public Style Style { get; } = new Style();
    }

    public class StyleSheet : List<StyleRule> { }
}
