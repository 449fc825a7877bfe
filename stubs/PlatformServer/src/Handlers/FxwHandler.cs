// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// FXW (分销王) through the vendor: fxw/get_trade_ids (the shop's trades modified between
    /// start_time and end_time, Unix seconds, PageSize a page, page_index from 1; each given by
    /// tid, status and modified), get_trade_details (tids, comma-separated), trade_deliver (tid,
    /// company_name, logistics_no: a trade waiting for shipment becomes
    /// WAIT_BUYER_CONFIRM_GOODS). The shop is the one of api_url and shopex_id (fxw_shops.json).
    /// Payloads are FXW's {result, msg, msg_code, info: {data, count}, shopex_time}; a refused
    /// shipment is a failed envelope with FXW's message.
    /// </summary>
    public class FxwHandler : VendorShopHandler
    {
        public const int PageSize = 20;

        public FxwHandler(string prefix)
            : base(prefix)
        {
        }

        protected override bool Answer(Call call, string api, Store store)
        {
            if (api != "fxw/get_trade_ids" && api != "fxw/get_trade_details" && api != "fxw/trade_deliver") return false;
            var state = store.VendorShops;
            var shop = state.FxwShops.FirstOrDefault(s => (string)s["shopex_id"] == call["shopex_id"] && (string)s["api_url"] == call["api_url"]);
            if (shop == null)
            {
                Vendor.Fail(call, BadSession, "分销王店铺不存在或接口地址不符");
                return true;
            }
            var trades = state.FxwTrades.Where(t => (string)t["shopex_id"] == call["shopex_id"]).ToList();
            switch (api)
            {
                case "fxw/get_trade_ids":
                    Ids(call, trades);
                    break;
                case "fxw/get_trade_details":
                    var tids = PlatformData.CommaList(call["tids"]);
                    var found = trades.Where(t => tids.Contains((string)t["tid"])).ToList();
                    Vendor.OkJson(call, Payload(found.Select(Shown), found.Count));
                    break;
                default:
                    Deliver(call, store, trades);
                    break;
            }
            return true;
        }

        private static JObject Shown(JObject trade)
        {
            var shown = (JObject)trade.DeepClone();
            shown.Remove("shopex_id");
            return shown;
        }

        private static JObject Payload(IEnumerable<JObject> data, int count)
        {
            return new JObject
            {
                { "result", "success" }, { "msg", "" }, { "msg_code", "" },
                { "info", new JObject { { "data", new JArray(data) }, { "count", count } } },
                { "shopex_time", TimeParse.ToTimeStamp(DateTime.Now) }
            };
        }

        private static void Ids(Call call, List<JObject> trades)
        {
            var start = PlatformData.Time(call["start_time"]);
            var end = PlatformData.Time(call["end_time"]);
            var page = PlatformData.Int(call["page_index"], 1);
            if (page < 1)
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "page_index须从1起");
                return;
            }
            var found = trades
                .Where(t => start == null || PlatformData.Time(t["modified"]) >= start)
                .Where(t => end == null || PlatformData.Time(t["modified"]) <= end)
                .OrderBy(t => PlatformData.Time(t["modified"]))
                .ToList();
            Vendor.OkJson(call, Payload(PlatformData.Page(found, page, PageSize, 1)
                .Select(t => new JObject { { "tid", t["tid"] }, { "status", t["status"] }, { "modified", t["modified"] } }), found.Count));
        }

        private static void Deliver(Call call, Store store, List<JObject> trades)
        {
            var trade = trades.FirstOrDefault(t => (string)t["tid"] == call["tid"]);
            if (trade == null || (string)trade["status"] != "WAIT_SELLER_SEND_GOODS")
            {
                Vendor.Fail(call, VendorApiHandler.NotFound, trade == null ? "订单不存在:" + call["tid"] : "订单状态不是等待发货");
                return;
            }
            if (string.IsNullOrWhiteSpace(call["logistics_no"]) || string.IsNullOrWhiteSpace(call["company_name"]))
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "物流公司和运单号不能为空");
                return;
            }
            trade["status"] = "WAIT_BUYER_CONFIRM_GOODS";
            trade["ship_status"] = "1";
            trade["modified"] = PlatformData.Text(DateTime.Now);
            trade["logistics_company"] = call["company_name"];
            trade["logistics_no"] = call["logistics_no"];
            Vendor.OkJson(call, null);
        }
    }
}
