// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the vendor's relay of Taobao trades and refunds (the program's VendorApiUrl,
    /// "/vendor/taotrade/*" and "/vendor/taorefund/*", called through ApiClientHttp.PostString;
    /// one instance per prefix): the relay holds the sellers' TOP sessions and knows the program's
    /// shop by its session_token (the token of top_shops.json). Replies are the vendor's envelope,
    /// data as ConfusionHelper.Confusion writes it; a trade goes out as the text of a
    /// taobao.trade.fullinfo.get reply, the buyer fields encrypted as the gateway does.
    /// </summary>
    public class TopVendorHandler : VendorShopHandler
    {
        public TopVendorHandler(string prefix)
            : base(prefix)
        {
        }

        protected override bool Answer(Call call, string api, Store store)
        {
            if (api != "taotrade/get_full_info" && api != "taotrade/get_batch_full_info" && api != "taorefund/get_refund_trades") return false;
            var shop = store.Top.ShopByToken(call["session_token"]);
            if (shop == null)
            {
                Vendor.Fail(call, VendorApiHandler.BadToken, "店铺授权无效:session_token");
                return true;
            }
            if (shop.Expires <= DateTime.Now)
            {
                Vendor.Fail(call, VendorApiHandler.BadToken, "店铺授权已过期,请重新授权");
                return true;
            }
            switch (api)
            {
                case "taotrade/get_full_info":
                    FullInfo(call, store, shop);
                    break;
                case "taotrade/get_batch_full_info":
                    BatchFullInfo(call, store, shop);
                    break;
                default:
                    RefundTrades(call, store, shop);
                    break;
            }
            return true;
        }

        /// <summary>
        /// The text of the gateway's taobao.trade.fullinfo.get reply for the trade (every field,
        /// with its oaid), or of its error reply when the seller has no such trade.
        /// </summary>
        private static string FullInfoText(Store store, TopShop shop, long tid)
        {
            var trade = store.Top.Trade(shop, tid);
            if (trade == null)
            {
                return new JObject
                {
                    {
                        "error_response", new JObject
                        {
                            { "code", 15 }, { "msg", "Remote service error" }, { "sub_code", "isv.trade-not-exist" }, { "sub_msg", "交易不存在:" + tid }
                        }
                    }
                }.ToString(Formatting.None);
            }
            return new JObject
            {
                { "trade_fullinfo_get_response", new JObject { { "trade", TopHandler.TradeOut(shop, trade, null, true) } } }
            }.ToString(Formatting.None);
        }

        private static void FullInfo(Call call, Store store, TopShop shop)
        {
            long tid;
            if (!long.TryParse(call["tid"], NumberStyles.Integer, CultureInfo.InvariantCulture, out tid))
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "tid无效");
                return;
            }
            Vendor.Reply(call, true, 0, "", ConfusionHelper.Confusion(FullInfoText(store, shop, tid)));
        }

        /// <summary>
        /// The full info of each listed trade (at most 50), and the tids the seller has no trade of.
        /// </summary>
        private static void BatchFullInfo(Call call, Store store, TopShop shop)
        {
            var tids = new List<long>();
            foreach (var text in PlatformData.CommaList(call["tids"]))
            {
                long tid;
                if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out tid))
                {
                    Vendor.Fail(call, VendorApiHandler.BadParameter, "tids无效:" + text);
                    return;
                }
                tids.Add(tid);
            }
            if (tids.Count == 0 || tids.Count > 50)
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "tids需要1到50个订单号");
                return;
            }
            var found = tids.Where(t => store.Top.Trade(shop, t) != null).Distinct().ToList();
            var data = new Dictionary<string, object>
            {
                { "trade_list", found.Select(t => FullInfoText(store, shop, t)).ToList() },
                { "not_find_tids", string.Join(",", tids.Except(found)) }
            };
            Vendor.Ok(call, data);
        }

        /// <summary>
        /// The seller's refunds modified within start_modified..end_modified (Unix seconds), of
        /// the status asked for (any when empty), as tid -> refund status.
        /// </summary>
        private static void RefundTrades(Call call, Store store, TopShop shop)
        {
            var start = PlatformData.Time(call["start_modified"]);
            var end = PlatformData.Time(call["end_modified"]);
            if (start == null || end == null || end < start)
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "start_modified/end_modified无效");
                return;
            }
            var status = call["status"];
            var refunds = new Dictionary<long, string>();
            foreach (var refund in TopState.Of(store.Top.Refunds, shop).OrderBy(r => PlatformData.Time(r["modified"])))
            {
                var modified = PlatformData.Time(refund["modified"]);
                if (modified < start || modified > end) continue;
                if (!string.IsNullOrEmpty(status) && (string)refund["status"] != status) continue;
                refunds[(long)refund["tid"]] = (string)refund["status"];
            }
            Vendor.Ok(call, refunds);
        }
    }
}
