// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The data of the shops the vendor's server reaches for the program (youzan/*, ali1688/*,
    /// ali1688c2m/*, fxw/*, logistics/*). Seeded from the data folder, each file a JSON array:
    /// youzan_shops.json        [{seller_id, access_token, expires_at}]
    /// youzan_trades.json       [{seller_id, full_order_info}]: full_order_info as Youzan gives it
    ///                          (order_info.tid, .status, .created, .pay_time ...;
    ///                          address_info.receiver_name ...).
    /// ali1688_shops.json       [{seller_id, access_token, expires_at}] (1688 一件代发)
    /// ali1688_orders.json      orders as 1688 gives them (baseInfo.id, .sellerID, .status,
    ///                          .createTime ...); encryptOutOrderInfo holds oaid and the receiver
    ///                          in plain (receiverName, receiverMobile, receiverAddress), replies
    ///                          carry it encrypted.
    /// ali1688_products.json    [{seller_id, ...product}]
    /// ali1688c2m_shops.json    [{seller_id, access_token, expires_at, decrypt_quota}] (同城直配)
    /// ali1688c2m_orders.json   orders (baseInfo.id, .ascpSupplierId = the shop's seller_id ...),
    ///                          each with caid and its receiver (name, mobile, province ...), which
    ///                          only the decrypt call gives out.
    /// ali1688c2m_products.json [{seller_id, ...product}]
    /// fxw_shops.json           [{shopex_id, api_url}]
    /// fxw_trades.json          trades as FXW gives them (tid, status, modified ...), each with
    ///                          shopex_id.
    /// logistics_orders.json    [{session_token, Tid, Shopid, CompanyName, Sid, ConsignTime}]: the
    ///                          shipment logistics/get_logistics_info gives.
    /// </summary>
    public partial class Store
    {
        private VendorShopsState _vendorShops;

        public VendorShopsState VendorShops
        {
            get
            {
                return _vendorShops ?? (_vendorShops = new VendorShopsState
                {
                    YouzanShops = Read<PlatformShop>(DataDir, "youzan_shops.json"),
                    YouzanTrades = Read<JObject>(DataDir, "youzan_trades.json"),
                    Ali1688Shops = Read<PlatformShop>(DataDir, "ali1688_shops.json"),
                    Ali1688Orders = Read<JObject>(DataDir, "ali1688_orders.json"),
                    Ali1688Products = Read<JObject>(DataDir, "ali1688_products.json"),
                    C2MShops = Read<PlatformShop>(DataDir, "ali1688c2m_shops.json"),
                    C2MOrders = Read<JObject>(DataDir, "ali1688c2m_orders.json"),
                    C2MProducts = Read<JObject>(DataDir, "ali1688c2m_products.json"),
                    FxwShops = Read<JObject>(DataDir, "fxw_shops.json"),
                    FxwTrades = Read<JObject>(DataDir, "fxw_trades.json"),
                    LogisticsOrders = Read<JObject>(DataDir, "logistics_orders.json"),
                    EbillOpenStatus = new Dictionary<string, string>()
                });
            }
        }
    }

    public class VendorShopsState
    {
        public List<PlatformShop> YouzanShops { get; set; }
        public List<JObject> YouzanTrades { get; set; }
        public List<PlatformShop> Ali1688Shops { get; set; }
        public List<JObject> Ali1688Orders { get; set; }
        public List<JObject> Ali1688Products { get; set; }
        public List<PlatformShop> C2MShops { get; set; }
        public List<JObject> C2MOrders { get; set; }
        public List<JObject> C2MProducts { get; set; }
        public List<JObject> FxwShops { get; set; }
        public List<JObject> FxwTrades { get; set; }
        public List<JObject> LogisticsOrders { get; set; }

        /// <summary>1688 shops' e-bill open status, by "{seller_id}/{channel}".</summary>
        public Dictionary<string, string> EbillOpenStatus { get; set; }
    }

    /// <summary>
    /// A shop on a platform reached through the vendor: its id and the session that names it,
    /// refused once past ExpiresAt; C2M shops also have a daily decrypt quota.
    /// </summary>
    public class PlatformShop
    {
        [JsonProperty("seller_id")]
        public string SellerId { get; set; }
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
        [JsonProperty("expires_at")]
        public DateTime ExpiresAt { get; set; }
        [JsonProperty("decrypt_quota")]
        public int DecryptQuota { get; set; }

        [JsonIgnore]
        public int DecryptsToday;
        [JsonIgnore]
        public DateTime DecryptDay;
    }
}
