// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The JD part of the stand-in's data (JdHandler, JdCloudTemplateHandler), loaded on first use
    /// from these files of the data folder (each a JSON array; a missing file is an empty list):
    /// jd_apps.json (app_key, app_secret), jd_shops.json (vendors and their sessions),
    /// jd_orders.json (orders in JD's wire shape with venderId and oaid: orderId, orderState,
    /// amounts and times as text, consigneeInfo in plain text, which the stand-in serves
    /// TDE-encrypted, itemInfoList), jd_wares.json (wareId, venderId, title, wareStatus, outerId,
    /// logo, shopId, jdPrice, stockNum, modified, skus: skuId, wareId, skuName, outerId, jdPrice,
    /// stockNum), jd_areas.json (areaId, areaName, level, parentId, status),
    /// jd_waybill_ranges.json (LDOP carrier contracts and their number ranges), jd_providers.json
    /// (carriers: id, providerCode, providerName, providerState), jd_delivery_companies.json (id,
    /// name, description), jd_templates.json (standard print templates: cpCode,
    /// standardTemplateId, standardTemplateName, standardTemplateUrl, standardWaybillType).
    /// </summary>
    public partial class Store
    {
        private JdState _jd;

        public JdState Jd
        {
            get { return _jd ?? (_jd = LoadJd()); }
        }

        private JdState LoadJd()
        {
            return new JdState
            {
                Apps = Read<AppRecord>(DataDir, "jd_apps.json"),
                Shops = Read<JdShopRecord>(DataDir, "jd_shops.json"),
                Orders = Read<JObject>(DataDir, "jd_orders.json", DateParseHandling.None),
                Wares = Read<JObject>(DataDir, "jd_wares.json", DateParseHandling.None),
                Areas = Read<JObject>(DataDir, "jd_areas.json", DateParseHandling.None),
                WaybillRanges = Read<JdWaybillRangeRecord>(DataDir, "jd_waybill_ranges.json"),
                Providers = Read<JObject>(DataDir, "jd_providers.json", DateParseHandling.None),
                DeliveryCompanies = Read<JObject>(DataDir, "jd_delivery_companies.json", DateParseHandling.None),
                StdTemplates = Read<JObject>(DataDir, "jd_templates.json", DateParseHandling.None)
            };
        }
    }

    public class JdState
    {
        public List<AppRecord> Apps { get; set; }
        public List<JdShopRecord> Shops { get; set; }
        public List<JObject> Orders { get; set; }
        public List<JObject> Wares { get; set; }
        public List<JObject> Areas { get; set; }
        public List<JdWaybillRangeRecord> WaybillRanges { get; set; }
        public List<JObject> Providers { get; set; }
        public List<JObject> DeliveryCompanies { get; set; }
        public List<JObject> StdTemplates { get; set; }

        /// <summary>The waybill numbers handed out (ldop waybill receive), cancelled ones included.</summary>
        public List<JdWaybillRecord> Waybills = new List<JdWaybillRecord>();

        /// <summary>The TDE vouchers issued, by voucher id (tid).</summary>
        public Dictionary<string, JdVoucher> Vouchers = new Dictionary<string, JdVoucher>();

        /// <summary>The vendors' own print templates put through cloud/put_jos_template.</summary>
        public List<JdJosTemplate> JosTemplates = new List<JdJosTemplate>();

        public AppRecord App
        {
            get { return Apps.FirstOrDefault() ?? new AppRecord(); }
        }

        public JdShopRecord ShopByToken(string accessToken)
        {
            if (string.IsNullOrEmpty(accessToken)) return null;
            return Shops.FirstOrDefault(s => s.AccessToken == accessToken);
        }

        public IEnumerable<JObject> OrdersOf(JdShopRecord shop)
        {
            return Orders.Where(o => (long?)o["venderId"] == shop.VenderId);
        }

        public JObject Order(JdShopRecord shop, string orderId)
        {
            return OrdersOf(shop).FirstOrDefault(o => (string)o["orderId"] == orderId);
        }

        #region TDE

        /// <summary>The 16-byte id of a vendor's TDE master key (derived from the vendor id).</summary>
        public byte[] KeyId(long venderId)
        {
            return PlatformData.Md5("tde-key-id:" + venderId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>A vendor's TDE master key: 16 bytes derived from the vendor id and the app secret.</summary>
        public byte[] Key(long venderId)
        {
            return PlatformData.Md5("tde-key:" + venderId.ToString(CultureInfo.InvariantCulture) + ":" + App.AppSecret);
        }

        /// <summary>
        /// The TDE cipher text of a text under the vendor's master key: Base64 of byte 0, the key
        /// id, a 16-byte IV (derived from the text) and the AES-128-CBC/PKCS7 encryption of its
        /// UTF-8 bytes.
        /// </summary>
        public string Encrypt(long venderId, string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            return Convert.ToBase64String(new byte[] { 0 }.Concat(KeyId(venderId)).Concat(PlatformData.AesSealed(Key(venderId), text)).ToArray());
        }

        /// <summary>The consignee fields JD sends as TDE cipher text.</summary>
        public static readonly string[] ConsigneeFields = { "fullname", "telephone", "mobile", "fullAddress" };

        /// <summary>
        /// A copy of a stored order as JD serves it: only the top-level fields that
        /// optionalFields names (all when it is empty), the consignee's fields encrypted.
        /// </summary>
        public JObject Served(JdShopRecord shop, JObject order, string optionalFields)
        {
            var copy = PlatformData.Pick(order, PlatformData.CommaList(optionalFields));
            var consignee = copy["consigneeInfo"] as JObject;
            if (consignee != null)
            {
                foreach (var field in ConsigneeFields)
                {
                    var value = consignee[field] as JValue;
                    if (value != null && value.Type == JTokenType.String) consignee[field] = Encrypt(shop.VenderId, (string)value);
                }
            }
            return copy;
        }

        #endregion
    }

    /// <summary>
    /// A JD vendor: its session (access_token valid until expires_at) and the vendor data the
    /// shop and address queries serve.
    /// </summary>
    public class JdShopRecord
    {
        [JsonProperty("vender_id")]
        public long VenderId { get; set; }

        [JsonProperty("shop_id")]
        public long ShopId { get; set; }

        [JsonProperty("shop_name")]
        public string ShopName { get; set; }

        [JsonProperty("logo_url")]
        public string LogoUrl { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("expires_at")]
        public DateTime ExpiresAt { get; set; }

        /// <summary>Service subscriptions: item_code and end_date (Unix milliseconds).</summary>
        [JsonProperty("vas")]
        public List<JObject> Vas { get; set; }

        /// <summary>
        /// The vendor's address book (jingdong.vender.shipAddress.query), as served: addressId,
        /// contactName, mobile, phone, provinceId, provinceName, cityId, cityName, countyId,
        /// countyName, address, isDefault.
        /// </summary>
        [JsonProperty("ship_addresses")]
        public List<JObject> ShipAddresses { get; set; }

        /// <summary>The delivery companies bound to the vendor; all of jd_delivery_companies.json when unset.</summary>
        [JsonProperty("delivery_company_ids")]
        public List<long> DeliveryCompanyIds { get; set; }
    }

    /// <summary>
    /// An LDOP carrier contract of a vendor: the carrier (provider_code, provider_id), the branch
    /// (branch_code, or settlement_code for carriers that JD runs itself), the numbers it hands
    /// out (prefix + next, counting up), how many are left (quantity) and its recharges.
    /// </summary>
    public class JdWaybillRangeRecord : NumberRange
    {
        [JsonProperty("vender_id")]
        public long VenderId { get; set; }

        [JsonProperty("provider_id")]
        public int ProviderId { get; set; }

        [JsonProperty("provider_code")]
        public string ProviderCode { get; set; }

        [JsonProperty("provider_name")]
        public string ProviderName { get; set; }

        [JsonProperty("branch_code")]
        public string BranchCode { get; set; }

        [JsonProperty("branch_name")]
        public string BranchName { get; set; }

        [JsonProperty("settlement_code")]
        public string SettlementCode { get; set; }

        /// <summary>Recharges of the contract: time ("yyyy-MM-dd HH:mm:ss") and amount.</summary>
        [JsonProperty("recharges")]
        public List<JObject> Recharges { get; set; }
    }

    public class JdWaybillRecord
    {
        public long VenderId { get; set; }
        public string ProviderCode { get; set; }
        public int ProviderId { get; set; }
        public string BranchCode { get; set; }
        public string WaybillCode { get; set; }
        public JObject FromAddress { get; set; }
        public JObject ToAddress { get; set; }
        public DateTime Time { get; set; }
        public bool Cancelled { get; set; }
    }

    public class JdVoucher
    {
        public string Tid { get; set; }
        public string Key { get; set; }
        public long VenderId { get; set; }
        public DateTime Expired { get; set; }
    }

    public class JdJosTemplate
    {
        public long VendorId { get; set; }
        public int TemplateId { get; set; }
        public string Content { get; set; }
        public DateTime Time { get; set; }
    }
}
