using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZENRIREN.Utility
{
    /// <summary>
    /// Encryption and hashing helpers. Keys and IVs are taken as UTF-8 text; ciphertext and hashes
    /// are written as upper-case hex, except where noted.
    /// </summary>
    public static class Cryp
    {
        /// <summary>
        /// Key and IV of DecryptDES, which opens a shop's ApiLicense into its session token.
        /// </summary>
        private const string DesKey = "YOUR_DES";
        private const string DesIV = "DES_IV__";

        /// <summary>
        /// DES (CBC, PKCS7) of the UTF-8 text, with an 8-character key and IV.
        /// </summary>
        public static string Encrypt(string text, string key, string iv)
        {
            return Encrypt(new DESCryptoServiceProvider(), text, key, iv);
        }

        /// <summary>
        /// Undoes Encrypt with the same key and IV.
        /// </summary>
        public static string Decrypt(string text, string key, string iv)
        {
            return Decrypt(new DESCryptoServiceProvider(), text, key, iv);
        }

        /// <summary>
        /// Decrypt with the built-in key and IV.
        /// </summary>
        public static string DecryptDES(string text)
        {
            return Decrypt(text, DesKey, DesIV);
        }

        /// <summary>
        /// AES (CBC, PKCS7) of the UTF-8 text as hex; the key's length picks AES-128/192/256, the IV
        /// has 16 characters.
        /// </summary>
        public static string AesEncryptHex(string text, string key, string iv)
        {
            return Encrypt(Aes.Create(), text, key, iv);
        }

        /// <summary>
        /// Undoes AesEncryptHex with the same key and IV.
        /// </summary>
        public static string AesDecrypt(string text, string key, string iv)
        {
            return Decrypt(Aes.Create(), text, key, iv);
        }

        /// <summary>
        /// HMAC-MD5 of the text under the key, as hex.
        /// </summary>
        public static string CreateToken(string text, string key)
        {
            using (var hmac = new HMACMD5(Encoding.UTF8.GetBytes(key)))
            {
                return ToHex(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        /// <summary>
        /// MD5 of the UTF-8 text, as 32 hex digits.
        /// </summary>
        public static string GetMd5String(string text)
        {
            using (var md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        /// <summary>
        /// HMAC-SHA256 of the UTF-8 text under the key, in Base64.
        /// </summary>
        public static string HMACSHA256(string text, string key)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        /// <summary>
        /// Kdniao's DataSign: Base64 of the lower-case hex MD5 of content followed by the key, both
        /// in the named charset.
        /// </summary>
        public static string KuaiDiNiaoEncrypt(string content, string keyValue, string charset)
        {
            var encoding = Encoding.GetEncoding(charset);
            using (var md5 = MD5.Create())
            {
                var md5Hex = ToHex(md5.ComputeHash(encoding.GetBytes(content + keyValue))).ToLower();
                return Convert.ToBase64String(encoding.GetBytes(md5Hex));
            }
        }

        private static string Encrypt(SymmetricAlgorithm algorithm, string text, string key, string iv)
        {
            using (algorithm)
            {
                return ToHex(Transform(algorithm.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)),
                    Encoding.UTF8.GetBytes(text)));
            }
        }

        private static string Decrypt(SymmetricAlgorithm algorithm, string text, string key, string iv)
        {
            using (algorithm)
            {
                return Encoding.UTF8.GetString(Transform(
                    algorithm.CreateDecryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)), FromHex(text)));
            }
        }

        private static byte[] Transform(ICryptoTransform transform, byte[] data)
        {
            using (transform)
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        private static string ToHex(byte[] data)
        {
            var sb = new StringBuilder(data.Length * 2);
            foreach (var b in data)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        private static byte[] FromHex(string hex)
        {
            var data = new byte[hex.Length / 2];
            for (var i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return data;
        }
    }
}
