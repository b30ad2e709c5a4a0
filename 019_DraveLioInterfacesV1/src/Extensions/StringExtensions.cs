/*
 * Shortens text for display to a given length plus an ellipsis.
 */
namespace DraveLio.Interfaces.V1.Extensions
{
    public static class StringExtensions
    {
        public static string GetLimitedName(this string name, int limit)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }

            // For example, "Sensor01" with a limit of 4 gives "Sens...", which is seven
            // characters, so the result can exceed the limit by three.
            if (name.Length > limit)
            {
                return name.Substring(0, limit) + "...";
            }
            return name;
        }
    }
}
