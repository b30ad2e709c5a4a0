/*
 * Returns the span between the first occurrences of two markers, including the last character of
 * the first marker and the first of the second.
 */
using System;

namespace DraveLio.Interfaces.V1.Utilities
{
    public class StringBrarerixUtils
    {
        public static string ReadJsonFileConfigContent(string stringPayload, string firstString, string lastString)
        {
            int pos1 = stringPayload.IndexOf(firstString) + firstString.Length;
            int pos2 = stringPayload.IndexOf(lastString);

            // Example: "x{a}y" with "{" and "}" gives "{a}".
            pos1--;
            pos2++;

            return stringPayload.Substring(pos1, pos2 - pos1);
        }
    }
}
