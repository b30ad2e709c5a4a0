namespace DraveLio.Auth.AwsCognito.Services
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    public static class CognitoHashCalculator
    {
        /// <summary>
        /// Calculate HMAC SHA256
        /// </summary>
        /// <param name="data">Data to calculate Hmac for</param>
        /// <param name="key">Key to calculate Hmac for</param>
        /// <returns>Hmac byte array</returns>
        public static byte[] HmacSHA256(byte[] data, byte[] key)
        {
            using (KeyedHashAlgorithm kha = new HMACSHA256(key))
            {
                return kha.ComputeHash(data);
            }
        }
        /// <summary>
        /// Secret hash sent with user pool requests: Base64 of HMAC-SHA256 over username followed
        /// by client id, keyed with the client secret, all as UTF-8.
        /// </summary>
        public static string GetSecretHash(string username, string appClientId, string appSecretKey)
        {
            // Plain concatenation with no separator, so the order must be username and then client
            // id.
            var dataString = username + appClientId;

            var data = Encoding.UTF8.GetBytes(dataString);
            var key = Encoding.UTF8.GetBytes(appSecretKey);

            return Convert.ToBase64String(HmacSHA256(data, key));
        }
    }
}
