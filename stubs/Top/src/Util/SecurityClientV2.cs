// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Top.Api.Request;

namespace Top.Api.Util
{
    /// <summary>
    /// Decrypts the protected buyer fields of TOP replies. A protected value has the form
    /// ~cipher~version~ (type "simple") or $prefix$cipher$version$ (type "phone", where the clear
    /// prefix is kept in front of the decrypted rest); cipher is base64 of AES-CBC (PKCS7, zero IV)
    /// under the seller's secret of that version, which is fetched once per session and version
    /// from the gateway (taobao.top.secret.get with this client's random number). Any other value
    /// is not protected and comes back unchanged.
    /// </summary>
    public class SecurityClientV2
    {
        private readonly ITopClient topClient;
        private readonly string randomNum;
        private readonly ConcurrentDictionary<string, byte[]> secrets = new ConcurrentDictionary<string, byte[]>();

        public SecurityClientV2(ITopClient topClient, string randomNum)
        {
            this.topClient = topClient;
            this.randomNum = randomNum;
        }

        public string Decrypt(string data, string type, string session)
        {
            if (string.IsNullOrEmpty(data) || data.Length < 2)
            {
                return data;
            }
            var separator = data[0];
            if ((separator != '~' && separator != '$') || data[data.Length - 1] != separator)
            {
                return data;
            }
            var parts = data.Substring(1, data.Length - 2).Split(separator);
            var isPhone = type == "phone";
            if (parts.Length != (isPhone ? 3 : 2))
            {
                throw new FormatException("Not a protected " + type + " value: " + data);
            }
            var prefix = isPhone ? parts[0] : "";
            var cipher = Convert.FromBase64String(parts[isPhone ? 1 : 0]);
            var version = long.Parse(parts[isPhone ? 2 : 1], CultureInfo.InvariantCulture);

            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = GetSecret(session, version);
                aes.IV = new byte[16];
                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(cipher, 0, cipher.Length);
                    return prefix + Encoding.UTF8.GetString(plain);
                }
            }
        }

        private byte[] GetSecret(string session, long version)
        {
            return secrets.GetOrAdd(session + "|" + version.ToString(CultureInfo.InvariantCulture), key =>
            {
                var response = topClient.Execute(new TopSecretGetRequest { RandomNum = randomNum, SecretVersion = version }, session);
                if (response.IsError)
                {
                    throw new InvalidOperationException(string.Format("taobao.top.secret.get: {0} {1} {2} {3}",
                        response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg));
                }
                return Convert.FromBase64String(response.Secret);
            });
        }
    }
}
