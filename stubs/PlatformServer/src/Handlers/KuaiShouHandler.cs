// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the Kuaishou shop open platform (the program's KuaiShouApiUrl, called through
    /// KuaiShouHttpClient): "/kuaishou/{method with '/' for '.'}" in the query (GET) or as a form
    /// (POST), with appkey, method, version, access_token, timestamp, signMethod, param (the
    /// business parameters as JSON) and sign, the MD5 of the sorted "key=value" pairs and
    /// "&amp;signSecret=" + the app's secret (kuaishou_apps.json). The access token names the shop
    /// (kuaishou_shops.json). Replies: {result: 1, code: "1", msg: "success", data} on success,
    /// else result and code carry the error number and error_msg the reason. Order statuses:
    /// 10 待付款, 30 待发货, 40 已发货, 50 已收货, 70 交易成功, 80 交易关闭.
    /// </summary>
    public class KuaiShouHandler : Handler
    {
        public const int BadSign = 17, BadParameter = 22, ExpiredToken = 24, BadToken = 28, BusinessFailed = 100;

        /// <summary>orderViewStatus → order status (1 is every status).</summary>
        private static readonly Dictionary<int, int> ViewStatus = new Dictionary<int, int>
        {
            { 2, 10 }, { 3, 30 }, { 4, 40 }, { 5, 50 }, { 6, 70 }, { 7, 80 }
        };

        private readonly Dictionary<string, Action<Call, JObject, KuaiShouShop, Store>> _apis;

        public KuaiShouHandler()
        {
            _apis = new Dictionary<string, Action<Call, JObject, KuaiShouShop, Store>>
            {
                { "open.shop.info.get", (c, p, s, st) => Ok(c, new JObject { { "shopName", s.ShopName }, { "shopType", s.ShopType } }) },
                { "open.item.list.get", ItemList },
                { "open.order.cursor.list", CursorList },
                { "open.order.detail", OrderDetail },
                { "open.order.decrypt.batch", DecryptBatch },
                { "open.order.search.index.batch", SearchIndexBatch },
                { "open.seller.order.goods.deliver", Deliver },
                { "open.express.subscribe.query", SubscribeQuery },
                { "open.express.standard.template.list.get", StandardTemplates },
                { "open.express.custom.tempate.list.query", CustomTemplates },
                { "open.express.printer.element.query", (c, p, s, st) => Ok(c, new JArray(st.KuaiShou.PrinterElements)) },
                { "open.express.ebill.get", EbillGet },
                { "open.express.ebill.cancel", EbillCancel },
                { "open.express.ebill.update", EbillUpdate },
                { "open.express.ebill.append", EbillAppend }
            };
        }

        public override string Prefix
        {
            get { return "/kuaishou/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var method = call["method"] ?? "";
            Action<Call, JObject, KuaiShouShop, Store> api;
            if (method.Replace('.', '/') != path || !_apis.TryGetValue(method, out api))
            {
                Fail(call, BadParameter, "不存在的方法:" + method);
                return;
            }
            var state = store.KuaiShou;
            var app = state.Apps.FirstOrDefault(a => (string)a["app_key"] == call["appkey"]);
            if (app == null || Sign(call, (string)app["sign_secret"]) != call["sign"])
            {
                Fail(call, BadSign, "签名验证失败");
                return;
            }
            var shop = state.Shops.FirstOrDefault(s => s.AccessToken == call["access_token"]);
            if (shop == null)
            {
                Fail(call, BadToken, "access_token无效");
                return;
            }
            if (shop.ExpiresAt <= DateTime.Now)
            {
                Fail(call, ExpiredToken, "access_token已过期");
                return;
            }
            JObject param;
            try
            {
                param = PlatformData.ParseBody(call["param"]);
            }
            catch (Exception)
            {
                Fail(call, BadParameter, "param不是合法的JSON");
                return;
            }
            api(call, param, shop, store);
        }

        private static string Sign(Call call, string secret)
        {
            var text = string.Join("&", call.Form.AllKeys
                .Where(k => k != null && k != "sign")
                .OrderBy(k => k, StringComparer.Ordinal)
                .Select(k => k + "=" + call.Form[k]));
            // This stub always checks an MD5 signature and ignores the signMethod parameter,
            // whereas the Kuaishou open platform also accepts HMAC_SHA256 as the signMethod and
            // verifies with that algorithm when it is named.
            return Cryp.GetMd5String(text + "&signSecret=" + secret).ToLowerInvariant();
        }

        #region 回复

        private static Dictionary<string, object> Reply(object data)
        {
            return new Dictionary<string, object> { { "result", 1 }, { "code", "1" }, { "msg", "success" }, { "error_msg", "" }, { "data", data } };
        }

        private static void Ok(Call call, object data)
        {
            call.Json(Reply(data));
        }

        private static void Fail(Call call, int code, string message)
        {
            call.Json(new Dictionary<string, object>
            {
                { "result", code }, { "code", code.ToString(CultureInfo.InvariantCulture) }, { "msg", message }, { "error_msg", message }
            });
        }

        #endregion

        #region 订单

        private static readonly string[] ReceiverFields = { "receiverName", "receiverMobile", "detailAddress" };

        /// <summary>
        /// The order as the platform shows it: the receiver encrypted and masked.
        /// </summary>
        private static JObject Shown(JObject order)
        {
            var shown = (JObject)order.DeepClone();
            var address = order["orderAddress"] as JObject;
            if (address != null)
            {
                var name = (string)address["receiverName"];
                var mobile = (string)address["receiverMobile"];
                var detail = (string)address["detailAddress"];
                var to = (JObject)shown["orderAddress"];
                to["encryptedConsignee"] = PlatformData.Seal(name);
                to["encryptedMobile"] = PlatformData.Seal(mobile);
                to["encryptedAddress"] = PlatformData.Seal(detail);
                to["desensitiseConsignee"] = to["receiverName"] = PlatformData.MaskName(name);
                to["desensitiseMobile"] = to["receiverMobile"] = PlatformData.MaskPhone(mobile);
                to["desensitiseAddress"] = to["detailAddress"] = PlatformData.MaskAddress(detail);
            }
            return shown;
        }

        private static JObject ListItem(JObject order)
        {
            var item = Shown(order);
            var info = (JObject)order["orderBaseInfo"];
            item["oid"] = info["oid"];
            item["orderId"] = info["oid"];
            item["status"] = info["status"];
            item["createTime"] = info["createTime"];
            item["updateTime"] = info["updateTime"];
            return item;
        }

        /// <summary>
        /// Pages by cursor: the cursor is the offset of the next order, "nomore" after the last.
        /// </summary>
        private static void CursorList(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var view = (int?)p["orderViewStatus"] ?? 1;
            var size = (int?)p["pageSize"] ?? 20;
            var begin = (long?)p["beginTime"] ?? 0;
            var end = (long?)p["endTime"] ?? long.MaxValue;
            var field = ((int?)p["queryType"] ?? 1) == 2 ? "updateTime" : "createTime";
            var cursor = (string)p["cursor"];
            if (size < 1 || size > 100 || (view != 1 && !ViewStatus.ContainsKey(view)) || begin > end)
            {
                Fail(call, BadParameter, "pageSize须在1到100之间,orderViewStatus须在1到7之间,beginTime不得晚于endTime");
                return;
            }
            if (cursor == "nomore")
            {
                Fail(call, BadParameter, "cursor已到末尾");
                return;
            }
            var offset = string.IsNullOrEmpty(cursor) ? 0 : PlatformData.Int(cursor, -1);
            if (offset < 0)
            {
                Fail(call, BadParameter, "cursor无效:" + cursor);
                return;
            }
            var found = store.KuaiShou.Orders
                .Where(o => (string)o["orderBaseInfo"]["sellerOpenId"] == shop.SellerOpenId)
                .Where(o => view == 1 || (int?)o["orderBaseInfo"]["status"] == ViewStatus[view])
                .Where(o => ((long?)o["orderBaseInfo"][field] ?? 0) >= begin && ((long?)o["orderBaseInfo"][field] ?? 0) <= end)
                .ToList();
            found = (((int?)p["sort"] ?? 1) == 2
                ? found.OrderBy(o => (long?)o["orderBaseInfo"][field] ?? 0)
                : found.OrderByDescending(o => (long?)o["orderBaseInfo"][field] ?? 0)).ToList();
            var page = found.Skip(offset).Take(size).ToList();
            var next = offset + page.Count;
            Ok(call, new JObject
            {
                { "cursor", next >= found.Count ? "nomore" : next.ToString(CultureInfo.InvariantCulture) },
                { "orderList", new JArray(page.Select(ListItem)) }
            });
        }

        private static void OrderDetail(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var order = store.KuaiShou.Order(shop, (long?)p["oid"] ?? 0);
            if (order == null)
            {
                Fail(call, BusinessFailed, "订单不存在:" + (string)p["oid"]);
                return;
            }
            Ok(call, Shown(order));
        }

        /// <summary>
        /// Opens each cipher of one of the shop's orders (tradeOrderCode); one that is not among
        /// that order's receiver fields fails on its own entry.
        /// </summary>
        private static void DecryptBatch(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var list = (p["batchDecryptList"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (list.Count == 0 || list.Count > 100)
            {
                Fail(call, BadParameter, "batchDecryptList须有1到100项");
                return;
            }
            var results = new JArray();
            foreach (var item in list)
            {
                var order = store.KuaiShou.Order(shop, PlatformData.Long((string)item["tradeOrderCode"], 0));
                var address = order == null ? null : order["orderAddress"] as JObject;
                var cipher = (string)item["cipherText"];
                string plain;
                var opened = PlatformData.TryOpen(cipher, out plain);
                var ok = address != null && opened && !string.IsNullOrEmpty(plain) && ReceiverFields.Any(f => (string)address[f] == plain);
                results.Add(new JObject
                {
                    { "cipherText", cipher }, { "fieldName", item["fieldName"] },
                    { "plainText", ok ? plain : "" }, { "result", ok ? 1 : 0 }, { "errorMsg", ok ? "" : "无权解密该密文" }
                });
            }
            var reply = Reply(null);
            reply["batchDecryptResultList"] = results;
            call.Json(reply);
        }

        /// <summary>
        /// The search index of a plain value: the same value of the same field always gives the
        /// same index.
        /// </summary>
        private static void SearchIndexBatch(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var list = (p["indexParamList"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (list.Count == 0 || list.Count > 100)
            {
                Fail(call, BadParameter, "indexParamList须有1到100项");
                return;
            }
            var results = new JArray(list.Select(i => new JObject
            {
                { "plainText", i["plainText"] }, { "fieldName", i["fieldName"] },
                { "index", "$" + Cryp.GetMd5String((string)i["fieldName"] + ":" + (string)i["plainText"]).Substring(0, 16).ToLowerInvariant() + "$" }
            }));
            var reply = Reply(null);
            reply["indexResultList"] = results;
            call.Json(reply);
        }

        private static void Deliver(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var order = store.KuaiShou.Order(shop, (long?)p["orderId"] ?? 0);
            var expressNo = (string)p["expressNo"];
            var expressCode = (int?)p["expressCode"] ?? 0;
            if (string.IsNullOrWhiteSpace(expressNo) || expressCode <= 0)
            {
                Fail(call, BadParameter, "expressNo和expressCode不能为空");
                return;
            }
            if (order == null || (int?)order["orderBaseInfo"]["status"] != 30)
            {
                Fail(call, BusinessFailed, order == null ? "订单不存在" : "订单当前状态不能发货");
                return;
            }
            var logistics = new JObject { { "expressCode", expressCode.ToString(CultureInfo.InvariantCulture) }, { "expressNo", expressNo } };
            order["orderBaseInfo"]["status"] = 40;
            order["orderBaseInfo"]["updateTime"] = TimeParse.ToTimeStampMilliseconds(DateTime.Now);
            order["orderLogisticsInfo"] = new JArray(logistics);
            order["orderDeliveryInfo"] = logistics.DeepClone();
            Ok(call, null);
        }

        #endregion

        #region 商品

        private static void ItemList(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var number = (int?)p["pageNumber"] ?? 1;
            var size = (int?)p["pageSize"] ?? 20;
            if (number < 1 || size < 1 || size > 100)
            {
                Fail(call, BadParameter, "pageNumber须从1起,pageSize须在1到100之间");
                return;
            }
            var found = store.KuaiShou.Items
                .Where(i => (string)i["sellerOpenId"] == shop.SellerOpenId)
                .Where(i => p["kwaiItemId"] == null || (long?)i["kwaiItemId"] == (long?)p["kwaiItemId"])
                .Where(i => p["relItemId"] == null || (long?)i["relItemId"] == (long?)p["relItemId"])
                .Where(i => p["itemStatus"] == null || (int?)i["itemStatus"] == (int?)p["itemStatus"])
                .Where(i => p["onOfflineStatus"] == null || (int?)i["onOfflineStatus"] == (int?)p["onOfflineStatus"])
                .ToList();
            Ok(call, new JObject
            {
                { "itemList", new JArray(PlatformData.Page(found, number, size, 1)) },
                { "totalCount", found.Count },
                { "totalPage", (found.Count + size - 1) / size }
            });
        }

        #endregion

        #region 电子面单

        private static IEnumerable<WaybillRange> Ranges(Store store, KuaiShouShop shop, string cp)
        {
            return store.KuaiShou.Ranges.Where(r => r.Shop == shop.SellerOpenId && (string.IsNullOrEmpty(cp) || r.CpCode == cp));
        }

        private static void SubscribeQuery(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            Ok(call, new JArray(Ranges(store, shop, (string)p["expressCompanyCode"]).Select(r => new JObject
            {
                { "expressCompanyCode", r.CpCode }, { "netSiteCode", r.NetsiteCode }, { "netSiteName", r.NetsiteName },
                { "settleAccount", r.SettleAccount }, { "availableQuantity", r.Available }, { "allocatedQuantity", r.Allocated },
                { "cancelQuantity", r.Cancelled }, { "senderAddress", r.SenderAddress == null ? new JArray() : new JArray(r.SenderAddress) }
            })));
        }

        private static void StandardTemplates(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var cp = (string)p["expressCompanyCode"];
            Ok(call, new JArray(store.KuaiShou.Templates.Where(t => string.IsNullOrEmpty(cp) || (string)t["expressCompanyCode"] == cp)));
        }

        private static void CustomTemplates(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var code = (string)p["standardTemplateCode"];
            var type = (int?)p["type"] ?? 0;
            Ok(call, new JArray(store.KuaiShou.CustomTemplates
                .Where(t => (string)t["sellerOpenId"] == shop.SellerOpenId && ((int?)t["type"] ?? 0) == type)
                .Where(t => string.IsNullOrEmpty(code) || (string)t["standardTemplateCode"] == code)
                .Select(t => new JObject
                {
                    { "customTemplateCode", t["customTemplateCode"] }, { "customTemplateName", t["customTemplateName"] },
                    { "customTemplateUrl", t["customTemplateUrl"] }, { "standardTemplateCode", t["standardTemplateCode"] }
                })));
        }

        private static JObject EbillResult(string requestId, string error, IEnumerable<JObject> data)
        {
            return new JObject
            {
                { "requestId", requestId },
                { "baseResponse", new JObject { { "result", error == null ? 1 : 0 }, { "success", error == null }, { "message", error ?? "" } } },
                { "data", new JArray(data ?? new JObject[0]) }
            };
        }

        /// <summary>
        /// The print data of a number: what the waybill carries, as JSON in Base64, signed.
        /// </summary>
        private static JObject Printed(WaybillIssue issue, string parent)
        {
            var content = new JObject
            {
                { "waybillCode", issue.Number }, { "expressCompanyCode", issue.CpCode }, { "tradeOrderCode", issue.OrderId },
                { "parentWaybillCode", parent }, { "request", issue.Details }
            }.ToString(Newtonsoft.Json.Formatting.None);
            var signature = Cryp.GetMd5String(content).ToLowerInvariant();
            return new JObject
            {
                { "waybillCode", issue.Number }, { "waybillPackageCode", parent ?? (string)issue.Details["packageCode"] },
                { "printData", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(content)) }, { "signature", signature },
                { "key", signature.Substring(0, 16) }, { "version", "1" }, { "templateUrl", issue.Details["templateUrl"] },
                { "tradeOrderCode", issue.OrderId }
            };
        }

        private static string EbillError(JObject request, KuaiShouShop shop, WaybillRange range)
        {
            if ((string)request["merchantCode"] != shop.SellerOpenId) return "商家编码与授权店铺不符";
            if (range == null) return "未订购该快递公司网点的电子面单服务:" + (string)request["expressCompanyCode"] + "/" + (string)request["netSiteCode"];
            if (!string.IsNullOrEmpty(range.SettleAccount) && range.SettleAccount != (string)request["settleAccount"]) return "结算账号不正确";
            var receiver = request["receiverContract"] as JObject;
            var address = request["receiverAddress"] as JObject;
            if (receiver == null || address == null || string.IsNullOrWhiteSpace((string)receiver["name"]) || string.IsNullOrWhiteSpace((string)receiver["mobile"])
                || string.IsNullOrWhiteSpace((string)address["provinceName"]) || string.IsNullOrWhiteSpace((string)address["detailAddress"]))
            {
                return "收件人信息不完整";
            }
            if (string.IsNullOrWhiteSpace((string)request["tradeOrderCode"])) return "tradeOrderCode不能为空";
            return null;
        }

        /// <summary>
        /// Takes a number for each request from the shop's range at the courier's net site (the
        /// first site of the courier when none is named); the same order and package gets its live
        /// number again.
        /// </summary>
        private static void EbillGet(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var requests = (p["getEbillOrderRequest"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (requests.Count == 0 || requests.Count > 10)
            {
                Fail(call, BadParameter, "getEbillOrderRequest须有1到10项");
                return;
            }
            var results = new JArray();
            foreach (var request in requests)
            {
                var requestId = (string)request["requestId"];
                var site = (string)request["netSiteCode"];
                var range = Ranges(store, shop, (string)request["expressCompanyCode"])
                    .FirstOrDefault(r => string.IsNullOrEmpty(site) || r.NetsiteCode == site);
                var error = EbillError(request, shop, range);
                if (error != null)
                {
                    results.Add(EbillResult(requestId, error, null));
                    continue;
                }
                var order = (string)request["tradeOrderCode"];
                var package = (string)request["packageCode"] ?? order;
                var issue = store.KuaiShou.Waybills.FirstOrDefault(w => !w.Cancelled && w.Range == range && w.OrderId == order
                                                                        && (string)w.Details["packageCode"] == package)
                            ?? PlatformData.Take(range, store.KuaiShou.Waybills, order);
                if (issue == null)
                {
                    results.Add(EbillResult(requestId, "电子面单余额不足", null));
                    continue;
                }
                issue.Details = (JObject)request.DeepClone();
                issue.Details["packageCode"] = package;
                results.Add(EbillResult(requestId, null, new[] { Printed(issue, null) }));
            }
            Ok(call, results);
        }

        private static WaybillIssue Live(Store store, KuaiShouShop shop, string cp, string number)
        {
            return store.KuaiShou.Waybills.FirstOrDefault(w => w.Number == number && w.CpCode == cp && w.Shop == shop.SellerOpenId && !w.Cancelled);
        }

        private static void EbillCancel(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var issue = Live(store, shop, (string)p["expressCompanyCode"], (string)p["waybillCode"]);
            if (issue == null)
            {
                Fail(call, BusinessFailed, "电子面单不存在或已取消:" + (string)p["waybillCode"]);
                return;
            }
            PlatformData.Cancel(issue);
            Ok(call, null);
        }

        private static void EbillUpdate(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var issue = Live(store, shop, (string)p["expressCompanyCode"], (string)p["waybillCode"]);
            if (issue == null)
            {
                Fail(call, BusinessFailed, "电子面单不存在或已取消:" + (string)p["waybillCode"]);
                return;
            }
            foreach (var name in new[] { "receiverAddress", "receiverContract", "senderContract", "itemList", "tradeOrderRemark", "extData",
                                          "goodsDescription", "packagingDescription", "totalPackageWeight", "totalPackageVolume",
                                          "totalPackageLength", "totalPackageWidth", "totalPackageHeight" })
            {
                if (p[name] != null) issue.Details[name] = p[name].DeepClone();
            }
            Ok(call, new JArray(EbillResult("", null, new[] { Printed(issue, null) })));
        }

        /// <summary>
        /// Takes child numbers for a live parent number from the parent's range.
        /// </summary>
        private static void EbillAppend(Call call, JObject p, KuaiShouShop shop, Store store)
        {
            var parent = Live(store, shop, (string)p["expressCompanyCode"], (string)p["parentWaybillCode"]);
            var count = (int?)p["addPackageQuantity"] ?? 0;
            if (count < 1 || count > 50)
            {
                Fail(call, BadParameter, "addPackageQuantity须在1到50之间");
                return;
            }
            if (parent == null)
            {
                Fail(call, BusinessFailed, "母单号不存在或已取消:" + (string)p["parentWaybillCode"]);
                return;
            }
            if (parent.Range.Available < count)
            {
                Fail(call, BusinessFailed, "电子面单余额不足");
                return;
            }
            var children = new List<JObject>();
            for (var i = 0; i < count; i++)
            {
                var child = PlatformData.Take(parent.Range, store.KuaiShou.Waybills, parent.OrderId);
                child.Details = (JObject)parent.Details.DeepClone();
                child.Details["parentWaybillCode"] = parent.Number;
                children.Add(Printed(child, parent.Number));
            }
            Ok(call, new JArray(EbillResult("", null, children)));
        }

        #endregion
    }
}
