// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The Kuaishou shop platform's part of the stand-in's data (KuaiShouHandler and the
    /// custom-template service, KuaiShouTemplateHandler). Seeded from the data folder, each file a
    /// JSON array:
    /// kuaishou_apps.json       [{app_key, sign_secret}]
    /// kuaishou_shops.json      [{access_token, seller_id, seller_open_id, seller_nick, shop_name,
    ///                          shop_type, expires_at}]
    /// kuaishou_orders.json     orders in the shape of open.order.detail's data (orderBaseInfo,
    ///                          orderAddress, orderItemInfoList ...), orderBaseInfo.sellerOpenId
    ///                          naming the shop; orderAddress holds the receiver in plain text
    ///                          (receiverName, receiverMobile, detailAddress), replies carry it
    ///                          encrypted and masked.
    /// kuaishou_items.json      open.item.list.get's items, each with sellerOpenId.
    /// kuaishou_waybill_ranges.json  WaybillRange items (shop = seller_open_id, cp_code = express
    ///                          company code, settle_account; sender_address in Kuaishou's names).
    /// kuaishou_templates.json  standard templates [{templateCode, templateName, templateUrl,
    ///                          expressCompanyCode, standardTemplateCode}].
    /// kuaishou_custom_templates.json  [{sellerOpenId, type, customTemplateCode,
    ///                          customTemplateName, customTemplateUrl, standardTemplateCode}].
    /// kuaishou_printer_elements.json  [{itemCode, itemName, itemType}].
    /// </summary>
    public partial class Store
    {
        private KuaiShouState _kuaiShou;

        public KuaiShouState KuaiShou
        {
            get
            {
                return _kuaiShou ?? (_kuaiShou = new KuaiShouState
                {
                    Apps = Read<JObject>(DataDir, "kuaishou_apps.json"),
                    Shops = Read<KuaiShouShop>(DataDir, "kuaishou_shops.json"),
                    Orders = Read<JObject>(DataDir, "kuaishou_orders.json"),
                    Items = Read<JObject>(DataDir, "kuaishou_items.json"),
                    Ranges = Read<WaybillRange>(DataDir, "kuaishou_waybill_ranges.json"),
                    Templates = Read<JObject>(DataDir, "kuaishou_templates.json"),
                    CustomTemplates = Read<JObject>(DataDir, "kuaishou_custom_templates.json"),
                    PrinterElements = Read<JObject>(DataDir, "kuaishou_printer_elements.json"),
                    Waybills = new List<WaybillIssue>(),
                    UploadedTemplates = new Dictionary<string, string>()
                });
            }
        }
    }

    public class KuaiShouState
    {
        public List<JObject> Apps { get; set; }
        public List<KuaiShouShop> Shops { get; set; }
        public List<JObject> Orders { get; set; }
        public List<JObject> Items { get; set; }
        public List<WaybillRange> Ranges { get; set; }
        public List<JObject> Templates { get; set; }
        public List<JObject> CustomTemplates { get; set; }
        public List<JObject> PrinterElements { get; set; }

        /// <summary>The waybill numbers taken (and cancelled) through the calls.</summary>
        public List<WaybillIssue> Waybills { get; set; }

        /// <summary>The custom templates' XML the template service holds, by "{userId}/{templateId}".</summary>
        public Dictionary<string, string> UploadedTemplates { get; set; }

        public JObject Order(KuaiShouShop shop, long oid)
        {
            return Orders.FirstOrDefault(o => o["orderBaseInfo"] != null && (long?)o["orderBaseInfo"]["oid"] == oid
                                              && (string)o["orderBaseInfo"]["sellerOpenId"] == shop.SellerOpenId);
        }
    }

    public class KuaiShouShop
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
        [JsonProperty("seller_id")]
        public long SellerId { get; set; }
        [JsonProperty("seller_open_id")]
        public string SellerOpenId { get; set; }
        [JsonProperty("seller_nick")]
        public string SellerNick { get; set; }
        [JsonProperty("shop_name")]
        public string ShopName { get; set; }
        [JsonProperty("shop_type")]
        public int ShopType { get; set; }
        [JsonProperty("expires_at")]
        public DateTime ExpiresAt { get; set; }
    }
}
