// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// What the handlers of the platforms' stand-in share: reading times in their various forms,
    /// paging, picking fields, the gateways' md5 signs, encryption of receivers (a value sealed by
    /// the stand-in is opened only by it), masking, and taking waybill numbers from a range.
    /// </summary>
    public static class PlatformData
    {
        public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private const string SealMark = "#";

        /// <summary>
        /// A time given as Unix seconds or milliseconds (number or digits), as
        /// "yyyy-MM-dd HH:mm:ss" (or another invariant form), or as 1688's
        /// "yyyyMMddHHmmssfff+0800"; null when there is none.
        /// </summary>
        public static DateTime? Time(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null) return null;
            if (token.Type == JTokenType.Date) return (DateTime)token;
            return Time((string)token);
        }

        public static DateTime? Time(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            text = text.Trim();
            long number;
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                if (text.Length == 14 || text.Length == 17)
                {
                    return DateTime.ParseExact(text.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                }
                return number > 100000000000L ? number.ToDateTimeForMilliseconds() : number.ToDateTime();
            }
            if (text.Length >= 17 && text.Substring(0, 14).All(char.IsDigit))
            {
                return DateTime.ParseExact(text.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            }
            DateTime time;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out time)) return time;
            return null;
        }

        public static string Text(DateTime time)
        {
            return time.ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The page (counted from first) of size items of a list.
        /// </summary>
        public static List<T> Page<T>(IEnumerable<T> items, long page, long size, int first)
        {
            if (size <= 0) size = 10;
            var index = Math.Max(0, page - first);
            return items.Skip((int)(index * size)).Take((int)size).ToList();
        }

        /// <summary>The names of a comma list, trimmed, empty ones left out.</summary>
        public static List<string> CommaList(string text)
        {
            return (text ?? "").Split(',').Select(f => f.Trim()).Where(f => f.Length > 0).ToList();
        }

        /// <summary>
        /// A copy of the record with only the fields asked for (all when none is named) and those
        /// named always.
        /// </summary>
        public static JObject Pick(JObject record, IEnumerable<string> fields, params string[] always)
        {
            var names = fields == null ? new List<string>() : fields.ToList();
            var copy = new JObject();
            foreach (var property in record.Properties())
            {
                if (names.Count == 0 || names.Contains(property.Name) || always.Contains(property.Name))
                {
                    copy[property.Name] = property.Value.DeepClone();
                }
            }
            return copy;
        }

        /// <summary>
        /// The md5 sign of the TOP, PDD and JD gateways: MD5 (UTF-8) of secret + each non-empty
        /// name and value but sign, in ordinal name order, + secret, in upper-case hex.
        /// </summary>
        public static string Sign(NameValueCollection form, string secret)
        {
            var text = new StringBuilder(secret);
            foreach (var key in form.AllKeys.Where(k => !string.IsNullOrEmpty(k) && k != "sign" && !string.IsNullOrEmpty(form[k])).OrderBy(k => k, StringComparer.Ordinal))
            {
                text.Append(key).Append(form[key]);
            }
            text.Append(secret);
            return Cryp.GetMd5String(text.ToString());
        }

        public static byte[] Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            }
        }

        /// <summary>Base64 of the MD5 of the UTF-8 text (SF's verifyCode, LINK's data_digest).</summary>
        public static string Md5Base64(string text)
        {
            return Convert.ToBase64String(Md5(text));
        }

        /// <summary>
        /// The IV and the AES-128-CBC/PKCS7 encryption of a text's UTF-8 bytes under the key; the
        /// IV is derived from the text, so equal texts give equal cipher texts (JD's and PDD's are
        /// searchable the same way).
        /// </summary>
        public static byte[] AesSealed(byte[] key, string text)
        {
            byte[] iv;
            using (var hmac = new HMACMD5(key))
            {
                iv = hmac.ComputeHash(Encoding.UTF8.GetBytes(text));
            }
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(key, iv))
            {
                var data = Encoding.UTF8.GetBytes(text);
                return iv.Concat(encryptor.TransformFinalBlock(data, 0, data.Length)).ToArray();
            }
        }

        public static string Seal(string plain)
        {
            if (string.IsNullOrEmpty(plain)) return plain;
            return SealMark + Convert.ToBase64String(Encoding.UTF8.GetBytes(plain)) + SealMark;
        }

        public static bool TryOpen(string cipher, out string plain)
        {
            plain = null;
            if (string.IsNullOrEmpty(cipher) || cipher.Length < 3 || !cipher.StartsWith(SealMark, StringComparison.Ordinal)
                || !cipher.EndsWith(SealMark, StringComparison.Ordinal))
            {
                return false;
            }
            try
            {
                plain = Encoding.UTF8.GetString(Convert.FromBase64String(cipher.Substring(1, cipher.Length - 2)));
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>"张三丰" → "张**".</summary>
        public static string MaskName(string name)
        {
            if (string.IsNullOrEmpty(name)) return name;
            return name.Substring(0, 1) + new string('*', Math.Max(1, name.Length - 1));
        }

        /// <summary>"13812345678" → "138****5678".</summary>
        public static string MaskPhone(string phone)
        {
            if (string.IsNullOrEmpty(phone)) return phone;
            if (phone.Length < 7) return new string('*', phone.Length);
            return phone.Substring(0, 3) + new string('*', phone.Length - 7) + phone.Substring(phone.Length - 4);
        }

        /// <summary>Keeps the first few characters of a street address.</summary>
        public static string MaskAddress(string address)
        {
            if (string.IsNullOrEmpty(address)) return address;
            var keep = Math.Min(3, address.Length);
            return address.Substring(0, keep) + "****";
        }

        /// <summary>
        /// Takes the next number of the range for an order; null when the range is spent.
        /// </summary>
        public static WaybillIssue Take(WaybillRange range, List<WaybillIssue> issued, string orderId)
        {
            if (range.Available <= 0) return null;
            var issue = new WaybillIssue
            {
                Number = (range.Prefix ?? "") + (range.Start + range.Allocated).ToString(CultureInfo.InvariantCulture),
                CpCode = range.CpCode,
                Shop = range.Shop,
                OrderId = orderId,
                Range = range,
                Time = DateTime.Now,
                Details = new JObject()
            };
            range.Allocated++;
            issued.Add(issue);
            return issue;
        }

        public static void Cancel(WaybillIssue issue)
        {
            if (issue.Cancelled) return;
            issue.Cancelled = true;
            issue.Range.Cancelled++;
        }

        public static int Int(string text, int fallback)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : fallback;
        }

        public static long Long(string text, long fallback)
        {
            long value;
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : fallback;
        }

        public static JObject ParseBody(string body)
        {
            if (string.IsNullOrWhiteSpace(body)) return new JObject();
            return JObject.Parse(body);
        }
    }

    /// <summary>
    /// A range of waybill numbers a shop holds at a courier's net site: numbers Prefix + Start,
    /// Prefix + Start + 1, ... up to Quantity of them. A cancelled number gives its unit back.
    /// Extra carries the routing fields a platform's reply shows for the site (sort code, package
    /// centre and so on).
    /// </summary>
    public class WaybillRange
    {
        [JsonProperty("shop")]
        public string Shop { get; set; }
        [JsonProperty("cp_code")]
        public string CpCode { get; set; }
        [JsonProperty("company")]
        public string Company { get; set; }
        [JsonProperty("company_type")]
        public int CompanyType { get; set; }
        [JsonProperty("netsite_code")]
        public string NetsiteCode { get; set; }
        [JsonProperty("netsite_name")]
        public string NetsiteName { get; set; }
        [JsonProperty("settle_account")]
        public string SettleAccount { get; set; }
        [JsonProperty("prefix")]
        public string Prefix { get; set; }
        [JsonProperty("start")]
        public long Start { get; set; }
        [JsonProperty("quantity")]
        public long Quantity { get; set; }
        [JsonProperty("sender_address")]
        public JObject SenderAddress { get; set; }
        [JsonProperty("extra")]
        public JObject Extra { get; set; }

        [JsonIgnore]
        public long Allocated;
        [JsonIgnore]
        public long Cancelled;

        [JsonIgnore]
        public long Available
        {
            get { return Quantity - Allocated + Cancelled; }
        }

        public string ExtraText(string name)
        {
            return Extra == null ? "" : (string)Extra[name] ?? "";
        }
    }

    /// <summary>
    /// A waybill number taken from a range, for an order; Cancelled once it is given back.
    /// </summary>
    public class WaybillIssue
    {
        public string Number { get; set; }
        public string CpCode { get; set; }
        public string Shop { get; set; }
        public string OrderId { get; set; }
        public WaybillRange Range { get; set; }
        public bool Cancelled { get; set; }
        public DateTime Time { get; set; }
        public JObject Details { get; set; }
    }

    /// <summary>
    /// A waybill subscription's numbers as PDD and JD hand them out: Prefix + Next, counting up,
    /// Quantity of them left; a cancelled number gives its unit back.
    /// </summary>
    public class NumberRange
    {
        [JsonProperty("prefix")]
        public string Prefix { get; set; }

        [JsonProperty("next")]
        public long Next { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        public string Take()
        {
            var number = (Prefix ?? "") + Next.ToString(CultureInfo.InvariantCulture);
            Next++;
            Quantity--;
            return number;
        }

        public void GiveBack()
        {
            Quantity++;
        }
    }
}
