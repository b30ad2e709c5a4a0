/*
 * Adds string extension methods that compare dotted version numbers such as "1.2.10" position by
 * position. IsVersionEarlier is the plain negation of IsVersionLater, so it also returns true when
 * both versions are equal.
 */
using System;
using System.Linq;

namespace DraveLio.Interfaces.V1.Utilities
{
    public static class SoftwareExtensionUtilities
    {
        public static bool IsVersionEarlier(this string version1, string version2)
        {
            var result = false;
            var r = IsVersionLater(version1, version2);
            result = !r;
            return result;
        }

        /// <summary>
        /// Compare software versions
        /// Example = if (x.IsVersionLater(another))
        /// </summary>
        /// <param name="version1">Current softwareVersion</param>
        /// <param name="version2">New softwareVersion</param>
        /// <returns></returns>
        public static bool IsVersionLater(this string version1, string version2)
        {
            var result = false;
            // An empty or whitespace version1 is never later; version2 gets no such check and is
            // split directly.
            if(string.IsNullOrEmpty(version1) || string.IsNullOrWhiteSpace(version1))
            {
                return false;
            }
            string[] space1 = version1.Split('.');
            string[] space2 = version2.Split('.');
            // The shorter version is padded with zeros, so "1.2.1" against "1.2" compares 1 with 0
            // at the third position and returns true.
            int lengthMax = Math.Max(space1.Length, space2.Length);
            int[] nVersion1 = new int[lengthMax];
            int[] nVersion2 = new int[lengthMax];
            int[] comparision = new int[lengthMax];
            int count = 0;
            Array.Clear(nVersion1,
            0,
            lengthMax);
            Array.Clear(nVersion2,
            0,
            lengthMax);
            var i = 0;
            foreach (var item in space1)
            {
                if (!int.TryParse(item, out nVersion1[i]))
                {
                    // Parts that are not integers become -999, a marker that the comparison loop
                    // treats as equal to anything.
                    nVersion1[i] = -999;
                }
                i++;
            }

            i = 0;
            foreach (var item in space2)
            {
                if (!int.TryParse(item, out nVersion2[i]))
                {
                    nVersion2[i] = -999;
                }
                i++;
            }

            for (int j = 0; j < lengthMax; ++j)
            {
                // Trace of "1.2" against "1.10": 1 equals 1, then 2 < 10 returns false, so the
                // comparison is numeric and not textual.
                if (nVersion1[j] != -999 && nVersion2[j] != -999)
                {
                    if (nVersion1[j] < nVersion2[j])
                    {
                        return false;
                    }
                    else if (nVersion1[j] > nVersion2[j])
                    {
                        return true;
                    }
                    else
                    {
                        // Positions that are equal are counted here; positions that were skipped
                        // are counted as equal below.
                        comparision[j] = 1;
                    }
                }
                else
                {
                    // For example, "1.x" against "1.5" skips the second position, so neither
                    // version is later than the other.
                    comparision[j] = 1;
                }
            }

            // Loop for same equalties of both the string numbers
            foreach (var item in comparision)
            {
                count += item;
            }

            // If every position was equal or skipped the result is false, so "1.x" does not count
            // as later than "1.0".
            if (count == lengthMax)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }
    }
}
