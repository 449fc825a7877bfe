// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The Pinduoduo part of the stand-in's data (PddRouterHandler, PddCloudHandler and the pdd/*
    /// calls of VendorAuthHandler), loaded on first use from these files of the data folder (each
    /// a JSON array; a missing file is an empty list):
    /// pdd_apps.json (apps: client_id, client_secret), pdd_shops.json (malls and
    /// their sessions), pdd_trades.json (orders in the shape of PDD's order_info plus mall_id,
    /// receivers in plain text: the stand-in serves them encrypted), pdd_fulfilments.json,
    /// pdd_goods.json, pdd_regions.json, pdd_refund_addresses.json (each record with mall_id),
    /// pdd_waybill_ranges.json (waybill subscriptions and their number ranges),
    /// pdd_std_templates.json (standard print templates).
    /// </summary>
    public partial class Store
    {
        private PddState _pdd;

        public PddState Pdd
        {
            get { return _pdd ?? (_pdd = LoadPdd()); }
        }

        private PddState LoadPdd()
        {
            var state = new PddState
            {
                Apps = Read<PddAppRecord>(DataDir, "pdd_apps.json"),
                Shops = Read<PddShopRecord>(DataDir, "pdd_shops.json"),
                Trades = Read<JObject>(DataDir, "pdd_trades.json", DateParseHandling.None),
                Fulfilments = Read<JObject>(DataDir, "pdd_fulfilments.json", DateParseHandling.None),
                Goods = Read<JObject>(DataDir, "pdd_goods.json", DateParseHandling.None),
                Regions = Read<JObject>(DataDir, "pdd_regions.json", DateParseHandling.None),
                RefundAddresses = Read<JObject>(DataDir, "pdd_refund_addresses.json", DateParseHandling.None),
                WaybillRanges = Read<PddWaybillRangeRecord>(DataDir, "pdd_waybill_ranges.json"),
                StdTemplates = Read<JObject>(DataDir, "pdd_std_templates.json", DateParseHandling.None)
            };
            foreach (var trade in state.Trades)
            {
                if (trade["address"] == null) trade["address"] = PddState.FullAddress(trade);
            }
            return state;
        }
    }

    public class PddState
    {
        /// <summary>Cipher types: the data_type of a decrypted item.</summary>
        public const int NameType = 1, PhoneType = 2, AddressType = 3;

        public List<PddAppRecord> Apps { get; set; }
        public List<PddShopRecord> Shops { get; set; }
        public List<JObject> Trades { get; set; }
        public List<JObject> Fulfilments { get; set; }
        public List<JObject> Goods { get; set; }
        public List<JObject> Regions { get; set; }
        public List<JObject> RefundAddresses { get; set; }
        public List<PddWaybillRangeRecord> WaybillRanges { get; set; }
        public List<JObject> StdTemplates { get; set; }

        /// <summary>The waybill numbers handed out (pdd_waybill_get_v2), cancelled ones included.</summary>
        public List<PddWaybillRecord> Waybills = new List<PddWaybillRecord>();

        /// <summary>Page codes issued by cloud_isv_page_code_v2, by code.</summary>
        public Dictionary<string, PddPageCode> PageCodes = new Dictionary<string, PddPageCode>();

        /// <summary>How often each order has changed (its pdp_version), by order_sn.</summary>
        public Dictionary<string, int> Versions = new Dictionary<string, int>();

        public PddAppRecord App
        {
            get { return Apps.FirstOrDefault() ?? new PddAppRecord(); }
        }

        public PddShopRecord ShopByMall(string mallId)
        {
            long id;
            if (!long.TryParse(mallId, NumberStyles.Integer, CultureInfo.InvariantCulture, out id)) return null;
            return Shops.FirstOrDefault(s => s.MallId == id);
        }

        public PddShopRecord ShopByToken(string accessToken)
        {
            if (string.IsNullOrEmpty(accessToken)) return null;
            return Shops.FirstOrDefault(s => s.AccessToken == accessToken);
        }

        public JObject Trade(PddShopRecord shop, string orderSn)
        {
            return Trades.FirstOrDefault(t => (long?)t["mall_id"] == shop.MallId && (string)t["order_sn"] == orderSn);
        }

        public IEnumerable<JObject> Of(IEnumerable<JObject> records, PddShopRecord shop)
        {
            return records.Where(r => (long?)r["mall_id"] == shop.MallId);
        }

        /// <summary>Marks an order changed: a new updated_at and one more version.</summary>
        public void Touch(JObject trade)
        {
            trade["updated_at"] = PlatformData.Text(DateTime.Now);
            var sn = (string)trade["order_sn"] ?? "";
            int version;
            Versions.TryGetValue(sn, out version);
            Versions[sn] = version + 1;
        }

        public int Version(JObject trade)
        {
            int version;
            Versions.TryGetValue((string)trade["order_sn"] ?? "", out version);
            return version + 1;
        }

        public static string FullAddress(JObject trade)
        {
            return string.Concat((string)trade["province"], (string)trade["city"], (string)trade["town"], (string)trade["receiver_address"]);
        }

        #region 加密

        /// <summary>
        /// The AES key of a mall's data: MD5 of the app's client secret and the mall id.
        /// </summary>
        private byte[] Key(long mallId)
        {
            return PlatformData.Md5(App.ClientSecret + ":" + mallId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A mall's cipher text of a receiver field: "~" + Base64(IV + AES-128-CBC of the UTF-8
        /// text) + "~" + type + "~" (PlatformData.AesSealed).
        /// </summary>
        public string Encrypt(long mallId, string text, int type)
        {
            if (string.IsNullOrEmpty(text)) return text;
            return "~" + Convert.ToBase64String(PlatformData.AesSealed(Key(mallId), text)) + "~" + type.ToString(CultureInfo.InvariantCulture) + "~";
        }

        public static bool IsCipher(string text)
        {
            return !string.IsNullOrEmpty(text) && text.Length > 2 && text[0] == '~' && text[text.Length - 1] == '~';
        }

        /// <summary>
        /// The plain text and type of a mall's cipher text; false when it is no cipher text of
        /// that mall.
        /// </summary>
        public bool TryDecrypt(long mallId, string cipher, out string text, out int type)
        {
            text = null;
            type = 0;
            if (!IsCipher(cipher)) return false;
            var parts = cipher.Trim('~').Split('~');
            if (parts.Length != 2 || !int.TryParse(parts[1], out type)) return false;
            try
            {
                var data = Convert.FromBase64String(parts[0]);
                if (data.Length < 32) return false;
                using (var aes = Aes.Create())
                using (var decryptor = aes.CreateDecryptor(Key(mallId), data.Take(16).ToArray()))
                {
                    text = Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
                    return true;
                }
            }
            catch (Exception)
            {
                text = null;
                return false;
            }
        }

        /// <summary>
        /// The masked form of a plain field: a name keeps its first character, a phone its
        /// first three and last four digits, an address its first half.
        /// </summary>
        public static string Mask(string text, int type)
        {
            if (string.IsNullOrEmpty(text)) return text;
            switch (type)
            {
                case NameType:
                    return PlatformData.MaskName(text);
                case PhoneType:
                    return text.Length >= 7 ? text.Substring(0, 3) + "****" + text.Substring(text.Length - 4) : "****";
                default:
                    return text.Substring(0, text.Length / 2) + "****";
            }
        }

        /// <summary>The receiver fields of an order or fulfilment and the type each is encrypted as.</summary>
        public static readonly KeyValuePair<string, int>[] ReceiverFields =
        {
            new KeyValuePair<string, int>("receiver_name", NameType),
            new KeyValuePair<string, int>("receiver_phone", PhoneType),
            new KeyValuePair<string, int>("receiver_address", AddressType),
            new KeyValuePair<string, int>("address", AddressType),
            new KeyValuePair<string, int>("street", AddressType)
        };

        /// <summary>A copy of a stored record as the platform serves it: receiver fields encrypted.</summary>
        public JObject Served(long mallId, JObject record)
        {
            var copy = (JObject)record.DeepClone();
            foreach (var field in ReceiverFields)
            {
                var value = copy[field.Key] as JValue;
                if (value != null && value.Type == JTokenType.String && !IsCipher((string)value))
                {
                    copy[field.Key] = Encrypt(mallId, (string)value, field.Value);
                }
            }
            return copy;
        }

        #endregion
    }

    public class PddAppRecord
    {
        [JsonProperty("client_id")]
        public string ClientId { get; set; }

        [JsonProperty("client_secret")]
        public string ClientSecret { get; set; }
    }

    /// <summary>
    /// A PDD mall: its session (access_token valid until expires_at), the authorisation code
    /// that gives it (auth_code) and the vendor's seller id of the shop.
    /// </summary>
    public class PddShopRecord : IAuthorisable
    {
        [JsonProperty("mall_id")]
        public long MallId { get; set; }

        [JsonProperty("mall_name")]
        public string MallName { get; set; }

        [JsonProperty("mall_desc")]
        public string MallDesc { get; set; }

        [JsonProperty("logo")]
        public string Logo { get; set; }

        [JsonProperty("merchant_type")]
        public int MerchantType { get; set; }

        [JsonProperty("seller_id")]
        public int SellerId { get; set; }

        /// <summary>The desktop account the shop belongs to; 0 for any.</summary>
        [JsonProperty("account_id")]
        public long AccountId { get; set; }

        [JsonProperty("auth_code")]
        public string AuthCode { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("expires_at")]
        public DateTime ExpiresAt { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        /// <summary>When the refresh token stops working; unset for never.</summary>
        [JsonProperty("refresh_expires_at")]
        public DateTime? RefreshExpiresAt { get; set; }

        /// <summary>How long a refreshed session lasts; 30 days when unset.</summary>
        [JsonProperty("session_seconds")]
        public long SessionSeconds { get; set; }
    }

    /// <summary>
    /// A waybill subscription of a mall: the courier (wp_code) and branch, the numbers it hands
    /// out (prefix + next, counting up) and how many are left (quantity).
    /// </summary>
    public class PddWaybillRangeRecord : NumberRange
    {
        [JsonProperty("mall_id")]
        public long MallId { get; set; }

        [JsonProperty("wp_code")]
        public string WpCode { get; set; }

        [JsonProperty("wp_type")]
        public int WpType { get; set; }

        [JsonProperty("branch_code")]
        public string BranchCode { get; set; }

        [JsonProperty("branch_name")]
        public string BranchName { get; set; }

        [JsonProperty("shipp_address_cols")]
        public List<JObject> ShippAddressCols { get; set; }

        [JsonProperty("service_info_cols")]
        public List<JObject> ServiceInfoCols { get; set; }
    }

    public class PddWaybillRecord
    {
        public long MallId { get; set; }
        public string WpCode { get; set; }
        public string BranchCode { get; set; }
        public string WaybillCode { get; set; }
        public string ParentWaybillCode { get; set; }
        public string ObjectId { get; set; }
        public JObject Sender { get; set; }
        public JObject Recipient { get; set; }
        public DateTime Time { get; set; }
        public bool Cancelled { get; set; }
    }

    public class PddPageCode
    {
        public string Ati { get; set; }
        public HashSet<long> Malls { get; set; }
    }
}
