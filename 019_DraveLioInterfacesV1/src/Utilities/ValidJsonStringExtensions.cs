using Newtonsoft.Json;
using System;
namespace DraveLio.Interfaces.V1.Utilities
{
    /// <summary>
    /// Helper that checks a JSON string by trying to deserialize it.
    /// </summary>
    public static class ValidJsonStringExtensions
    {
        /// <summary>
        /// Checks if the string is valid JSON and if it can be de-serialized (to obj)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public static bool IsValidJson<T>(this string strInput)
        {
            strInput = strInput.Trim();
            if ((strInput.StartsWith("{") && strInput.EndsWith("}")) ||
            (strInput.StartsWith("[") && strInput.EndsWith("]")))
            {
                try
                {
                    JsonConvert.DeserializeObject<T>(strInput);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
