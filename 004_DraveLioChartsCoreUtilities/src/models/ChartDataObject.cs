using System;

namespace DraveLio.Charts.Core.Utilities.models
{
    public class ChartDataObject
    {
        /// <summary>
        /// Gets or sets the Date.
        /// </summary>
        /// <value>The Date.</value>
        public DateTime DateTime { get; set; }

        /// <summary>
        /// Only DateTime is compared; Index and Value are ignored, so two points at the same time
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ChartDataObject objv))
            {
                return false;
            }

            if (DateTime.Compare(DateTime , objv.DateTime) == 0)
            { 
                return true; 
            }

            return false;

        }

        public override int GetHashCode()
        {
            // The hash uses only DateTime, matching Equals.
            return -10323184 + DateTime.GetHashCode();
        }

        /// <summary>
        /// Gets or sets the Index
        /// </summary>
        /// <value>The Index</value>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the Value
        /// </summary>
        /// <value>The Value</value>

        public double? Value { get; set; }
    }
}
