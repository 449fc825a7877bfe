// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the 云仓 (YunMall) open platform (the program's MallApiUrl, called through
    /// MallHttpClient): the request's JSON POSTed to "/mall{api}", signed in the headers appKey,
    /// timestamp and sign (MD5 of secret + appKey + timestamp + body + secret; mall_apps.json
    /// holds the secrets and the saas_ids each app may reach). saasId names the shop. Replies
    /// are {code, msg, success, data}.
    /// The order list pages (PageNum from 1) the shop's orders updated between
    /// OrderUpdateTimeFrom and OrderUpdateTimeTo, of Status; the receiver is encrypted and
    /// /tradeapi/v2/secret/decrypt opens the shop's own ciphers. Delivery ships an order
    /// WAIT_DELIVERY → WAIT_SIGN.
    /// </summary>
    public class MallHandler : Handler
    {
        private static readonly string[] Sealed = { "receiverName", "receiverPhone", "receiverAddress", "receiverFullAddress" };

        public override string Prefix
        {
            get { return "/mall/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var state = store.Mall;
            var app = state.Apps.FirstOrDefault(a => (string)a["app_key"] == call.Header("appKey"));
            var sign = app == null ? null : Cryp.GetMd5String((string)app["app_secret"] + call.Header("appKey") + call.Header("timestamp") + call.Body + (string)app["app_secret"]);
            if (sign == null || !string.Equals(sign, call.Header("sign"), StringComparison.OrdinalIgnoreCase))
            {
                Fail(call, "401", "签名错误");
                return;
            }
            JObject body;
            try
            {
                body = PlatformData.ParseBody(call.Body);
            }
            catch (Exception)
            {
                Fail(call, "400", "请求体不是合法的JSON");
                return;
            }
            var saasId = (string)body["saasId"];
            if (string.IsNullOrEmpty(saasId) || !(app["saas_ids"] as JArray ?? new JArray()).Any(s => (string)s == saasId))
            {
                Fail(call, "403", "店铺未授权:" + saasId);
                return;
            }
            var orders = state.Orders.Where(o => (string)o["orderInfo"]["saasId"] == saasId).ToList();
            var p = body["parameter"] as JObject ?? new JObject();
            switch (path)
            {
                case "tradeapi/v2/businessOrderOpenApi/businessSearchOrderList":
                    List(call, orders, p);
                    return;
                case "tradeapi/v2/businessOrderOpenApi/getOrderDetail":
                    var order = orders.FirstOrDefault(o => (string)o["orderInfo"]["orderNo"] == (string)p["orderNo"]);
                    if (order == null) Fail(call, "404", "订单不存在:" + (string)p["orderNo"]);
                    else Ok(call, Shown(order));
                    return;
                case "tradeapi/v2/secret/decrypt":
                    Decrypt(call, orders, body["sources"] as JArray ?? new JArray());
                    return;
                case "tradeapi/v1/businessOrderOpenApi/finish/delivery":
                    Deliver(call, orders, (string)body["orderNo"], p);
                    return;
            }
            Fail(call, "404", "未知接口:/" + path);
        }

        private static void Ok(Call call, JToken data)
        {
            call.Json(new JObject { { "code", "200" }, { "msg", "success" }, { "success", true }, { "requestId", Guid.NewGuid().ToString("N") }, { "data", data } });
        }

        private static void Fail(Call call, string code, string msg)
        {
            call.Json(new JObject { { "code", code }, { "msg", msg }, { "errorMsg", msg }, { "success", false }, { "requestId", Guid.NewGuid().ToString("N") } });
        }

        private static JObject Shown(JObject order)
        {
            var shown = (JObject)order.DeepClone();
            var address = shown["addressInfo"] as JObject;
            if (address != null)
            {
                foreach (var name in Sealed.Where(n => address[n] != null)) address[name] = PlatformData.Seal((string)address[name]);
            }
            if (shown["userInfo"] is JObject && shown["userInfo"]["phone"] != null) shown["userInfo"]["phone"] = PlatformData.Seal((string)shown["userInfo"]["phone"]);
            return shown;
        }

        private static void List(Call call, List<JObject> orders, JObject p)
        {
            var page = (int?)(p["PageNum"] ?? p["pageNum"]) ?? 1;
            var size = (int?)(p["PageSize"] ?? p["pageSize"]) ?? 20;
            var from = PlatformData.Time(p["OrderUpdateTimeFrom"] ?? p["orderUpdateTimeFrom"]);
            var to = PlatformData.Time(p["OrderUpdateTimeTo"] ?? p["orderUpdateTimeTo"]);
            var status = (string)(p["Status"] ?? p["status"]);
            if (page < 1 || size < 1 || size > 100)
            {
                Fail(call, "400", "PageNum须从1起,PageSize须在1到100之间");
                return;
            }
            var found = orders
                .Where(o => string.IsNullOrEmpty(status) || (string)o["orderInfo"]["orderStatus"] == status)
                .Where(o => from == null || PlatformData.Time(o["orderInfo"]["updateTime"]) >= from)
                .Where(o => to == null || PlatformData.Time(o["orderInfo"]["updateTime"]) <= to)
                .OrderByDescending(o => PlatformData.Time(o["orderInfo"]["updateTime"]))
                .ToList();
            Ok(call, new JObject
            {
                { "pageNum", page }, { "pageSize", size }, { "totalCount", found.Count },
                { "orders", new JArray(PlatformData.Page(found, page, size, 1).Select(Shown)) }
            });
        }

        private static void Decrypt(Call call, List<JObject> orders, JArray sources)
        {
            var plain = new Dictionary<string, string>();
            foreach (var cipher in sources.Select(s => (string)s))
            {
                string text;
                var mine = PlatformData.TryOpen(cipher, out text) && orders.Any(o =>
                    (o["addressInfo"] is JObject && Sealed.Any(n => (string)o["addressInfo"][n] == text)) || (string)o.SelectToken("userInfo.phone") == text);
                if (!mine)
                {
                    Fail(call, "403", "无权解密:" + cipher);
                    return;
                }
                plain[cipher] = text;
            }
            Ok(call, new JObject { { "decryptRet", JObject.FromObject(plain) } });
        }

        private static void Deliver(Call call, List<JObject> orders, string orderNo, JObject p)
        {
            var order = orders.FirstOrDefault(o => (string)o["orderInfo"]["orderNo"] == orderNo);
            if (order == null || (string)order["orderInfo"]["orderStatus"] != "WAIT_DELIVERY")
            {
                Fail(call, "409", order == null ? "订单不存在:" + orderNo : "订单状态不是待发货");
                return;
            }
            var details = (p["logisticsDetails"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (details.Count == 0 || details.Any(d => string.IsNullOrWhiteSpace((string)d["logisticsNo"])))
            {
                Fail(call, "400", "logisticsDetails为空或缺少运单号");
                return;
            }
            var now = PlatformData.Text(DateTime.Now);
            order["orderInfo"]["orderStatus"] = "WAIT_SIGN";
            order["orderInfo"]["orderStatusName"] = "等待签收";
            order["orderInfo"]["orderDeliverySendTime"] = now;
            order["orderInfo"]["updateTime"] = now;
            order["logisticsInfos"] = new JArray(details.Select(d =>
            {
                var info = (JObject)d.DeepClone();
                info["deliverType"] = p["deliverType"];
                return info;
            }));
            Ok(call, true);
        }
    }
}
