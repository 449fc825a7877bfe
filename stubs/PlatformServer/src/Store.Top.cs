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
    /// The Taobao open platform's part of the stand-in's data (TopHandler, and TopVendorHandler
    /// for the vendor's taotrade/taorefund relay). Seeded from the data folder, each file a JSON
    /// array, the records in TOP's wire names:
    /// top_apps.json            [{app_key, app_secret}]: the apps whose signed calls are accepted.
    /// top_shops.json           [{session, token, seller_nick, user_id, expires, secret_version,
    ///                          secret, pickup_signed, shop}]: a seller's session (refused once
    ///                          past expires), the vendor-side shop token (session_token of
    ///                          taotrade/*), the version and base64 AES key of the seller's
    ///                          privacy secret (when secret is left out, the md5 of
    ///                          "seller_nick|secret_version", so it stays the same from one start
    ///                          to the next, as a seller's secret does), whether the
    ///                          seller has signed up for GuoGuo pickup, and the shop's profile
    ///                          ({sid, cid, title, desc, ...}) for taobao.shop.seller.get.
    /// top_trades.json          trades as taobao.trade.fullinfo.get gives them (tid, status, type,
    ///                          created, modified, buyer_nick, receiver_*, oaid, seller_memo,
    ///                          seller_flag, orders [{oid, status, title, num, ...}], ...), each
    ///                          with seller_nick; the buyer fields in plain text, the replies carry
    ///                          them encrypted the way SecurityClientV2 decrypts.
    /// top_refunds.json         [{seller_nick, refund_id, tid, oid, status, modified}].
    /// top_fenxiao_orders.json  purchase orders (fenxiao_id, status, created, modified, buyer_nick,
    ///                          receiver {name, mobile_phone, phone, state, city, district,
    ///                          address}, ...), each with seller_nick.
    /// top_dealer_orders.json   dealer orders (dealer_order_id, order_status, receiver {...}, ...),
    ///                          each with seller_nick.
    /// top_items.json           items (num_iid, title, approve_status onsale|instock, outer_id,
    ///                          price, num, list_time, modified, is_virtual, ...), each with
    ///                          seller_nick.
    /// top_areas.json           [{id, type, name, parent_id, zip}].
    /// top_reshippings.json     Tmall reshipping disputes (dispute_id, bizorder_id, status
    ///                          WAIT_SELLER_AGREE|WAIT_SELLER_CONSIGN|WAIT_BUYER_RECEIVE, ...), each
    ///                          with seller_nick.
    /// top_shopcats.json        [{cid, parent_cid, name, is_parent}] (taobao.shopcats.list.get).
    /// top_addresses.json       the sellers' addresses (contact_id, contact_name, province, city,
    ///                          country, addr, mobile_phone, ...), each with seller_nick.
    /// </summary>
    public partial class Store
    {
        private TopState _top;

        public TopState Top
        {
            get
            {
                if (_top != null) return _top;
                _top = new TopState
                {
                    Apps = Read<AppRecord>(DataDir, "top_apps.json"),
                    Shops = Read<TopShop>(DataDir, "top_shops.json"),
                    Trades = Read<JObject>(DataDir, "top_trades.json"),
                    Refunds = Read<JObject>(DataDir, "top_refunds.json"),
                    FenxiaoOrders = Read<JObject>(DataDir, "top_fenxiao_orders.json"),
                    DealerOrders = Read<JObject>(DataDir, "top_dealer_orders.json"),
                    Items = Read<JObject>(DataDir, "top_items.json"),
                    Areas = Read<JObject>(DataDir, "top_areas.json"),
                    Reshippings = Read<JObject>(DataDir, "top_reshippings.json"),
                    ShopCats = Read<JObject>(DataDir, "top_shopcats.json"),
                    Addresses = Read<JObject>(DataDir, "top_addresses.json"),
                    SecretGroups = new Dictionary<string, HashSet<string>>(),
                    Assembles = new List<JObject>()
                };
                foreach (var shop in _top.Shops.Where(s => string.IsNullOrEmpty(s.Secret)))
                {
                    shop.Secret = Convert.ToBase64String(PlatformData.Md5(shop.SellerNick + "|" + shop.SecretVersion.ToString(CultureInfo.InvariantCulture)));
                }
                return _top;
            }
        }
    }

    public class TopState
    {
        public List<AppRecord> Apps { get; set; }
        public List<TopShop> Shops { get; set; }
        public List<JObject> Trades { get; set; }
        public List<JObject> Refunds { get; set; }
        public List<JObject> FenxiaoOrders { get; set; }
        public List<JObject> DealerOrders { get; set; }
        public List<JObject> Items { get; set; }
        public List<JObject> Areas { get; set; }
        public List<JObject> Reshippings { get; set; }
        public List<JObject> ShopCats { get; set; }
        public List<JObject> Addresses { get; set; }

        /// <summary>The star-group (secret group) mobiles by oaid.</summary>
        public Dictionary<string, HashSet<string>> SecretGroups { get; set; }

        /// <summary>The merged-shipment groups taobao.fulfillment.order.assemble was sent.</summary>
        public List<JObject> Assembles { get; set; }

        public TopShop ShopBySession(string session)
        {
            if (string.IsNullOrEmpty(session)) return null;
            return Shops.FirstOrDefault(s => s.Session == session);
        }

        public TopShop ShopByToken(string token)
        {
            if (string.IsNullOrEmpty(token)) return null;
            return Shops.FirstOrDefault(s => s.Token == token);
        }

        public IEnumerable<JObject> TradesOf(TopShop shop)
        {
            return Of(Trades, shop);
        }

        public JObject Trade(TopShop shop, long tid)
        {
            return TradesOf(shop).FirstOrDefault(t => (long?)t["tid"] == tid);
        }

        /// <summary>The records (with seller_nick) of the shop's seller.</summary>
        public static IEnumerable<JObject> Of(IEnumerable<JObject> records, TopShop shop)
        {
            return records.Where(r => (string)r["seller_nick"] == shop.SellerNick);
        }
    }

    /// <summary>
    /// A Taobao seller as the gateway knows it: the session the program's shop holds, and the
    /// privacy secret its trades are encrypted with.
    /// </summary>
    public class TopShop
    {
        [JsonProperty("session")]
        public string Session { get; set; }
        [JsonProperty("token")]
        public string Token { get; set; }
        [JsonProperty("seller_nick")]
        public string SellerNick { get; set; }
        [JsonProperty("user_id")]
        public long UserId { get; set; }
        [JsonProperty("expires")]
        public DateTime Expires { get; set; }
        [JsonProperty("secret_version")]
        public long SecretVersion { get; set; } = 1;
        [JsonProperty("secret")]
        public string Secret { get; set; }
        [JsonProperty("pickup_signed")]
        public bool PickupSigned { get; set; }
        [JsonProperty("shop")]
        public JObject Shop { get; set; }

        /// <summary>
        /// A buyer field in the form SecurityClientV2 decrypts: ~cipher~version~, or for a phone
        /// $first three digits$cipher of the rest$version$; cipher is base64 of AES-CBC (PKCS7,
        /// zero IV) under the seller's secret. Empty values stay as they are.
        /// </summary>
        public string Encrypt(string plain, bool phone)
        {
            if (string.IsNullOrEmpty(plain)) return plain;
            var prefix = phone && plain.Length > 3 ? plain.Substring(0, 3) : "";
            var rest = plain.Substring(prefix.Length);
            string cipher;
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = Convert.FromBase64String(Secret);
                aes.IV = new byte[16];
                using (var encryptor = aes.CreateEncryptor())
                {
                    var bytes = Encoding.UTF8.GetBytes(rest);
                    cipher = Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
                }
            }
            var version = SecretVersion.ToString(CultureInfo.InvariantCulture);
            return phone ? "$" + prefix + "$" + cipher + "$" + version + "$" : "~" + cipher + "~" + version + "~";
        }
    }

}
