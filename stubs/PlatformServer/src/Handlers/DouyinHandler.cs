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
    /// Stand-in for the Douyin shop (抖店) open platform (the program's DouYinApiUrl, called
    /// through DouYinHttpClient): the call's param_json is POSTed to "/douyin/{api path}" with
    /// app_key, method, v, timestamp, sign_method, access_token and sign in the query. The sign is
    /// checked with the app's secret from douyin_apps.json, the access token against
    /// douyin_shops.json (unknown or expired tokens are refused). Replies are
    /// {code, msg, sub_code, sub_msg, err_no, message, log_id, data}; code 10000 is success.
    /// Order statuses follow the program's order-status dictionary: 1 待付款, 3 待发货, 4 已发货,
    /// 5 已收货, 6 完成, 7 取消, 25 备货中, 101 部分发货.
    /// </summary>
    public class DouyinHandler : Handler
    {
        public const int Success = 10000, BadParameter = 40004, BadSign = 40003, BadToken = 30002, ExpiredToken = 30007,
            BusinessFailed = 50002;

        private readonly Dictionary<string, Action<Call, JObject, DouyinShop, Store>> _apis;

        public DouyinHandler()
        {
            _apis = new Dictionary<string, Action<Call, JObject, DouyinShop, Store>>
            {
                { "order.searchList", SearchList },
                { "order.orderDetail", OrderDetail },
                { "order.batchDecrypt", (c, p, s, st) => BatchDecrypt(c, p, s, st, false) },
                { "order.batchSensitive", (c, p, s, st) => BatchDecrypt(c, p, s, st, true) },
                { "order.addOrderRemark", AddOrderRemark },
                { "order.logisticsAdd", LogisticsAdd },
                { "order.logisticsAddSinglePack", LogisticsAddSinglePack },
                { "order.logisticsAddMultiPack", LogisticsAddMultiPack },
                { "order.logisticsEdit", LogisticsEdit },
                { "order.stockUp", StockUp },
                { "order.logisticsCompanyList", (c, p, s, st) => Ok(c, st.Douyin.Companies) },
                { "afterSale.refundProcessDetail", RefundProcessDetail },
                { "trade.refundListSearch", RefundListSearch },
                { "logistics.newCreateOrder", NewCreateOrder },
                { "logistics.waybillApply", WaybillApply },
                { "logistics.cancelOrder", CancelOrder },
                { "logistics.listShopNetsite", ListShopNetsite },
                { "logistics.templateList", (c, p, s, st) => Ok(c, new JObject { { "template_data", new JArray(st.Douyin.Templates) } }) },
                { "logistics.getRecommendedAndDeliveryExpressByOrder", RecommendedExpress },
                { "address.list", AddressList },
                { "address.getProvince", Provinces },
                { "address.getAreasByProvince", AreasByProvince },
                { "product.listV2", ProductList }
            };
        }

        public override string Prefix
        {
            get { return "/douyin/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var method = call["method"] ?? "";
            Action<Call, JObject, DouyinShop, Store> api;
            if (method.Replace('.', '/') != path || !_apis.TryGetValue(method, out api))
            {
                Fail(call, BadParameter, "isv.method-not-exist", "不存在的方法名:" + method);
                return;
            }
            var state = store.Douyin;
            var app = state.Apps.FirstOrDefault(a => a.AppKey == call["app_key"]);
            // The sign here is always checked as MD5 over the raw body and the sign_method query
            // value is never read; the Douyin open platform also accepts an HMAC-SHA256 sign when
            // sign_method is hmac-sha256.
            var expected = app == null ? null : Cryp.GetMd5String(app.AppSecret + "app_key" + call["app_key"] + "method" + method
                                                                    + "param_json" + call.Body + "timestamp" + call["timestamp"] + "v" + call["v"]
                                                                    + app.AppSecret).ToLowerInvariant();
            if (expected == null || expected != call["sign"])
            {
                Fail(call, BadSign, "isv.signature-invalid", "签名校验失败");
                return;
            }
            var shop = state.Shops.FirstOrDefault(s => s.AccessToken == call["access_token"]);
            if (shop == null)
            {
                Fail(call, BadToken, "isv.access-token-no-existed", "access_token不存在,请使用最新的access_token访问");
                return;
            }
            if (shop.ExpiresAt <= DateTime.Now)
            {
                Fail(call, ExpiredToken, "isv.access-token-expired", "access_token已过期");
                return;
            }
            JObject param;
            try
            {
                param = PlatformData.ParseBody(call.Body);
            }
            catch (Exception)
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "param_json不是合法的JSON");
                return;
            }
            api(call, param, shop, store);
        }

        #region 回复

        private static void Ok(Call call, object data)
        {
            call.Json(new Dictionary<string, object>
            {
                { "code", Success }, { "msg", "success" }, { "sub_code", "" }, { "sub_msg", "" },
                { "err_no", 0 }, { "message", "success" }, { "log_id", Guid.NewGuid().ToString("N") }, { "data", data }
            });
        }

        private static void Fail(Call call, int code, string subCode, string subMsg)
        {
            call.Json(new Dictionary<string, object>
            {
                { "code", code }, { "msg", code == BadSign || code == BadToken || code == ExpiredToken ? "Invalid Request" : "Business Failed" },
                { "sub_code", subCode }, { "sub_msg", subMsg }, { "err_no", code }, { "message", subMsg },
                { "log_id", Guid.NewGuid().ToString("N") }, { "data", null }
            });
        }

        private static JObject Err(string code, string msg)
        {
            return new JObject { { "err_code", code }, { "err_msg", msg } };
        }

        #endregion

        #region 订单

        /// <summary>
        /// The order as the platform shows it: the receiver masked, with its encrypted form beside.
        /// </summary>
        private static JObject Shown(JObject order)
        {
            var shown = (JObject)order.DeepClone();
            var name = (string)order["post_receiver"];
            var tel = (string)order["post_tel"];
            var addr = order["post_addr"] as JObject;
            var detail = addr == null ? null : (string)addr["detail"];
            shown["post_receiver"] = PlatformData.MaskName(name);
            shown["encrypt_post_receiver"] = PlatformData.Seal(name);
            shown["post_tel"] = PlatformData.MaskPhone(tel);
            shown["encrypt_post_tel"] = PlatformData.Seal(tel);
            if (addr != null)
            {
                shown["post_addr"]["detail"] = PlatformData.MaskAddress(detail);
                shown["post_addr"]["encrypt_detail"] = PlatformData.Seal(detail);
            }
            var skus = shown["sku_order_list"] as JArray;
            if (skus != null)
            {
                foreach (var sku in skus.OfType<JObject>())
                {
                    sku["post_receiver"] = shown["post_receiver"];
                    sku["encrypt_post_receiver"] = shown["encrypt_post_receiver"];
                    sku["post_tel"] = shown["post_tel"];
                    sku["encrypt_post_tel"] = shown["encrypt_post_tel"];
                    if (shown["post_addr"] != null) sku["post_addr"] = shown["post_addr"].DeepClone();
                }
            }
            return shown;
        }

        private static void SearchList(Call call, JObject p, DouyinShop shop, Store store)
        {
            var statuses = (p["combine_status"] as JArray ?? new JArray()).Select(s => (string)s["order_status"]).Where(s => !string.IsNullOrEmpty(s)).ToList();
            var start = PlatformData.Time(p["create_time_start"]);
            var end = PlatformData.Time(p["create_time_end"]);
            var orderBy = string.IsNullOrEmpty((string)p["order_by"]) ? "create_time" : (string)p["order_by"];
            if (orderBy != "create_time" && orderBy != "update_time")
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "order_by只能是create_time或update_time");
                return;
            }
            var ascending = (string)p["order_asc"] == "1" || string.Equals((string)p["order_asc"], "true", StringComparison.OrdinalIgnoreCase);
            var page = PlatformData.Int((string)p["page"], 0);
            var size = PlatformData.Int((string)p["size"], 10);
            if (page < 0 || size <= 0 || size > 100)
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "page须不小于0,size须在1到100之间");
                return;
            }
            var found = store.Douyin.Orders
                .Where(o => (long?)o["shop_id"] == shop.ShopId)
                .Where(o => statuses.Count == 0 || statuses.Contains((string)o["order_status"]))
                .Where(o => start == null || PlatformData.Time(o["create_time"]) >= start)
                .Where(o => end == null || PlatformData.Time(o["create_time"]) <= end)
                .ToList();
            found = (ascending ? found.OrderBy(o => (long?)o[orderBy] ?? 0) : found.OrderByDescending(o => (long?)o[orderBy] ?? 0)).ToList();
            Ok(call, new JObject
            {
                { "page", page },
                { "size", size },
                { "total", found.Count },
                { "shop_order_list", new JArray(PlatformData.Page(found, page, size, 0).Select(Shown)) }
            });
        }

        private static void OrderDetail(Call call, JObject p, DouyinShop shop, Store store)
        {
            var order = store.Douyin.Order(shop.ShopId, (string)p["shop_order_id"]);
            if (order == null)
            {
                Fail(call, BusinessFailed, "isv.business-failed:10001", "订单不存在");
                return;
            }
            Ok(call, new JObject { { "shop_order_detail", Shown(order) } });
        }

        /// <summary>
        /// Opens (or, masked, shows) each cipher of an order of this shop; a cipher that is not
        /// one of the order's receiver fields fails on its own entry.
        /// </summary>
        private static void BatchDecrypt(Call call, JObject p, DouyinShop shop, Store store, bool masked)
        {
            var infos = p["cipher_infos"] as JArray;
            if (infos == null || infos.Count == 0 || infos.Count > 50)
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "cipher_infos须有1到50项");
                return;
            }
            var results = new JArray();
            foreach (var info in infos)
            {
                var authId = (string)info["auth_id"];
                var cipher = (string)info["cipher_text"];
                var order = store.Douyin.Order(shop.ShopId, authId);
                var addr = order == null ? null : order["post_addr"] as JObject;
                var fields = order == null
                    ? new Dictionary<string, Func<string, string>>()
                    : new Dictionary<string, Func<string, string>>
                    {
                        { (string)order["post_receiver"] ?? "", PlatformData.MaskName },
                        { (string)order["post_tel"] ?? "", PlatformData.MaskPhone },
                        { addr == null ? "" : (string)addr["detail"] ?? "", PlatformData.MaskAddress }
                    };
                string plain;
                if (order == null || !PlatformData.TryOpen(cipher, out plain) || !fields.ContainsKey(plain) || plain == "")
                {
                    results.Add(new JObject
                    {
                        { "auth_id", authId }, { "cipher_text", cipher }, { "decrypt_text", "" },
                        { "err_no", 300008 }, { "err_msg", "无权限解密该密文" }
                    });
                    continue;
                }
                results.Add(new JObject
                {
                    { "auth_id", authId }, { "cipher_text", cipher }, { "decrypt_text", masked ? fields[plain](plain) : plain },
                    { "err_no", 0 }, { "err_msg", "" }
                });
            }
            Ok(call, new JObject
            {
                { "custom_err", new JObject { { "err_code", 0 }, { "err_msg", "" } } },
                { "decrypt_infos", results }
            });
        }

        private static void AddOrderRemark(Call call, JObject p, DouyinShop shop, Store store)
        {
            var order = store.Douyin.Order(shop.ShopId, (string)p["order_id"]);
            if (order == null)
            {
                Fail(call, BusinessFailed, "isv.business-failed:10001", "订单不存在");
                return;
            }
            var star = PlatformData.Int((string)p["star"], 0);
            if (star < 0 || star > 5)
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "star须在0到5之间");
                return;
            }
            order["seller_words"] = (string)p["remark"] ?? "";
            if ((string)p["is_add_star"] == "true") order["seller_remark_stars"] = star;
            order["update_time"] = TimeParse.ToTimeStamp(DateTime.Now);
            Ok(call, null);
        }

        private static bool Shippable(JObject order)
        {
            var status = (int?)order["order_status"] ?? 0;
            return status == 3 || status == 25 || status == 101;
        }

        private static string ShippableError(JObject order)
        {
            return order == null ? "订单不存在" : Shippable(order) ? null : "订单状态不允许发货:" + (string)order["order_status_desc"];
        }

        private static void SetStatus(JObject order, int status, string desc)
        {
            order["order_status"] = status;
            order["order_status_desc"] = desc;
            order["update_time"] = TimeParse.ToTimeStamp(DateTime.Now);
        }

        /// <summary>
        /// Records a parcel on the order: its logistics_info entry and the sku orders it holds
        /// (shipped is the number per sku order id; null ships them all); the order is 已发货 once
        /// every sku order has gone, else 部分发货.
        /// </summary>
        private static void Ship(Store store, JObject order, string trackingNo, string companyCode, Dictionary<string, int> shipped)
        {
            var now = TimeParse.ToTimeStamp(DateTime.Now);
            var skus = (order["sku_order_list"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            var company = store.Douyin.Companies.FirstOrDefault(c => (string)c["code"] == companyCode);
            var products = new JArray();
            foreach (var sku in skus)
            {
                var id = (string)sku["order_id"];
                if (shipped != null && !shipped.ContainsKey(id)) continue;
                var count = shipped == null ? ((int?)sku["item_num"] ?? 1) : shipped[id];
                sku["shipped_num"] = ((int?)sku["shipped_num"] ?? 0) + count;
                if ((int)sku["shipped_num"] >= ((int?)sku["item_num"] ?? 1))
                {
                    sku["order_status"] = 4;
                    sku["order_status_desc"] = "已发货";
                    sku["ship_time"] = now;
                }
                products.Add(new JObject
                {
                    { "product_name", sku["product_name"] }, { "price", (int?)sku["order_amount"] ?? 0 }, { "outer_sku_id", sku["out_sku_id"] },
                    { "sku_id", (long?)sku["sku_id"] ?? 0 }, { "product_count", count }, { "product_id", (long?)sku["product_id"] ?? 0 }, { "sku_order_id", id }
                });
            }
            var logistics = order["logistics_info"] as JArray;
            if (logistics == null)
            {
                logistics = new JArray();
                order["logistics_info"] = logistics;
            }
            logistics.Add(new JObject
            {
                { "tracking_no", trackingNo }, { "company", companyCode }, { "company_name", company == null ? companyCode : (string)company["name"] },
                { "ship_time", now }, { "delivery_id", Guid.NewGuid().ToString("N").Substring(0, 16) }, { "product_info", products }
            });
            order["ship_time"] = now;
            var all = skus.Count == 0 || skus.All(s => ((int?)s["shipped_num"] ?? 0) >= ((int?)s["item_num"] ?? 1));
            if (all) SetStatus(order, 4, "已发货");
            else SetStatus(order, 101, "部分发货");
        }

        private static bool KnownCompany(Store store, string code)
        {
            return store.Douyin.Companies.Any(c => (string)c["code"] == code);
        }

        private static void LogisticsAdd(Call call, JObject p, DouyinShop shop, Store store)
        {
            var order = store.Douyin.Order(shop.ShopId, (string)p["order_id"]);
            var error = ShippableError(order);
            if (error != null)
            {
                Fail(call, BusinessFailed, "isv.business-failed:10002", error);
                return;
            }
            var code = (string)p["company_code"];
            if (string.IsNullOrEmpty((string)p["logistics_code"]) || !KnownCompany(store, code))
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "运单号为空或物流公司编码不存在:" + code);
                return;
            }
            Ship(store, order, (string)p["logistics_code"], code, null);
            Ok(call, null);
        }

        private static void LogisticsAddSinglePack(Call call, JObject p, DouyinShop shop, Store store)
        {
            var ids = (p["order_id_list"] as JArray ?? new JArray()).Select(t => (string)t).ToList();
            var orders = ids.Select(id => store.Douyin.Order(shop.ShopId, id)).ToList();
            var code = (string)p["company_code"];
            if (ids.Count == 0 || string.IsNullOrEmpty((string)p["logistics_code"]) || !KnownCompany(store, code))
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "order_id_list、运单号或物流公司编码无效");
                return;
            }
            var error = orders.Select(ShippableError).FirstOrDefault(e => e != null);
            if (error != null)
            {
                Fail(call, BusinessFailed, "isv.business-failed:10002", error);
                return;
            }
            var shipped = (p["shipped_order_info"] as JArray ?? new JArray())
                .ToDictionary(s => (string)s["shipped_order_id"], s => (int?)s["shipped_num"] ?? 0);
            foreach (var order in orders)
            {
                var mine = shipped.Where(s => (order["sku_order_list"] as JArray ?? new JArray()).Any(k => (string)k["order_id"] == s.Key))
                    .ToDictionary(s => s.Key, s => s.Value);
                Ship(store, order, (string)p["logistics_code"], code, mine.Count == 0 ? null : mine);
            }
            Ok(call, null);
        }

        private static void LogisticsAddMultiPack(Call call, JObject p, DouyinShop shop, Store store)
        {
            var order = store.Douyin.Order(shop.ShopId, (string)p["order_id"]);
            var error = ShippableError(order);
            if (error != null)
            {
                Fail(call, BusinessFailed, "isv.business-failed:10002", error);
                return;
            }
            var packs = (p["pack_list"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (packs.Count == 0 || packs.Any(k => string.IsNullOrEmpty((string)k["logistics_code"]) || !KnownCompany(store, (string)k["company_code"])))
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "pack_list为空或包裹的运单号、物流公司编码无效");
                return;
            }
            var skuIds = (order["sku_order_list"] as JArray ?? new JArray()).Select(k => (string)k["order_id"]).ToList();
            var unknown = packs.SelectMany(k => k["shipped_order_info"] as JArray ?? new JArray()).Select(s => (string)s["shipped_order_id"])
                .FirstOrDefault(id => !skuIds.Contains(id));
            if (unknown != null)
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "子订单不属于该订单:" + unknown);
                return;
            }
            foreach (var pack in packs)
            {
                var shipped = (pack["shipped_order_info"] as JArray ?? new JArray())
                    .ToDictionary(s => (string)s["shipped_order_id"], s => (int?)s["shipped_num"] ?? 0);
                Ship(store, order, (string)pack["logistics_code"], (string)pack["company_code"], shipped);
            }
            Ok(call, new JObject { { "pack_list", new JArray(packs.Select(k => new JObject { { "pack_id", k["logistics_code"] } })) } });
        }

        private static void LogisticsEdit(Call call, JObject p, DouyinShop shop, Store store)
        {
            var order = store.Douyin.Order(shop.ShopId, (string)p["order_id"]);
            var logistics = order == null ? null : order["logistics_info"] as JArray;
            if (logistics == null || logistics.Count == 0)
            {
                Fail(call, BusinessFailed, "isv.business-failed:10003", order == null ? "订单不存在" : "订单未发货,不能修改物流");
                return;
            }
            var code = (string)p["company_code"];
            if (string.IsNullOrEmpty((string)p["logistics_code"]) || !KnownCompany(store, code))
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "运单号为空或物流公司编码不存在:" + code);
                return;
            }
            var last = (JObject)logistics.Last;
            var company = store.Douyin.Companies.First(c => (string)c["code"] == code);
            last["tracking_no"] = (string)p["logistics_code"];
            last["company"] = code;
            last["company_name"] = company["name"];
            order["update_time"] = TimeParse.ToTimeStamp(DateTime.Now);
            Ok(call, null);
        }

        private static void StockUp(Call call, JObject p, DouyinShop shop, Store store)
        {
            var order = store.Douyin.Order(shop.ShopId, (string)p["order_id"]);
            var status = order == null ? 0 : (int?)order["order_status"] ?? 0;
            if (order == null || status != 3)
            {
                Fail(call, BusinessFailed, "isv.business-failed:10004", order == null ? "订单不存在" : "只有待发货的订单可以备货");
                return;
            }
            SetStatus(order, 25, "备货中");
            Ok(call, new JObject { { "st", "success" }, { "msg", "" } });
        }

        #endregion

        #region 售后

        private static void RefundListSearch(Call call, JObject p, DouyinShop shop, Store store)
        {
            var start = PlatformData.Time(p["start_time"]);
            var end = PlatformData.Time(p["end_time"]);
            var status = (string)p["status"];
            var found = store.Douyin.Aftersales
                .Where(a => (long?)a["shop_id"] == shop.ShopId)
                .Where(a => string.IsNullOrEmpty(status) || (string)a["status"] == status)
                .Where(a => start == null || PlatformData.Time(a["apply_time"]) >= start)
                .Where(a => end == null || PlatformData.Time(a["apply_time"]) <= end)
                .OrderByDescending(a => PlatformData.Time(a["apply_time"]))
                .ToList();
            Ok(call, new JObject { { "aftersale_list", new JArray(found) }, { "total", found.Count } });
        }

        /// <summary>
        /// The after-sale of an order (by its order id or its parent order id) with what the order
        /// itself says.
        /// </summary>
        private static void RefundProcessDetail(Call call, JObject p, DouyinShop shop, Store store)
        {
            var id = (string)p["order_id"];
            var aftersale = store.Douyin.Aftersales.FirstOrDefault(a => (long?)a["shop_id"] == shop.ShopId
                                                                         && ((string)a["order_id"] == id || (string)a["pid"] == id));
            if (aftersale == null)
            {
                Fail(call, BusinessFailed, "isv.business-failed:20001", "该订单没有售后单");
                return;
            }
            var order = store.Douyin.Order(shop.ShopId, (string)aftersale["pid"]) ?? store.Douyin.Order(shop.ShopId, (string)aftersale["order_id"]);
            var items = (aftersale["aftersale_items"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            var first = items.FirstOrDefault() ?? new JObject();
            var process = new JObject
            {
                { "aftersale_id", (long?)aftersale["aftersale_id"] ?? 0 }, { "aftersale_status", (int?)aftersale["aftersale_status"] ?? 0 },
                { "refund_type", (int?)aftersale["refund_type"] ?? 0 }, { "refund_status", (int?)aftersale["refund_status"] ?? 0 },
                { "apply_time", aftersale["apply_time"] }, { "reason", aftersale["reason_desc"] },
                { "type_desc", aftersale["aftersale_refund_type_desc"] }, { "post_receiver", aftersale["post_receiver"] },
                { "expire_time", aftersale["status_deadline"] }
            };
            Ok(call, new JObject
            {
                {
                    "order_info", new JObject
                    {
                        { "order_id", aftersale["order_id"] }, { "pid", aftersale["pid"] }, { "shop_id", shop.ShopId },
                        { "order_status", order == null ? 0 : (int?)order["order_status"] ?? 0 },
                        { "status_desc", order == null ? "" : (string)order["order_status_desc"] },
                        { "create_time", order == null ? "" : PlatformData.Text(PlatformData.Time(order["create_time"]) ?? DateTime.MinValue) },
                        { "product_id", (long?)first["product_id"] ?? 0 }, { "product_name", first["product_name"] }, { "product_img", first["product_img"] },
                        { "combo_num", items.Sum(i => (int?)i["num"] ?? 0) }, { "pay_amount", items.Sum(i => (int?)i["pay_amount"] ?? 0) },
                        { "total_amount", order == null ? 0 : (int?)order["order_amount"] ?? 0 }
                    }
                },
                { "process_info", process },
                { "process_info_list", new JArray(process.DeepClone()) },
                { "logs", new JArray() },
                { "refund_total_num", items.Sum(i => (int?)i["num"] ?? 0) },
                { "refund_total_amount", items.Sum(i => (int?)i["refund_amount"] ?? 0) },
                { "refund_post_amount", items.Sum(i => (int?)i["refund_post_amount"] ?? 0) },
                { "aftersale_info", new JObject { { "aftersale_type", (int?)aftersale["aftersale_type"] ?? 0 }, { "aftersale_type_text", aftersale["aftersale_refund_type_desc"] } } }
            });
        }

        #endregion

        #region 电子面单

        private static IEnumerable<WaybillRange> Ranges(Store store, DouyinShop shop)
        {
            var id = shop.ShopId.ToString(CultureInfo.InvariantCulture);
            return store.Douyin.Ranges.Where(r => r.Shop == id);
        }

        /// <summary>
        /// Takes a number for each order from the token's shop's range at the courier; an order
        /// already holding a live number of that courier and pack gets it again.
        /// </summary>
        private static void NewCreateOrder(Call call, JObject p, DouyinShop shop, Store store)
        {
            var cp = (string)p["logistics_code"];
            var orders = (p["order_infos"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            var sender = p["sender_info"] as JObject;
            if (string.IsNullOrEmpty(cp) || orders.Count == 0 || sender == null || sender["address"] == null)
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "logistics_code、sender_info或order_infos为空");
                return;
            }
            var range = Ranges(store, shop).FirstOrDefault(r => r.CpCode == cp);
            var infos = new JArray();
            var errors = new JArray();
            foreach (var info in orders)
            {
                var orderId = (string)info["order_id"];
                var receiver = info["receiver_info"] as JObject;
                if (range == null)
                {
                    errors.Add(Err("2001", "店铺未开通该物流商的电子面单服务:" + cp));
                    continue;
                }
                if (receiver == null || receiver["address"] == null || string.IsNullOrEmpty((string)receiver["address"]["province_name"])
                    || receiver["contact"] == null || string.IsNullOrEmpty((string)receiver["contact"]["name"]))
                {
                    errors.Add(Err("2002", "订单" + orderId + "收件人信息不完整"));
                    continue;
                }
                var packId = (string)info["pack_id"] ?? "";
                var issue = store.Douyin.Waybills.FirstOrDefault(w => !w.Cancelled && w.CpCode == cp && w.OrderId == orderId
                                                                      && (string)w.Details["pack_id"] == packId && w.Range == range)
                            ?? PlatformData.Take(range, store.Douyin.Waybills, orderId);
                if (issue == null)
                {
                    errors.Add(Err("2003", "电子面单余额不足"));
                    continue;
                }
                issue.Details["pack_id"] = packId;
                issue.Details["receiver_info"] = receiver.DeepClone();
                issue.Details["sender_info"] = sender.DeepClone();
                issue.Details["items"] = info["items"] == null ? new JArray() : info["items"].DeepClone();
                infos.Add(new JObject
                {
                    { "order_id", orderId }, { "pack_id", packId }, { "track_no", issue.Number }, { "order_channel", p["order_channel"] },
                    { "sort_code", range.ExtraText("sort_code") }, { "package_center_code", range.ExtraText("package_center_code") },
                    { "package_center_name", range.ExtraText("package_center_name") }, { "short_address_code", range.ExtraText("short_address_code") },
                    { "short_address_name", range.ExtraText("short_address_name") }, { "extra_resp", "" }, { "sub_waybill_codes", "" }
                });
            }
            Ok(call, new JObject { { "ebill_infos", infos }, { "err_infos", errors } });
        }

        /// <summary>
        /// The print data of live numbers of this shop: the waybill's contents as JSON, with a
        /// sign over them.
        /// </summary>
        private static void WaybillApply(Call call, JObject p, DouyinShop shop, Store store)
        {
            var applies = (p["waybill_applies"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (applies.Count == 0)
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "waybill_applies为空");
                return;
            }
            var id = shop.ShopId.ToString(CultureInfo.InvariantCulture);
            var infos = new JArray();
            var errors = new JArray();
            foreach (var apply in applies)
            {
                var issue = store.Douyin.Waybills.FirstOrDefault(w => w.Number == (string)apply["track_no"] && w.CpCode == (string)apply["logistics_code"] && w.Shop == id);
                if (issue == null || issue.Cancelled)
                {
                    errors.Add(Err("3001", "运单号不存在或已取消:" + (string)apply["track_no"]));
                    continue;
                }
                var printData = new JObject
                {
                    { "track_no", issue.Number }, { "logistics_code", issue.CpCode }, { "order_id", issue.OrderId },
                    { "sender_info", issue.Details["sender_info"] }, { "receiver_info", issue.Details["receiver_info"] },
                    { "items", issue.Details["items"] }, { "sort_code", issue.Range.ExtraText("sort_code") }
                }.ToString(Newtonsoft.Json.Formatting.None);
                infos.Add(new JObject
                {
                    { "order_id", issue.OrderId }, { "track_no", issue.Number },
                    { "print_data", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(printData)) },
                    { "sign", Cryp.GetMd5String(printData).ToLowerInvariant() }
                });
            }
            Ok(call, new JObject { { "waybill_infos", infos }, { "err_infos", errors } });
        }

        private static void CancelOrder(Call call, JObject p, DouyinShop shop, Store store)
        {
            var id = shop.ShopId.ToString(CultureInfo.InvariantCulture);
            var issue = store.Douyin.Waybills.FirstOrDefault(w => w.Number == (string)p["track_no"] && w.CpCode == (string)p["logistics_code"] && w.Shop == id);
            if (issue == null)
            {
                Fail(call, BusinessFailed, "isv.business-failed:3002", "运单号不存在");
                return;
            }
            if (issue.Cancelled)
            {
                Fail(call, BusinessFailed, "isv.business-failed:3003", "运单号已取消");
                return;
            }
            PlatformData.Cancel(issue);
            Ok(call, new JObject { { "cancel_result", new JObject { { "success", true } } } });
        }

        private static void ListShopNetsite(Call call, JObject p, DouyinShop shop, Store store)
        {
            var cp = (string)p["logistics_code"];
            var ranges = Ranges(store, shop).Where(r => string.IsNullOrEmpty(cp) || r.CpCode == cp).ToList();
            Ok(call, new JObject
            {
                { "logistics_code", cp },
                { "company_type", ranges.Select(r => r.CompanyType).FirstOrDefault() },
                {
                    "netsites", new JArray(ranges.Select(r => new JObject
                    {
                        { "company", r.Company }, { "company_type", r.CompanyType }, { "netsite_code", r.NetsiteCode },
                        { "netsite_name", r.NetsiteName }, { "allocated_quantity", r.Allocated }, { "cancelled_quantity", r.Cancelled },
                        { "recycled_quantity", 0 }, { "amount", r.Available.ToString(CultureInfo.InvariantCulture) },
                        { "sender_address", r.SenderAddress == null ? new JArray() : new JArray(r.SenderAddress) }
                    }))
                }
            });
        }

        /// <summary>
        /// The couriers the shop holds a range at, for each order of the shop; the one with the
        /// most numbers left is the recommended one. An order that is not the shop's gets none.
        /// </summary>
        private static void RecommendedExpress(Call call, JObject p, DouyinShop shop, Store store)
        {
            var ranges = Ranges(store, shop).Where(r => r.Available > 0).OrderByDescending(r => r.Available).ToList();
            var data = new JArray();
            foreach (var info in (p["order_info_list"] as JArray ?? new JArray()))
            {
                var orderId = (string)info["order_id"];
                var order = store.Douyin.Order(shop.ShopId, orderId);
                data.Add(new JObject
                {
                    { "order_id", orderId },
                    {
                        "express_info_list", order == null ? new JArray() : new JArray(ranges.Select((r, i) => new JObject
                        {
                            { "express", r.CpCode }, { "is_deliverable", "true" }, { "is_recommended", i == 0 ? "true" : "false" },
                            { "is_shop_eBill", "true" }, { "rank_route", (i + 1).ToString(CultureInfo.InvariantCulture) }, { "undeliverable_reason", "" }
                        }))
                    },
                    { "order_privilege_info_list", new JArray() }
                });
            }
            Ok(call, new JObject { { "data", data } });
        }

        #endregion

        #region 地址 / 商品

        private static void AddressList(Call call, JObject p, DouyinShop shop, Store store)
        {
            var page = (int?)p["page_no"] ?? 0;
            var size = (int?)p["page_size"] ?? 10;
            var found = store.Douyin.Addresses.Where(a => (long?)a["shop_id"] == shop.ShopId).ToList();
            if ((string)p["order_by"] == "desc") found.Reverse();
            Ok(call, new JObject { { "address_list", new JArray(PlatformData.Page(found, page, size, 0)) }, { "total", found.Count } });
        }

        private static void Provinces(Call call, JObject p, DouyinShop shop, Store store)
        {
            Ok(call, new JArray(store.Douyin.Regions.Where(r => (string)r["level"] == "province")
                .Select(r => new JObject { { "province", r["name"] }, { "province_id", r["code"] } })));
        }

        private static void AreasByProvince(Call call, JObject p, DouyinShop shop, Store store)
        {
            var provinceId = (long?)p["province_id"] ?? 0;
            if (!store.Douyin.Regions.Any(r => (string)r["level"] == "province" && (long?)r["code"] == provinceId))
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "省份不存在:" + provinceId);
                return;
            }
            Ok(call, Children(store, provinceId));
        }

        private static JArray Children(Store store, long code)
        {
            return new JArray(store.Douyin.Regions.Where(r => (long?)r["father_code"] == code).Select(r => new JObject
            {
                { "code", r["code"] }, { "father_code", r["father_code"] }, { "level", r["level"] }, { "name", r["name"] },
                { "sub_districts", Children(store, (long)r["code"]) }
            }));
        }

        private static void ProductList(Call call, JObject p, DouyinShop shop, Store store)
        {
            var page = (int?)p["page"] ?? 1;
            var size = (int?)p["size"] ?? 10;
            if (page < 1 || size < 1 || size > 100)
            {
                Fail(call, BadParameter, "isv.parameter-invalid", "page须从1起,size须在1到100之间");
                return;
            }
            var found = store.Douyin.Products.Where(g => (long?)g["shop_id"] == shop.ShopId).ToList();
            Ok(call, new JObject
            {
                { "data", new JArray(PlatformData.Page(found, page, size, 1)) },
                { "total", found.Count }, { "page", page }, { "size", size }
            });
        }

        #endregion
    }
}
