using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// The Douyin shop platform's part of the stand-in's data (DouyinHandler and the Douyin relay
    /// of the vendor, DouyinRelayHandler). Seeded from the data folder, each file a JSON array:
    /// douyin_apps.json       [{app_key, app_secret}]: the apps whose calls are accepted.
    /// douyin_shops.json      [{shop_id, shop_name, access_token, expires_at}]: a token past
    ///                        expires_at is refused as expired.
    /// douyin_orders.json     shop orders in the shape of order.orderDetail's shop_order_detail,
    ///                        with shop_id and the receiver in plain text (post_receiver, post_tel,
    ///                        post_addr.detail); replies carry them masked and encrypted.
    /// douyin_products.json   product.listV2 items, each with shop_id.
    /// douyin_regions.json    [{code, father_code, level (province|city|district|street), name}].
    /// douyin_companies.json  [{id, name, code}]: the couriers order.logisticsCompanyList gives.
    /// douyin_templates.json  logistics.templateList's template_data items.
    /// douyin_waybill_ranges.json  WaybillRange items (shop = shop_id, cp_code = Douyin courier code).
    /// douyin_addresses.json  address.list items, each with shop_id.
    /// douyin_aftersales.json trade.refundListSearch's aftersale_list items, each with shop_id
    ///                        and status (PENDING_MERCHANT_USER and so on).
    /// douyin_address_notices.json / douyin_refund_notices.json / douyin_refund_tags.json: the
    ///                        relay's notices [{pid, shopId, ...}] (tags also carry tag).
    /// </summary>
    public partial class Store
    {
        private DouyinState _douyin;

        public DouyinState Douyin
        {
            get
            {
                return _douyin ?? (_douyin = new DouyinState
                {
                    Apps = Read<JObject>(DataDir, "douyin_apps.json"),
                    Shops = Read<DouyinShop>(DataDir, "douyin_shops.json"),
                    Orders = Read<JObject>(DataDir, "douyin_orders.json"),
                    Products = Read<JObject>(DataDir, "douyin_products.json"),
                    Regions = Read<JObject>(DataDir, "douyin_regions.json"),
                    Companies = Read<JObject>(DataDir, "douyin_companies.json"),
                    Templates = Read<JObject>(DataDir, "douyin_templates.json"),
                    Ranges = Read<WaybillRange>(DataDir, "douyin_waybill_ranges.json"),
                    Addresses = Read<JObject>(DataDir, "douyin_addresses.json"),
                    Aftersales = Read<JObject>(DataDir, "douyin_aftersales.json"),
                    AddressNotices = Read<JObject>(DataDir, "douyin_address_notices.json"),
                    RefundNotices = Read<JObject>(DataDir, "douyin_refund_notices.json"),
                    RefundTags = Read<JObject>(DataDir, "douyin_refund_tags.json"),
                    Waybills = new List<WaybillIssue>()
                });
            }
        }
    }

    public class DouyinState
    {
        public List<JObject> Apps { get; set; }
        public List<DouyinShop> Shops { get; set; }
        public List<JObject> Orders { get; set; }
        public List<JObject> Products { get; set; }
        public List<JObject> Regions { get; set; }
        public List<JObject> Companies { get; set; }
        public List<JObject> Templates { get; set; }
        public List<WaybillRange> Ranges { get; set; }
        public List<JObject> Addresses { get; set; }
        public List<JObject> Aftersales { get; set; }
        public List<JObject> AddressNotices { get; set; }
        public List<JObject> RefundNotices { get; set; }
        public List<JObject> RefundTags { get; set; }

        /// <summary>The waybill numbers taken (and cancelled) through the calls.</summary>
        public List<WaybillIssue> Waybills { get; set; }

        public JObject Order(long shopId, string orderId)
        {
            return Orders.FirstOrDefault(o => (long?)o["shop_id"] == shopId && (string)o["order_id"] == orderId);
        }
    }

    public class DouyinShop
    {
        [JsonProperty("shop_id")]
        public long ShopId { get; set; }
        [JsonProperty("shop_name")]
        public string ShopName { get; set; }
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
        [JsonProperty("expires_at")]
        public DateTime ExpiresAt { get; set; }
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
    /// What the shop platforms' stand-ins share: reading times in their various forms, the
    /// platforms' encryption of receivers (a value sealed by the stand-in is opened only by it),
    /// masking, and taking waybill numbers from a range.
    /// </summary>
    public static class PlatformData
    {
        private const string SealMark = "#";

        /// <summary>
        /// A time given as Unix seconds or milliseconds (number or digits), as
        /// "yyyy-MM-dd HH:mm:ss", or as 1688's "yyyyMMddHHmmssfff+0800"; null when there is none.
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
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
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

        /// <summary>
        /// The page (counted from first) of size items of a list.
        /// </summary>
        public static List<T> Page<T>(IEnumerable<T> items, int page, int size, int first)
        {
            if (size <= 0) size = 10;
            var index = Math.Max(0, page - first);
            return items.Skip(index * size).Take(size).ToList();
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
}
