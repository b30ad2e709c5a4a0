// Stands in for Telerik UI for WPF, namespace Telerik.Charting: the chart data points and the axis
// label fit mode.
namespace Telerik.Charting
{
    public abstract class DataPoint
    {
        /// <summary>Place of the point in its series.</summary>
        public int Index { get; internal set; }

        /// <summary>What the point shows as its label.</summary>
        public abstract object Label { get; }
    }

    public class CategoricalDataPoint : DataPoint
    {
        public double? Value { get; set; }

        public object Category { get; set; }

        /// <summary>The point's value.</summary>
        public override object Label => Value;
    }

    public enum AxisLabelFitMode
    {
        None,
        MultiLine,
    }
}
