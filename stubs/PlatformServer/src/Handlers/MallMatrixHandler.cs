// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The ShopEx matrix's ECShop trades through the vendor: matrix/get_trades (the trades of the
    /// node to_node_id from from_type created between start_created and end_created, Unix
    /// seconds; page_index from 1, page_size up to 100) gives their Tid and App, matrix/get_trade
    /// (tid) the trade, matrix/trade_delivery (tid, company_name, logistics_no) ships a trade
    /// waiting for shipment (status TRADE_ACTIVE, ship_status 0 → 1). Payloads are plain JSON as
    /// the matrix gives them.
    /// </summary>
    public class MallMatrixHandler : VendorShopHandler
    {
        public MallMatrixHandler(string prefix)
            : base(prefix)
        {
        }

        protected override bool Answer(Call call, string api, Store store)
        {
            if (api != "matrix/get_trades" && api != "matrix/get_trade" && api != "matrix/trade_delivery") return false;
            var trades = store.Mall.MatrixTrades
                .Where(t => (string)t["to_node_id"] == call["to_node_id"] && (string)t["from_type"] == call["from_type"]).ToList();
            if (api == "matrix/get_trades")
            {
                var start = PlatformData.Time(call["start_created"]);
                var end = PlatformData.Time(call["end_created"]);
                var page = PlatformData.Int(call["page_index"], 1);
                var size = PlatformData.Int(call["page_size"], 20);
                if (page < 1 || size < 1 || size > 100)
                {
                    Vendor.Fail(call, VendorApiHandler.BadParameter, "page_index须从1起,page_size须在1到100之间");
                    return true;
                }
                var found = trades
                    .Where(t => start == null || PlatformData.Time(t["created"]) >= start)
                    .Where(t => end == null || PlatformData.Time(t["created"]) <= end)
                    .OrderBy(t => PlatformData.Time(t["created"]))
                    .ToList();
                Vendor.OkJson(call, new JObject
                {
                    { "TradeCount", found.Count },
                    { "TradeList", new JArray(PlatformData.Page(found, page, size, 1).Select(t => new JObject { { "Tid", t["tid"] }, { "App", t["from_type"] } })) }
                });
                return true;
            }
            var trade = trades.FirstOrDefault(t => (string)t["tid"] == call["tid"]);
            if (trade == null)
            {
                Vendor.Fail(call, VendorApiHandler.NotFound, "订单不存在:" + call["tid"]);
                return true;
            }
            if (api == "matrix/get_trade")
            {
                var shown = (JObject)trade.DeepClone();
                shown.Remove("to_node_id");
                Vendor.OkJson(call, shown);
                return true;
            }
            if ((string)trade["status"] != "TRADE_ACTIVE" || (string)trade["ship_status"] != "0")
            {
                Vendor.Fail(call, VendorApiHandler.NotFound, "订单不是待发货状态");
                return true;
            }
            if (string.IsNullOrWhiteSpace(call["logistics_no"]) || string.IsNullOrWhiteSpace(call["company_name"]))
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "物流公司和运单号不能为空");
                return true;
            }
            trade["ship_status"] = "1";
            trade["is_delivery"] = "true";
            trade["consign_time"] = PlatformData.Text(DateTime.Now);
            trade["modified"] = PlatformData.Text(DateTime.Now);
            trade["logistics_company"] = call["company_name"];
            trade["logistics_no"] = call["logistics_no"];
            Vendor.OkJson(call, null);
            return true;
        }
    }
}
