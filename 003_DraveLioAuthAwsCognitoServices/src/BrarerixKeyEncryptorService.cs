using DraveLio.Interfaces.V1.Authentication;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DraveLio.Auth.AwsCognito.Services
{
    /// <summary>
    /// Encrypts the stored password with AES (a new random IV before each text, base64 coded).
    /// The key is made at random on this machine the first time it is needed and kept beside the
    /// account file, in the user's own data folder; text encrypted elsewhere cannot be read back.
    /// Null stays null.
    /// </summary>
    public class BrarerixKeyEncryptorService : IBrarerixKeyEncryptorService
    {
        private const string KEY_FILE_NAME = "Account.key";
        private readonly IAppConfigService _configService;

        public BrarerixKeyEncryptorService(IAppConfigService configService)
        {
            _configService = configService;
        }

        public string EncryptData(string strData)
        {
            if (strData == null)
                return null;

            using (var aes = Aes.Create())
            {
                aes.Key = GetKey();
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                {
                    var plain = Encoding.UTF8.GetBytes(strData);
                    var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
                }
            }
        }

        public string DecryptData(string strData)
        {
            if (strData == null)
                return null;

            var data = Convert.FromBase64String(strData);
            using (var aes = Aes.Create())
            {
                aes.Key = GetKey();
                aes.IV = data.Take(aes.BlockSize / 8).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(data, aes.IV.Length, data.Length - aes.IV.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private byte[] GetKey()
        {
            var keyFile = Path.Combine(Path.GetDirectoryName(_configService.AccountFileNameAbsolut), KEY_FILE_NAME);
            if (File.Exists(keyFile))
                return Convert.FromBase64String(File.ReadAllText(keyFile));

            var key = new byte[32];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(key);
            Directory.CreateDirectory(Path.GetDirectoryName(keyFile));
            File.WriteAllText(keyFile, Convert.ToBase64String(key));
            return key;
        }
    }
}
