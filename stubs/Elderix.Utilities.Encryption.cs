// Stand-in for the maker's Elderix.Utilities encryption, which is not available: AES with a key
// derived from the given one, and an HMAC so that a value made with another key is refused.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Elderix.Utilities
{
    public static class Encryption
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("AutoFtp.Encryption");

        /// <summary>
        /// Returns Base64 of IV, cipher text and MAC.
        /// </summary>
        public static string Encrypt(string text, string key)
        {
            var keys = DeriveKeys(key);
            using (var aes = Aes.Create())
            {
                aes.Key = keys.Take(32).ToArray();
                var plain = Encoding.UTF8.GetBytes(text);
                var data = aes.IV.Concat(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length)).ToArray();
                return Convert.ToBase64String(data.Concat(Mac(data, keys)).ToArray());
            }
        }

        /// <summary>
        /// Throws when the value was not made by Encrypt with the same key.
        /// </summary>
        public static string Decrypt(string text, string key)
        {
            var all = Convert.FromBase64String(text);
            if (all.Length < 64)
            {
                throw new CryptographicException("The value is too short to be encrypted text");
            }

            var keys = DeriveKeys(key);
            var data = all.Take(all.Length - 32).ToArray();
            if (!Mac(data, keys).SequenceEqual(all.Skip(data.Length)))
            {
                throw new CryptographicException("The value was not encrypted with this key");
            }

            using (var aes = Aes.Create())
            {
                aes.Key = keys.Take(32).ToArray();
                aes.IV = data.Take(16).ToArray();
                var plain = aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static byte[] Mac(byte[] data, byte[] keys)
        {
            using (var hmac = new HMACSHA256(keys.Skip(32).ToArray()))
            {
                return hmac.ComputeHash(data);
            }
        }

        /// <summary>
        /// The first 32 derived bytes are the AES key, the next 32 the MAC key.
        /// </summary>
        private static byte[] DeriveKeys(string key)
        {
            using (var derive = new Rfc2898DeriveBytes(key, Salt, 10000))
            {
                return derive.GetBytes(64);
            }
        }
    }
}
