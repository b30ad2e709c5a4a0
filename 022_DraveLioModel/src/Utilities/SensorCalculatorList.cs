/*
 * Keeps per-row arrays of the humidity-derived values for a whole table. CalculationRHT writes
 * index k for row k, and the humidity pass then reads the array that its material Id selects.
 */
namespace DraveLio.Model.Utilities
{
    public class SensorCalculatorList
    {
        public float[] Enthalpie_Vi;
        public float[] FeuchtKug_Vis;
        public float[] AWWert_Vis;
        public float[] HumidiAbs_Vis;
        public float[] Ugl;
        public float[] Ugl_Vis;
        public float[] dewPoint;
        public float[] humidity_ratio;
        public float[] Enthalpie_Vis;

        /// <summary>
        /// Every array gets rowsSize zero-filled entries, matching the table's row count.
        /// </summary>
        public SensorCalculatorList(int rowsSize)
        {
            this.Enthalpie_Vi = new float[rowsSize];
            this.FeuchtKug_Vis = new float[rowsSize];
            this.AWWert_Vis = new float[rowsSize];
            this.HumidiAbs_Vis = new float[rowsSize];
            this.Ugl = new float[rowsSize];
            this.Ugl_Vis = new float[rowsSize];
            this.dewPoint = new float[rowsSize];
            this.humidity_ratio = new float[rowsSize];
            this.Enthalpie_Vis = new float[rowsSize];
        }
    }
}
