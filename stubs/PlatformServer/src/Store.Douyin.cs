// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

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
    ///                        relay's notices [{pid, shopId, ...}] (tags also carry tag, address
    ///                        notices the receiver as changed: post_receiver, post_tel, post_addr).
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
                    Apps = Read<AppRecord>(DataDir, "douyin_apps.json"),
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
        public List<AppRecord> Apps { get; set; }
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
}
