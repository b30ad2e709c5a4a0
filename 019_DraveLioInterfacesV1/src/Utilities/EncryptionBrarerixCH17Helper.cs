/*
 * Offsets lists of feature values by a fixed amount: Encrypt adds 331297 to each int, Decrypt
 * subtracts it from each long, and GetStringFeatures renders a list as text. Both Encrypt and
 * Decrypt return new lists and leave the input untouched.
 */
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.Utilities
{
    public class EncryptionBrarerixCH17Helper
    {
        private const int ThresholdFixValue = 331297;

        public static List<int> Encrypt(List<int> featurePattern)
        {
            List<int> listTo = new List<int>();

            int ct = featurePattern.Count;
            for (int i = 0; i < ct; i++)
            {
                // Example: 5 becomes 331302, which Decrypt turns back into 5.
                int item = featurePattern[i] + ThresholdFixValue;

                listTo.Add(item);
            }

            return listTo;
        }

        public static List<long> Decrypt(List<long> encryptedValue)
        {
            List<long> list = new List<long>();

            // A null input yields an empty list rather than an exception.
            if (encryptedValue == null) return list;

            int ct = encryptedValue.Count;
            for (int i = 0; i < ct; i++)
            {
                long item = encryptedValue[i] - ThresholdFixValue;

                list.Add(item);
            }

            return list;
        }

        public static string GetStringFeatures(List<long> listFeatures)
        {
            string lineresult = "";

            foreach (long item in listFeatures)
            {
                lineresult += item.ToString() + ", ";
            }

            // For [1, 2] the result is " [1, 2, ]", keeping the trailing separator; an empty list
            // gives " []".
            lineresult = " [" + lineresult + "]";
            return lineresult;
        }
    }
}
