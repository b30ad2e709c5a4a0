/*
 * Extension that cuts a string at its first dot, so "abc.def.1" becomes "abc".
 */
using System;

namespace DraveLio.Interfaces.V1.Utilities
{
    public static class GuidUtilsRemoveDot
    {
        public static string GetFormattedGuid(this string guid)
        {
            string trimmedGuid = guid;

            try
            {
                if (!string.IsNullOrEmpty(trimmedGuid))
                {
                    int index = trimmedGuid.IndexOf(".");
                    // index > 0 leaves strings that start with a dot, or have none, unchanged;
                    // null and empty input pass through as is.
                    if (index > 0)
                    {
                        trimmedGuid = trimmedGuid.Substring(0, index);
                    }
                }
            }
            catch (Exception ex)
            {
                AppDataContext.WriteConsole(ex);
            }
            return trimmedGuid;
        }
    }
}
