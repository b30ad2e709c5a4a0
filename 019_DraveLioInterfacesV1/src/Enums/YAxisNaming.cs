/*
 * Turns a Y-axis location into a short suffix that is added to a custom axis name.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public class YAxisNaming
    {
        /// <summary>
        /// For example RIGHT_YAXIS_02 gives "-(YR2)"; any location the switch does not list keeps
        /// the empty default and returns "".
        /// </summary>
        public static string GetEYAxisCustomName(EYAxisLocation eYAxisLocation)
        {
            string customAxisNamePostFix= "";
            switch (eYAxisLocation)
            {
                case EYAxisLocation.LEFT_YAXIS_01: customAxisNamePostFix = "-(YL1)"; break;
                case EYAxisLocation.LEFT_YAXIS_02: customAxisNamePostFix = "-(YL2)"; break;
                case EYAxisLocation.LEFT_YAXIS_03: customAxisNamePostFix = "-(YL3)"; break;
                case EYAxisLocation.RIGHT_YAXIS_01: customAxisNamePostFix = "-(YR1)"; break;
                case EYAxisLocation.RIGHT_YAXIS_02: customAxisNamePostFix = "-(YR2)"; break;
            }
            return customAxisNamePostFix;
        }
    }
}
