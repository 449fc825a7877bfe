// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// The vendor server's calls that reach a shop platform for the program (VendorApiUrl,
    /// ApiClientHttp.PostString): a form posted to "/vendor/{platform}/{api}" with the account's
    /// token, answered with the vendor's envelope (Vendor), data as ConfusionHelper.Confusion
    /// writes the platform's reply. Each handler is given the prefix of the calls it answers
    /// (several instances of one class may share a platform), so that the platform's other calls
    /// stay with their own handlers.
    /// </summary>
    public abstract class VendorShopHandler : Handler
    {
        /// <summary>Code of a refused shop session (unknown or expired).</summary>
        public const int BadSession = 2001;

        private readonly string _prefix;

        protected VendorShopHandler(string prefix)
        {
            _prefix = prefix;
        }

        public override string Prefix
        {
            get { return _prefix; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (Vendor.Account(call, store) == null) return;
            // The api is the path after the server's own prefix ("/vendor/").
            var api = call.Path.Substring(call.Path.IndexOf('/', 1) + 1);
            if (!Answer(call, api, store))
            {
                Vendor.Fail(call, 404, "未知接口:" + api, 404);
            }
        }

        /// <summary>Answers the call; false when the api is not one of this handler's.</summary>
        protected abstract bool Answer(Call call, string api, Store store);


        /// <summary>
        /// The shop of the call's access_token; answers the refusal and gives null when the
        /// session is unknown or has expired.
        /// </summary>
        protected static PlatformShop Session(Call call, IEnumerable<PlatformShop> shops)
        {
            var shop = shops.FirstOrDefault(s => s.AccessToken == call["access_token"]);
            if (shop == null || shop.ExpiresAt <= DateTime.Now)
            {
                Vendor.Fail(call, BadSession, shop == null ? "店铺授权无效,请重新授权" : "店铺授权已过期,请重新授权");
                return null;
            }
            return shop;
        }
    }

    /// <summary>
    /// Youzan (有赞) through the vendor: youzan/get_trade_list_v4 (created between start_created
    /// and end_created, status, page_no from 1, page_size up to 100), get_trade_detail_v2 (tid),
    /// trade_deliver_v3 (tid, out_sid, company_code: a trade waiting for shipment becomes
    /// WAIT_BUYER_CONFIRM_GOODS). The payload is Youzan's {code, success, message, data}; a
    /// refused Youzan call is success false with its message.
    /// </summary>
    public class YouzanHandler : VendorShopHandler
    {
        public YouzanHandler(string prefix)
            : base(prefix)
        {
        }

        protected override bool Answer(Call call, string api, Store store)
        {
            switch (api)
            {
                case "youzan/get_trade_list_v4":
                    Each(call, store, List);
                    return true;
                case "youzan/get_trade_detail_v2":
                    Each(call, store, Detail);
                    return true;
                case "youzan/trade_deliver_v3":
                    Each(call, store, Deliver);
                    return true;
            }
            return false;
        }

        private static void Each(Call call, Store store, Func<Call, PlatformShop, Store, JObject> api)
        {
            var state = store.VendorShops;
            var shop = state.YouzanShops.FirstOrDefault(s => s.SellerId == call["seller_id"] && s.AccessToken == call["access_token"]);
            if (shop == null || shop.ExpiresAt <= DateTime.Now)
            {
                Vendor.OkJson(call, Payload(false, 4201, shop == null ? "access_token无效" : "access_token已过期", null));
                return;
            }
            Vendor.OkJson(call, api(call, shop, store));
        }

        private static JObject Payload(bool success, int code, string message, JToken data)
        {
            return new JObject { { "success", success }, { "code", code }, { "message", message }, { "data", data } };
        }

        private static IEnumerable<JObject> Trades(Store store, PlatformShop shop)
        {
            return store.VendorShops.YouzanTrades.Where(t => (string)t["seller_id"] == shop.SellerId);
        }

        private static JObject List(Call call, PlatformShop shop, Store store)
        {
            var start = PlatformData.Time(call["start_created"]);
            var end = PlatformData.Time(call["end_created"]);
            var status = call["status"];
            var page = PlatformData.Int(call["page_no"], 1);
            var size = PlatformData.Int(call["page_size"], 20);
            if (page < 1 || size < 1 || size > 100)
            {
                return Payload(false, 4100, "page_no须从1起,page_size须在1到100之间", null);
            }
            var found = Trades(store, shop)
                .Where(t => string.IsNullOrEmpty(status) || (string)t["full_order_info"]["order_info"]["status"] == status)
                .Where(t => start == null || PlatformData.Time(t["full_order_info"]["order_info"]["created"]) >= start)
                .Where(t => end == null || PlatformData.Time(t["full_order_info"]["order_info"]["created"]) <= end)
                .OrderByDescending(t => PlatformData.Time(t["full_order_info"]["order_info"]["created"]))
                .ToList();
            return Payload(true, 200, "", new JObject
            {
                { "total_results", found.Count },
                { "full_order_info_list", new JArray(PlatformData.Page(found, page, size, 1).Select(t => new JObject { { "full_order_info", t["full_order_info"] } })) }
            });
        }

        private static JObject Find(Store store, PlatformShop shop, string tid)
        {
            return Trades(store, shop).FirstOrDefault(t => (string)t["full_order_info"]["order_info"]["tid"] == tid);
        }

        private static JObject Detail(Call call, PlatformShop shop, Store store)
        {
            var trade = Find(store, shop, call["tid"]);
            return trade == null
                ? Payload(false, 101300001, "订单不存在:" + call["tid"], null)
                : Payload(true, 200, "", new JObject { { "full_order_info", trade["full_order_info"] } });
        }

        private static JObject Deliver(Call call, PlatformShop shop, Store store)
        {
            var trade = Find(store, shop, call["tid"]);
            if (trade == null)
            {
                return Payload(false, 101300001, "订单不存在:" + call["tid"], null);
            }
            var info = (JObject)trade["full_order_info"]["order_info"];
            if ((string)info["status"] != "WAIT_SELLER_SEND_GOODS")
            {
                return Payload(false, 101300002, "订单状态不是待发货:" + (string)info["status"], null);
            }
            if (string.IsNullOrWhiteSpace(call["out_sid"]) || string.IsNullOrWhiteSpace(call["company_code"]))
            {
                return Payload(false, 4100, "out_sid和company_code不能为空", null);
            }
            info["status"] = "WAIT_BUYER_CONFIRM_GOODS";
            info["consign_time"] = PlatformData.Text(DateTime.Now);
            trade["full_order_info"]["delivery_order"] = new JArray(new JObject
            {
                { "express_no", call["out_sid"] }, { "express_company", call["company_code"] }
            });
            return Payload(true, 200, "发货成功", null);
        }
    }
}
