/*
 * Holds one bar of a bar chart with its category, value, brush, unit and optional creation time,
 * plus formatted display text.
 */
using System;
using System.Windows.Media;

namespace DraveLio.Reports.Models
{
    public class BarChartDataItem
    {
        public string Category { get; set; }
        public int Id { get; set; }
        public string ChargeName { get; set; }
        public float Value { get; set; }
        public Brush Color { get; set; }

        public string Unit { get; internal set; }

        public DateTime? CreationDateTime { get; internal set; }

        /// <summary>
        /// Formats Value to two decimals and appends Unit; for example, Value 3.456 and Unit "kg"
        /// give "3.46 kg".
        /// </summary>
        public string Summary => $"{this.Value:0.00}" + " " + Unit;
    }
}
