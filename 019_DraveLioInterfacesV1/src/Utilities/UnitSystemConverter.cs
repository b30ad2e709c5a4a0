/*
 * Converts a metric measurement for display when the imperial system is selected, choosing the
 * formula by the material's unit text, which names the imperial target such as "°f". With any
 * other system or an unrecognised unit, the value comes back as it was.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using System;

/// <summary>
/// Temperature -> °C, °F
/// Velocity -> ft/min
/// Moisture -> gr/lb
/// Humidity -> gr/ft³
/// Airflow -> ft³/s
/// </summary>
namespace DraveLio.Interfaces.V1.Utilities
{
    public class UnitSystemConverter
    {
        /// <summary>
        /// When we calculate, we use metric format then EN(Metric)!!
        /// </summary>
        /// <param name="value"></param>
        /// <param name="material"></param>
        /// <param name="unitSystem"></param>
        /// <returns></returns>
        public static float GetAdjustedMesswert(float value, IBrarerixMaterial material, ESystemMeasurement unitSystem)
        {
            float toReturn = value;

            string unit = material.Unit;
            // A null or empty unit matches none of the cases below; otherwise lowercasing and
            // trimming let " °F " match "°f".
            if (!string.IsNullOrEmpty(unit))
            {
                unit = unit.ToLower();
                unit = unit.Trim();
            }
            if (unitSystem == ESystemMeasurement.IMPERIAL_SYSTEM)
            {
                if (unit == "°f")
                {
                    // For example, 20 becomes 20 * 9 / 5 + 32 = 68.
                    toReturn = ((value * 9) / 5f) + 32f;
                }
                else if (unit == "ft/min")
                {
                    toReturn *= 0.196848f;
                }
                else if (unit == "gr/lb")
                {
                    toReturn *= 7f;
                }
                else if (unit == "gr/ft³")
                {
                    toReturn = ((value * 15.432f) / 35.315f);
                }
                else if (unit == "ft³/s")
                {
                    // The product is computed in double and cast back to float; for example, 2
                    // gives 70.62.
                    toReturn = (float)(35.31 * value);
                }
            }

            return toReturn;
        }
    }
}
