/*
 * Maps a Y axis location to a short suffix that names its side and index.
 */
using System;

namespace DraveLio.Interfaces.V1.Enum {
    public class YAxisNaming {
        /// <summary>
        /// For LEFT_YAXIS_02 the result is "-(YL2)", and any location without a case, including a
        /// value outside those listed, returns the initial empty string.
        /// </summary>
        public static string GetEYAxisCustomName(EYAxisLocation eYAxisLocation) {
            var customeYAxis = "";
            switch (eYAxisLocation) {
                case EYAxisLocation.LEFT_YAXIS_01:
                    customeYAxis = "-(YL1)";
                    break;

                case EYAxisLocation.LEFT_YAXIS_02:
                    customeYAxis = "-(YL2)";
                    break;

                case EYAxisLocation.LEFT_YAXIS_03:
                    customeYAxis = "-(YL3)";
                    break;

                case EYAxisLocation.RIGHT_YAXIS_01:
                    customeYAxis = "-(YR1)";
                    break;

                case EYAxisLocation.RIGHT_YAXIS_02:
                    customeYAxis = "-(YR2)";
                    break;
            }

            return customeYAxis;
        }
    }
}
