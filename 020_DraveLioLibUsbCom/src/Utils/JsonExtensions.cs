/*
 * Replaces every token matched by a JSONPath expression with a value converted by
 * JToken.FromObject. The root is returned because a match on the root replaces the whole token.
 * The string overload parses the text, applies the replacement and returns it formatted by
 * ToString.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
namespace DraveLio.LibUsbCom.Utils
{
    public static class JsonExtensions
    {
        public static JToken ReplacePath<T>(this JToken root, string path, T newValue)
        {
            if (root == null || path == null)
            {
                throw new ArgumentNullException();
            }

            // Matches are copied with ToList first, so replacing tokens does not alter the tree
            // while SelectTokens is still walking it.
            foreach (var value in root.SelectTokens(path).ToList())
            {
                if (value == root)
                {
                    root = JToken.FromObject(newValue);
                }
                else
                {
                    value.Replace(JToken.FromObject(newValue));
                }
            }

            return root; // In case the root object was replaced
        }

        public static string ReplacePath<T>(string jsonString, string path, T newValue)
        {
            return ReplacePath(JToken.Parse(jsonString), path, newValue).ToString();
        }
    }
}
