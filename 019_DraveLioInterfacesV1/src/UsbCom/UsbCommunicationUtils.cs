/*
 * Extracts a delimited block from a string. Each overload finds the first start marker, then the
 * first end marker at or after it, and returns the span including both markers, trimmed. The
 * result is an empty string when the text is empty or either marker is missing.
 */
namespace DraveLio.Interfaces.V1.UsbCom
{
    public class UsbCommunicationUtils
    {
        // vor.: text enthält einen gesamten Messwerte Block Strukture
        // erg.: in "text" werden die Daten zwischen STX(2) und ETX(3) zurück gegeben.
        public static string GetTextFromStartAndEnd(string text, char left, char right)
        {
            // A char's string is never empty, so only the text check can return early here.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(left.ToString()) ||
                string.IsNullOrEmpty(right.ToString())) return string.Empty;

            var index1 = text.IndexOf(left);

            if (index1 == -1) return string.Empty;

            var index2 = text.IndexOf(right, index1);

            if (index2 == -1) return string.Empty;

            // Steps past the end marker so Substring keeps it; for example "a[bc]d" with '[' and
            // ']' gives index1 1 and index2 4+1=5, so the result is "[bc]".
            index2++;

            return text.Substring(index1, index2 - index1).Trim();
        }
        public static string GetTextFromStartAndEnd(string text, string left, string right)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(left) ||
                string.IsNullOrEmpty(right)) return string.Empty;

            var index1 = text.IndexOf(left, System.StringComparison.Ordinal);

            if (index1 == -1) return string.Empty;

            // The search starts at the start marker itself, so the markers can overlap: left "ab"
            // and right "bc" in "abc" give index2 1 and the result "abc".
            var index2 = text.IndexOf(right, index1, System.StringComparison.Ordinal);

            if (index2 == -1) return string.Empty;

            // Adds the whole end-marker length, not one, so a multi-character end marker stays
            // whole.
            index2 += right.Length;

            return text.Substring(index1, index2 - index1).Trim();
        }
        public static string GetTextFromStartAndEnd(string text)
        {
            // Fixed STX and ETX control characters, giving the same result as the char overload
            // called with (char)2 and (char)3.
            var left    = ((char) 2).ToString();
            var right   = ((char) 3).ToString();

            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(left) || string.IsNullOrEmpty(right)) return string.Empty;

            var index1 = text.IndexOf(left, System.StringComparison.Ordinal);

            if (index1 == -1) return string.Empty;

            var index2 = text.IndexOf(right, index1, System.StringComparison.Ordinal);

            if (index2 == -1) return string.Empty;

            index2++;

            return text.Substring(index1, index2 - index1).Trim();
        }
    }
}
