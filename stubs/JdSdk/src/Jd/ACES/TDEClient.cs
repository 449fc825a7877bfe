// Stand-in for JD's TDE data-encryption client (Jd.ACES.TDEClient), written from the project's calls; not the
// vendor's code. The vendored pieces of that SDK in ZENRIREN.DoMain.Model (Jd.ACES.Common) sit in an assembly this one can't
// reference, so nothing of them is repeated or used here.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using JdSdk;
using JdSdk.domain.secret;
using JdSdk.request.secret;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Jd.ACES
{
    /// <summary>
    /// Decrypts the TDE cipher text in JD order data with the shop's master keys. GetInstance asks
    /// the key service (setting "JdTdeUrl", called with the app's "JdAppKey"/"JdAppSecret") for the
    /// shop's voucher (jingdong.jos.voucher.info.get), then, signed with the voucher's key, for its
    /// master keys (jingdong.jos.master.key.get).
    /// A cipher text is Base64 of: one format byte 0, the master key's 16-byte id, a 16-byte IV,
    /// then the AES-128-CBC (PKCS7) encryption of the UTF-8 text.
    /// </summary>
    public class TDEClient
    {
        private const int SdkVersion = 2;
        private const byte CipherFormat = 0;
        private const int IdLength = 16;
        private const int IvLength = 16;
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly ConcurrentDictionary<string, TDEClient> Clients = new ConcurrentDictionary<string, TDEClient>();

        /// <summary>Voucher expiry, Unix seconds.</summary>
        private readonly long _expired;

        /// <summary>AES keys by the Base64 of their id.</summary>
        private readonly Dictionary<string, byte[]> _keys;

        private TDEClient(long expired, Dictionary<string, byte[]> keys)
        {
            _expired = expired;
            _keys = keys;
        }

        /// <summary>
        /// The client of the shop with this access token, reused until its voucher expires; null
        /// when the key service grants the shop no voucher or no keys.
        /// </summary>
        public static TDEClient GetInstance(string accessToken)
        {
            TDEClient client;
            if (Clients.TryGetValue(accessToken, out client) && client._expired > (long)(DateTime.UtcNow - Epoch).TotalSeconds)
            {
                return client;
            }
            client = Create(accessToken);
            if (client == null)
            {
                Clients.TryRemove(accessToken, out _);
                return null;
            }
            Clients[accessToken] = client;
            return client;
        }

        private static TDEClient Create(string accessToken)
        {
            var keyService = new DefaultJdClient(ConfigurationManager.AppSettings["JdTdeUrl"],
                ConfigurationManager.AppSettings["JdAppKey"], ConfigurationManager.AppSettings["JdAppSecret"]);

            var voucherResponse = keyService.Execute(new JosVoucherInfoGetRequest { AccessToken = accessToken }, accessToken, DateTime.Now);
            if (voucherResponse.IsError || voucherResponse.Response == null || voucherResponse.Response.Data == null ||
                string.IsNullOrEmpty(voucherResponse.Response.Data.Voucher))
            {
                return null;
            }
            var voucher = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(voucherResponse.Response.Data.Voucher)));
            var data = voucher["data"] as JObject;
            var tid = data == null ? null : (string)data["id"];
            var key = data == null ? null : (string)data["key"];
            if (string.IsNullOrEmpty(tid) || string.IsNullOrEmpty(key))
            {
                return null;
            }

            var ts = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
            var text = JsonConvert.SerializeObject(new MasterKey { sdk_ver = SdkVersion, ts = ts, tid = tid });
            string sig;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                sig = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
            var keyResponse = keyService.Execute(new JosMasterKeyGetRequest { SdkVer = SdkVersion, Ts = ts, Tid = tid, Sig = sig },
                accessToken, DateTime.Now);
            var master = keyResponse.JingdongJosMasterKeyGetResponce == null ? null : keyResponse.JingdongJosMasterKeyGetResponce.Response;
            if (keyResponse.IsError || master == null || master.ServiceKeyList == null)
            {
                return null;
            }

            var keys = new Dictionary<string, byte[]>();
            foreach (var service in master.ServiceKeyList)
            {
                if (service.Keys == null)
                {
                    continue;
                }
                foreach (var k in service.Keys)
                {
                    keys[Convert.ToBase64String(Convert.FromBase64String(k.Id))] = Convert.FromBase64String(k.KeyString);
                }
            }
            return keys.Count == 0 ? null : new TDEClient((long?)data["expired"] ?? 0, keys);
        }

        /// <summary>
        /// The plain text of a TDE cipher text; null or empty comes back as given. Throws
        /// FormatException for text that is no cipher text and KeyNotFoundException when the
        /// shop holds no key for it.
        /// </summary>
        public string DecryptString(string cipher)
        {
            if (string.IsNullOrEmpty(cipher))
            {
                return cipher;
            }
            var bytes = Convert.FromBase64String(cipher);
            const int head = 1 + IdLength + IvLength;
            if (bytes.Length < head + 16 || (bytes.Length - head) % 16 != 0 || bytes[0] != CipherFormat)
            {
                throw new FormatException("not a TDE cipher text");
            }
            byte[] key;
            if (!_keys.TryGetValue(Convert.ToBase64String(bytes, 1, IdLength), out key))
            {
                throw new KeyNotFoundException("no master key of this shop for the cipher text");
            }
            var iv = new byte[IvLength];
            Array.Copy(bytes, 1 + IdLength, iv, 0, IvLength);
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = key;
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, head, bytes.Length - head));
                }
            }
        }
    }
}
