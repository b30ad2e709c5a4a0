/*
 * Splits a string into consecutive pieces of chunkSize characters, with the last piece holding the
 * remainder. For example, "abcdefg" with 3 gives "abc", "def" and "g", and an empty string gives
 * an empty list.
 */
using System;
using System.Collections.Generic;

namespace DraveLio.LibUsbCom.Entities
{
    internal static class StringExtensions
    {
        public static IEnumerable<string> SplitInParts(this string value, int chunkSize)
        {
            if (value == null)
                throw new ArgumentNullException("s");
            if (chunkSize <= 0)
                throw new ArgumentException("Part length has to be positive.", "partLength");

            // The pieces are built eagerly into a list instead of being yielded lazily.
            var parts = new List<string>();

            for (int i = 0; i < value.Length; i += chunkSize)
            {
                if (i + chunkSize > value.Length)
                {
                    parts.Add(value.Substring(i));
                }
                else
                {
                    parts.Add(value.Substring(i, chunkSize));
                }
            }
            return parts;
        }
    }
}
