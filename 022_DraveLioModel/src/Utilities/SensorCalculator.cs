/*
 * Holds one row's humidity-derived results; CalculateRHTValuesHelperFcn stores most as scaled
 * integers, which CalculationRHT divides back.
 */
namespace DraveLio.Model.Utilities
{
    public class SensorCalculator
    {
        public float Enthalpie_Vis { get; set; }
        public float Enthalpie_Vi;
        public float FeuchtKug_Vis;
        public float AWWert_Vis;
        public float HumidiAbs_Vis;
        public float Ugl_Vis;
        public float dewPoint;
        public float humidity_ratio;
    }
}
