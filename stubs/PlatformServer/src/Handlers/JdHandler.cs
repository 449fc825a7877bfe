// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the JD open platform gateway ("/jd/routerjson": the program's
    /// JdProxyClientUrl and JdLogClientUrl) and JD's TDE key service ("/jd/tde": JdTdeUrl, the
    /// voucher and master key calls only). A call is the form DefaultJdClient posts: method,
    /// 360buy_param_json (the business parameters), app_key, access_token, timestamp, v and
    /// sign, the upper-case hex MD5 of app_secret + every other non-empty name and value in
    /// ordinal name order + app_secret. The reply is {"&lt;method with _ for .&gt;_responce":
    /// {code "0", ...}} or {"error_response": {code, zh_desc, en_desc}}. Every call but the ISV
    /// login log needs the access token of a vendor whose session lasts.
    /// </summary>
    public class JdHandler : Handler
    {
        /// <summary>Gateway error codes.</summary>
        public const string BadAppKey = "6", BadSign = "14", BadToken = "19", UnknownMethod = "22", BadParameter = "1",
            NotFound = "2", BadState = "3";

        private const string LogMethod = "jingdong.isv.uploadLoginLog";

        private static readonly HashSet<string> TdeMethods = new HashSet<string> { "jingdong.jos.voucher.info.get", "jingdong.jos.master.key.get" };

        private readonly Dictionary<string, Action<JdCall>> _methods;

        public JdHandler()
        {
            _methods = new Dictionary<string, Action<JdCall>>
            {
                { "jingdong.pop.order.search", OrderSearch },
                { "jingdong.pop.order.get", OrderGet },
                { "jingdong.pop.order.printData.get", PrintData },
                { "jingdong.pop.order.shipment", Shipment },
                { "jingdong.pop.order.modifyVenderRemark", ModifyRemark },
                { "jingdong.order.venderRemark.queryByOrderId", QueryRemark },
                { "jingdong.pop.order.modifyOrderAddr", ModifyAddress },
                { "jingdong.pop.order.getmobilelist", MobileList },
                { "jingdong.jos.order.oaid.decrypt", OaidDecrypt },
                { "jingdong.jos.voucher.info.get", Voucher },
                { "jingdong.jos.master.key.get", MasterKey },
                { "jingdong.ldop.alpha.waybill.receive", WaybillReceive },
                { "jingdong.ldop.alpha.vendor.bigshot.query", BigShot },
                { "jingdong.ldop.alpha.waybill.unbind", WaybillUnbind },
                { "jingdong.ldop.alpha.provider.query", ProviderQuery },
                { "jingdong.ldop.alpha.provider.sign.success.info.get", SignSuccess },
                { "jingdong.ldop.alpha.vendor.stock.query", StockQuery },
                { "jingdong.ldop.alpha.vendor.recharge.query", RechargeQuery },
                { "jingdong.printing.printData.pullData", PullData },
                { "jingdong.printing.template.getTemplateList", TemplateList },
                { "360buy.get.vender.all.delivery.company", AllDeliveryCompanies },
                { "jingdong.fce.alpha.getVenderCarrier", VenderCarrier },
                { "360buy.delivery.logistics.get", LogisticsCompanies },
                { "jingdong.vender.shop.query", ShopQuery },
                { "jingdong.vender.shipAddress.query", ShipAddresses },
                { "jingdong.vas.subscribe.getByCode", VasSubscription },
                { LogMethod, LoginLog },
                { "jingdong.ware.read.findWareById", (c) => OneWare(c, false) },
                { "360buy.ware.get", (c) => OneWare(c, true) },
                { "jingdong.sku.read.searchSkuList", SkuSearch },
                { "jingdong.ware.read.searchWare4Valid", WareSearch },
                { "360buy.wares.listing.get", (c) => WareListing(c, true) },
                { "360buy.wares.delisting.get", (c) => WareListing(c, false) },
                { "jingdong.area.province.get", (c) => Areas(c, "provinceAreas", 0) },
                { "jingdong.area.city.get", (c) => Areas(c, "cityAreas", ParentId(c)) },
                { "jingdong.area.county.get", (c) => Areas(c, "countyAreas", ParentId(c)) }
            };
        }

        public override string Prefix
        {
            get { return "/jd/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (path != "routerjson" && path != "tde")
            {
                call.Text("no server at " + call.Path, 404);
                return;
            }
            var jd = store.Jd;
            var method = call["method"] ?? "";
            var c = new JdCall { Call = call, Store = store, Jd = jd, Method = method };
            var app = jd.Apps.FirstOrDefault(a => a.AppKey == call["app_key"]);
            if (app == null)
            {
                c.Error(BadAppKey, "无效的app_key", "Invalid app_key");
                return;
            }
            if (!string.Equals(call["sign"], PlatformData.Sign(call.Form, app.AppSecret), StringComparison.Ordinal))
            {
                c.Error(BadSign, "签名无效", "Invalid signature");
                return;
            }
            Action<JdCall> api;
            if ((path == "tde" && !TdeMethods.Contains(method)) || !_methods.TryGetValue(method, out api))
            {
                c.Error(UnknownMethod, "不存在的方法名:" + method, "Invalid method");
                return;
            }
            try
            {
                c.Params = JObject.Parse(string.IsNullOrWhiteSpace(call["360buy_param_json"]) ? "{}" : call["360buy_param_json"]);
            }
            catch (JsonException)
            {
                c.Error(BadParameter, "360buy_param_json不是JSON", "Invalid 360buy_param_json");
                return;
            }
            if (method != LogMethod)
            {
                c.Shop = jd.ShopByToken(call["access_token"]);
                if (c.Shop == null)
                {
                    c.Error(BadToken, "无效的access_token", "Invalid access_token");
                    return;
                }
                if (c.Shop.ExpiresAt <= DateTime.Now)
                {
                    c.Error(BadToken, "access_token已过期", "Access_token expired");
                    return;
                }
            }
            api(c);
        }

        /// <summary>One gateway call: its parameters, the vendor of its token and its reply.</summary>
        private class JdCall
        {
            public Call Call;
            public Store Store;
            public JdState Jd;
            public string Method;
            public JObject Params;
            public JdShopRecord Shop;

            public string this[string name]
            {
                get
                {
                    var value = Params[name];
                    return value == null || value.Type == JTokenType.Null ? null : value.Type == JTokenType.Array ? value.ToString(Formatting.None) : (string)value;
                }
            }

            public int Int(string name, int fallback)
            {
                return PlatformData.Int(this[name], fallback);
            }

            public string Vender
            {
                get { return Shop.VenderId.ToString(CultureInfo.InvariantCulture); }
            }

            /// <summary>Success: the method's object with code "0" and these fields.</summary>
            public void Reply(JObject fields)
            {
                var body = new JObject { ["code"] = "0" };
                foreach (var property in fields.Properties())
                {
                    body[property.Name] = property.Value;
                }
                Call.Json(new JObject { [Method.Replace('.', '_') + "_responce"] = body });
            }

            public void Reply(object fields)
            {
                Reply(JObject.FromObject(fields));
            }

            public void Error(string code, string zh, string en)
            {
                Call.Json(new { error_response = new { code, zh_desc = zh, en_desc = en } });
            }

            /// <summary>The vendor's order that orderId names; answers the refusal and gives null when there is none.</summary>
            public JObject Order()
            {
                var order = Jd.Order(Shop, this["orderId"] ?? "");
                if (order == null) Error(NotFound, "订单不存在:" + this["orderId"], "Order not found");
                return order;
            }
        }

        private static object ApiResult(bool success, string message)
        {
            return new { success, chineseErrCode = message, englishErrCode = success ? "success" : "fail", numberCode = success ? 0 : 1 };
        }

        private static bool WaitsForShipping(JObject order)
        {
            return (string)order["orderState"] == "WAIT_SELLER_STOCK_OUT";
        }

        #region 订单

        /// <summary>
        /// The vendor's orders in any state of orderState (a comma list), within
        /// [startDate, endDate] of their creation time (dateType 1) or of their last change
        /// (otherwise) when the dates are given; oldest first, pageSize (up to 100) a page.
        /// </summary>
        private static void OrderSearch(JdCall c)
        {
            var states = PlatformData.CommaList(c["orderState"]);
            if (states.Count == 0)
            {
                c.Error(BadParameter, "orderState不能为空", "orderState is required");
                return;
            }
            var page = c.Int("page", 1);
            var size = c.Int("pageSize", 20);
            if (page < 1 || size < 1 || size > 100)
            {
                c.Error(BadParameter, "分页参数不正确", "Invalid page or pageSize");
                return;
            }
            var field = c["dateType"] == "1" ? "orderStartTime" : "modified";
            var start = PlatformData.Time(c["startDate"]);
            var end = PlatformData.Time(c["endDate"]);
            var orders = c.Jd.OrdersOf(c.Shop)
                .Where(o =>
                {
                    var time = PlatformData.Time((string)o[field]);
                    return states.Contains((string)o["orderState"]) && (start == null || time >= start) && (end == null || time <= end);
                })
                .OrderBy(o => PlatformData.Time((string)o[field]))
                .ToList();
            c.Reply(new JObject
            {
                ["orderListResult"] = new JObject
                {
                    ["orderInfoList"] = new JArray(PlatformData.Page(orders, page, size, 1).Select(o => c.Jd.Served(c.Shop, o, c["optionalFields"]))),
                    ["orderTotal"] = orders.Count,
                    ["apiResult"] = JObject.FromObject(ApiResult(true, "成功"))
                }
            });
        }

        private static void OrderGet(JdCall c)
        {
            var order = c.Order();
            if (order == null) return;
            c.Reply(new JObject
            {
                ["orderResult"] = new JObject
                {
                    ["orderSearchInfo"] = c.Jd.Served(c.Shop, order, c["optionalFields"]),
                    ["apiResult"] = JObject.FromObject(ApiResult(true, "成功"))
                }
            });
        }

        /// <summary>The order's print data: its consignee (TDE-encrypted), items and remark.</summary>
        private static void PrintData(JdCall c)
        {
            var order = c.Order();
            if (order == null) return;
            var consignee = order["consigneeInfo"] as JObject ?? new JObject();
            var csnee = new JObject
            {
                ["consName"] = c.Jd.Encrypt(c.Shop.VenderId, (string)consignee["fullname"]),
                ["consAddress"] = c.Jd.Encrypt(c.Shop.VenderId, (string)consignee["fullAddress"]),
                ["consHandset"] = c.Jd.Encrypt(c.Shop.VenderId, (string)consignee["mobile"]),
                ["consPhone"] = c.Jd.Encrypt(c.Shop.VenderId, (string)consignee["telephone"])
            };
            c.Reply(new JObject
            {
                ["getOrderPrintDataResult"] = new JObject
                {
                    ["apiOrderPrintData"] = new JObject
                    {
                        ["orderId"] = order["orderId"],
                        ["csnee"] = csnee,
                        ["items"] = order["itemInfoList"] ?? new JArray(),
                        ["venderRemark"] = order["venderRemark"],
                        ["orderRemark"] = order["orderRemark"],
                        ["orderPayment"] = order["orderPayment"]
                    },
                    ["apiResult"] = JObject.FromObject(ApiResult(true, "成功"))
                }
            });
        }

        /// <summary>
        /// Ships an order waiting for stock-out with one of the delivery companies: it then waits
        /// for the buyer's receipt. A refusal comes in sopJosShipmentResult.
        /// </summary>
        private static void Shipment(JdCall c)
        {
            var order = c.Jd.Order(c.Shop, c["orderId"] ?? "");
            var logisticsId = c["logisticsId"] ?? "";
            string refuse = null;
            if (order == null) refuse = "订单不存在";
            else if (!WaitsForShipping(order)) refuse = "订单状态不是等待出库,不能发货";
            else if (c.Jd.DeliveryCompanies.Count > 0 && c.Jd.DeliveryCompanies.All(d => (string)d["id"] != logisticsId)) refuse = "物流公司不存在:" + logisticsId;
            else if (string.IsNullOrWhiteSpace(c["waybill"])) refuse = "运单号不能为空";
            if (refuse != null)
            {
                c.Reply(new { sopJosShipmentResult = new { success = false, chineseErrCode = refuse, englishErrCode = "fail", errorCode = BadState } });
                return;
            }
            order["orderState"] = "WAIT_GOODS_RECEIVE_CONFIRM";
            order["logisticsId"] = logisticsId;
            order["waybill"] = c["waybill"];
            order["modified"] = PlatformData.Text(DateTime.Now);
            c.Reply(new { sopJosShipmentResult = new { success = true, chineseErrCode = "成功", englishErrCode = "success", errorCode = "0" } });
        }

        /// <summary>The vendor's remark and flag (0 grey to 5 purple) on its order.</summary>
        private static void ModifyRemark(JdCall c)
        {
            var order = c.Order();
            if (order == null) return;
            var flag = c.Int("flag", -1);
            if (flag < 0 || flag > 5)
            {
                c.Error(BadParameter, "flag只能是0到5", "Invalid flag");
                return;
            }
            if (c["venderId"] != c.Vender)
            {
                c.Error(BadParameter, "venderId与授权商家不符", "Invalid venderId");
                return;
            }
            order["venderRemark"] = c["remark"] ?? "";
            order["venderRemarkFlag"] = flag;
            order["venderRemarkModified"] = PlatformData.Text(DateTime.Now);
            order["modified"] = PlatformData.Text(DateTime.Now);
            c.Reply(new { modifyvenderremark_result = ApiResult(true, "成功") });
        }

        private static void QueryRemark(JdCall c)
        {
            var order = c.Order();
            if (order == null) return;
            c.Reply(new
            {
                venderRemarkQueryResult = new
                {
                    apiResult = ApiResult(true, "成功"),
                    venderRemark = new
                    {
                        orderId = (string)order["orderId"],
                        remark = (string)order["venderRemark"] ?? "",
                        flag = (int?)order["venderRemarkFlag"] ?? 0,
                        modified = (string)order["venderRemarkModified"]
                    }
                }
            });
        }

        /// <summary>
        /// Changes the consignee of an order waiting for stock-out: name, phone (a mobile when
        /// it looks like one, else the landline), area (ids of jd_areas.json, each inside the one
        /// above) and detail address.
        /// </summary>
        private static void ModifyAddress(JdCall c)
        {
            var order = c.Order();
            if (order == null) return;
            if (!WaitsForShipping(order))
            {
                c.Error(BadState, "订单已出库,不能修改地址", "Order already shipped");
                return;
            }
            var phone = c["customerPhone"] ?? "";
            if (string.IsNullOrWhiteSpace(c["customerName"]) || phone.Length == 0 || string.IsNullOrWhiteSpace(c["detailAddr"]))
            {
                c.Error(BadParameter, "收货人、电话、详细地址不能为空", "customerName, customerPhone and detailAddr are required");
                return;
            }
            var names = new List<string>();
            long parent = 0;
            foreach (var name in new[] { "provinceId", "cityId", "countyId" })
            {
                long id;
                long.TryParse(c[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out id);
                var area = c.Jd.Areas.FirstOrDefault(a => (long?)a["areaId"] == id);
                if (c.Jd.Areas.Count > 0 && (area == null || ((long?)area["parentId"] ?? 0) != parent))
                {
                    c.Error(BadParameter, "地址编码不正确:" + name + "=" + c[name], "Invalid " + name);
                    return;
                }
                names.Add(area == null ? "" : (string)area["areaName"]);
                parent = id;
            }
            var consignee = order["consigneeInfo"] as JObject;
            if (consignee == null) order["consigneeInfo"] = consignee = new JObject();
            consignee["fullname"] = c["customerName"];
            consignee[Regex.IsMatch(phone, @"^1\d{10}$") ? "mobile" : "telephone"] = phone;
            consignee["provinceId"] = c["provinceId"];
            consignee["cityId"] = c["cityId"];
            consignee["countyId"] = c["countyId"];
            consignee["townId"] = c["townId"];
            consignee["province"] = names[0];
            consignee["city"] = names[1];
            consignee["county"] = names[2];
            consignee["fullAddress"] = string.Concat(names) + c["detailAddr"];
            order["modified"] = PlatformData.Text(DateTime.Now);
            c.Reply(new { success = true });
        }

        /// <summary>
        /// The consignee phones of the listed orders of the vendor, by order id, in plain text
        /// for printing; orders the vendor doesn't have are left out.
        /// </summary>
        private static void MobileList(JdCall c)
        {
            var ids = c.Params["orderId"] as JArray;
            if (ids == null || ids.Count == 0)
            {
                c.Reply(new { result = new { code = 400, message = "orderId不能为空" } });
                return;
            }
            var data = new JObject();
            foreach (var id in ids.Select(i => (string)i))
            {
                var order = c.Jd.Order(c.Shop, id);
                var consignee = order == null ? null : order["consigneeInfo"] as JObject;
                if (consignee == null) continue;
                data[id] = new JObject
                {
                    ["orderId"] = id,
                    ["consMobilePhone"] = consignee["mobile"],
                    ["customerPhone"] = consignee["telephone"]
                };
            }
            c.Reply(new { result = new { code = 200, message = "成功", data } });
        }

        /// <summary>
        /// The consignees (TDE-encrypted) of the listed orders whose oaid is the order's own.
        /// </summary>
        private static void OaidDecrypt(JdCall c)
        {
            var request = c.Params["getreceiverinfolistreqvo"] as JObject;
            var infos = request == null ? null : request["orderInfos"] as JArray;
            if (infos == null || infos.Count == 0)
            {
                c.Reply(new { returnType = new { code = 400, message = "orderInfos不能为空" } });
                return;
            }
            var data = new JArray();
            foreach (var info in infos)
            {
                var order = c.Jd.Order(c.Shop, (string)info["orderId"] ?? "");
                if (order == null || string.IsNullOrEmpty((string)order["oaid"]) || (string)order["oaid"] != (string)info["oaid"])
                {
                    c.Reply(new { returnType = new { code = 404, message = "订单不存在或oaid不匹配:" + (string)info["orderId"] } });
                    return;
                }
                var consignee = order["consigneeInfo"] as JObject ?? new JObject();
                data.Add(new JObject
                {
                    ["orderId"] = (string)order["orderId"],
                    ["customerName"] = c.Jd.Encrypt(c.Shop.VenderId, (string)consignee["fullname"]),
                    ["consMobilePhone"] = c.Jd.Encrypt(c.Shop.VenderId, (string)consignee["mobile"]),
                    ["address"] = c.Jd.Encrypt(c.Shop.VenderId, (string)consignee["fullAddress"])
                });
            }
            c.Reply(new { returnType = new { code = 200, message = "成功", data } });
        }

        #endregion

        #region TDE

        /// <summary>
        /// A TDE voucher of the vendor: Base64 of {sig, data {id, key, effective, expired, ...}},
        /// good until the session ends.
        /// </summary>
        private static void Voucher(JdCall c)
        {
            if (c["access_token"] != c.Call["access_token"])
            {
                c.Error(BadParameter, "access_token参数与授权不符", "Invalid access_token parameter");
                return;
            }
            var voucher = new JdVoucher
            {
                Tid = Guid.NewGuid().ToString("N"),
                Key = Convert.ToBase64String(Guid.NewGuid().ToByteArray()),
                VenderId = c.Shop.VenderId,
                Expired = c.Shop.ExpiresAt
            };
            c.Jd.Vouchers[voucher.Tid] = voucher;
            var data = new JObject
            {
                ["act"] = "dec",
                ["effective"] = DateTime.Now.ToTimeStamp(),
                ["expired"] = voucher.Expired.ToTimeStamp(),
                ["id"] = voucher.Tid,
                ["key"] = voucher.Key,
                ["service"] = c.Vender,
                ["stype"] = 2
            };
            var sig = Cryp.HMACSHA256(data.ToString(Formatting.None), c.Jd.App.AppSecret ?? "");
            var text = new JObject { ["sig"] = sig, ["data"] = data, ["externalData"] = new JObject { ["zone"] = "CN-0" } }.ToString(Formatting.None);
            c.Reply(new { response = new { data = new { voucher = Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) }, errorCode = 0, errorMsg = "" } });
        }

        /// <summary>
        /// The vendor's master keys for a voucher it was given: sig must be the Base64
        /// HMAC-SHA256, under the voucher's key, of {"sdk_ver":..,"ts":..,"tid":".."}.
        /// </summary>
        private static void MasterKey(JdCall c)
        {
            JdVoucher voucher;
            if (!c.Jd.Vouchers.TryGetValue(c["tid"] ?? "", out voucher) || voucher.VenderId != c.Shop.VenderId || voucher.Expired <= DateTime.Now)
            {
                c.Error(BadParameter, "凭证不存在或已过期", "Invalid tid");
                return;
            }
            var text = new JObject { ["sdk_ver"] = c.Int("sdk_ver", 0), ["ts"] = (long?)c.Params["ts"] ?? 0, ["tid"] = voucher.Tid }.ToString(Formatting.None);
            if (c["sig"] != Cryp.HMACSHA256(text, voucher.Key))
            {
                c.Error(BadSign, "sig不正确", "Invalid sig");
                return;
            }
            c.Reply(new
            {
                response = new
                {
                    status_code = 0,
                    tid = voucher.Tid,
                    ts = (long?)c.Params["ts"] ?? 0,
                    service_key_list = new[]
                    {
                        new
                        {
                            service = c.Vender,
                            grant_usage = "dec",
                            keys = new[]
                            {
                                new
                                {
                                    id = Convert.ToBase64String(c.Jd.KeyId(c.Shop.VenderId)),
                                    key_string = Convert.ToBase64String(c.Jd.Key(c.Shop.VenderId)),
                                    key_status = 0,
                                    key_type = "AES",
                                    key_effective = DateTime.Now.ToTimeStampMilliseconds(),
                                    key_exp = voucher.Expired.ToTimeStampMilliseconds(),
                                    version = 1
                                }
                            }
                        }
                    }
                }
            });
        }

        #endregion

        #region 无界电子面单

        private static object Status(int code, string message)
        {
            return new { statusCode = code, statusMessage = message };
        }

        private static JObject StatusData(int code, string message, object data)
        {
            var result = JObject.FromObject(Status(code, message));
            result["data"] = data == null ? null : JToken.FromObject(data);
            return result;
        }

        private IEnumerable<JdWaybillRangeRecord> Ranges(JdCall c)
        {
            return c.Jd.WaybillRanges.Where(r => r.VenderId == c.Shop.VenderId);
        }

        /// <summary>
        /// Hands out wayBillCount numbers from the vendor's contract with the carrier (the branch
        /// of branchCode or settlementCode; the first contract when neither is given).
        /// </summary>
        private void WaybillReceive(JdCall c)
        {
            var content = c.Params["content"] as JObject;
            if (content == null)
            {
                c.Reply(Status(1, "content不能为空"));
                return;
            }
            if ((string)content["vendorCode"] != c.Vender)
            {
                c.Reply(Status(2, "商家编码与授权商家不符"));
                return;
            }
            var to = content["toAddress"] as JObject;
            if (to == null || string.IsNullOrWhiteSpace((string)to["contact"]) || string.IsNullOrWhiteSpace((string)to["address"])
                || (string.IsNullOrWhiteSpace((string)to["mobile"]) && string.IsNullOrWhiteSpace((string)to["phone"])))
            {
                c.Reply(Status(1, "收件人信息不完整"));
                return;
            }
            var providerCode = (string)content["providerCode"];
            var providerId = (int?)content["providerId"] ?? 0;
            var branchCode = (string)content["branchCode"];
            var settlementCode = (string)content["settlementCode"];
            var range = Ranges(c).FirstOrDefault(r => r.ProviderCode == providerCode && r.ProviderId == providerId
                                                      && (string.IsNullOrEmpty(branchCode) || r.BranchCode == branchCode)
                                                      && (string.IsNullOrEmpty(settlementCode) || r.SettlementCode == settlementCode));
            if (range == null)
            {
                c.Reply(Status(3, "未签约该承运商或网点:" + providerCode));
                return;
            }
            var count = Math.Max(1, (int?)content["wayBillCount"] ?? 1);
            if (range.Quantity < count)
            {
                c.Reply(Status(4, "单号余量不足"));
                return;
            }
            var codes = new List<string>();
            for (var i = 0; i < count; i++)
            {
                var code = range.Take();
                codes.Add(code);
                c.Jd.Waybills.Add(new JdWaybillRecord
                {
                    VenderId = c.Shop.VenderId,
                    ProviderCode = range.ProviderCode,
                    ProviderId = range.ProviderId,
                    BranchCode = range.BranchCode,
                    WaybillCode = code,
                    FromAddress = content["formAddress"] as JObject,
                    ToAddress = to,
                    Time = DateTime.Now
                });
            }
            var reply = JObject.FromObject(Status(0, "成功"));
            reply["data"] = new JObject
            {
                ["waybillCodeList"] = new JArray(codes),
                ["platformOrderNo"] = content["platformOrderNo"],
                ["vendorCode"] = content["vendorCode"]
            };
            c.Reply(reply);
        }

        private static JdWaybillRecord Waybill(JdCall c, string code, string providerCode)
        {
            return c.Jd.Waybills.LastOrDefault(w => w.VenderId == c.Shop.VenderId && w.WaybillCode == code && w.ProviderCode == providerCode);
        }

        /// <summary>The sorting codes of a waybill, from its consignee's area: province, city and county.</summary>
        private static void BigShot(JdCall c)
        {
            var waybill = Waybill(c, c["waybillCode"], c["providerCode"]);
            if (waybill == null || waybill.Cancelled)
            {
                c.Reply(new { responseInfo = StatusData(1, "运单不存在或已取消", null) });
                return;
            }
            var to = waybill.ToAddress;
            c.Reply(new
            {
                responseInfo = StatusData(0, "成功", new
                {
                    bigShotName = (string)to["cityName"] + (string)to["countryName"],
                    gatherCenterCode = (string)to["provinceId"],
                    gatherCenterName = (string)to["provinceName"] + "集包中心",
                    sencondSectionCode = (string)to["cityId"],
                    thirdSectionCode = (string)to["countryId"],
                    fromBranchName = waybill.BranchCode,
                    toBranchName = (string)to["countryName"] + "营业部",
                    road = (string)to["countryId"],
                    packageNo = waybill.WaybillCode
                })
            });
        }

        /// <summary>Cancels a waybill number the vendor was given; the number goes back to the contract.</summary>
        private void WaybillUnbind(JdCall c)
        {
            var waybill = Waybill(c, c["wayBillCode"], c["providerCode"]);
            if (waybill == null)
            {
                c.Reply(new { responseInfo = Status(1, "运单不存在:" + c["wayBillCode"]) });
                return;
            }
            if (waybill.Cancelled)
            {
                c.Reply(new { responseInfo = Status(2, "运单已取消") });
                return;
            }
            waybill.Cancelled = true;
            var range = Ranges(c).FirstOrDefault(r => r.ProviderCode == waybill.ProviderCode && r.BranchCode == waybill.BranchCode);
            if (range != null) range.GiveBack();
            c.Reply(new { responseInfo = Status(0, "成功") });
        }

        /// <summary>JD's carriers (jd_providers.json); providerState other than 0 keeps those in that state.</summary>
        private static void ProviderQuery(JdCall c)
        {
            var state = c.Int("providerState", 0);
            var providers = c.Jd.Providers.Where(p => state == 0 || p["providerState"] == null || (int?)p["providerState"] == state).ToList();
            c.Reply(new { resultInfo = StatusData(0, "成功", providers) });
        }

        private static object Contract(JdWaybillRangeRecord r)
        {
            return new
            {
                providerId = r.ProviderId,
                providerCode = r.ProviderCode,
                providerName = r.ProviderName,
                branchCode = r.BranchCode,
                branchName = r.BranchName,
                settlementCode = r.SettlementCode,
                amount = r.Quantity
            };
        }

        private void SignSuccess(JdCall c)
        {
            if (c["venderCode"] != c.Vender)
            {
                c.Reply(new { resultInfo = Status(2, "商家编码与授权商家不符") });
                return;
            }
            c.Reply(new { resultInfo = StatusData(0, "成功", Ranges(c).Select(Contract).ToList()) });
        }

        private void StockQuery(JdCall c)
        {
            if (c["vendorCode"] != c.Vender)
            {
                c.Reply(new { responseInfo = Status(2, "商家编码与授权商家不符") });
                return;
            }
            var providerCode = c["providerCode"];
            c.Reply(new { responseInfo = StatusData(0, "成功", Ranges(c).Where(r => string.IsNullOrEmpty(providerCode) || r.ProviderCode == providerCode).Select(Contract).ToList()) });
        }

        /// <summary>The recharges of the vendor's contract with the carrier and branch within [startTime, endTime].</summary>
        private void RechargeQuery(JdCall c)
        {
            if (c["vendorCode"] != c.Vender)
            {
                c.Reply(new { resultInfo = Status(2, "商家编码与授权商家不符") });
                return;
            }
            var start = PlatformData.Time(c["startTime"]);
            var end = PlatformData.Time(c["endTime"]);
            var providerId = c.Int("providerId", 0);
            var branchCode = c["branchCode"];
            var records = Ranges(c)
                .Where(r => (providerId == 0 || r.ProviderId == providerId) && (string.IsNullOrEmpty(branchCode) || r.BranchCode == branchCode))
                .SelectMany(r => (r.Recharges ?? new List<JObject>()).Select(x => new { r, x }))
                .Where(p =>
                {
                    var time = PlatformData.Time((string)p.x["time"]);
                    return (start == null || time >= start) && (end == null || time <= end);
                })
                .Select(p => new
                {
                    providerId = p.r.ProviderId,
                    providerCode = p.r.ProviderCode,
                    branchCode = p.r.BranchCode,
                    amount = (int?)p.x["amount"] ?? 0,
                    rechargeTime = (string)p.x["time"]
                })
                .ToList();
            c.Reply(new { resultInfo = StatusData(0, "成功", records) });
        }

        /// <summary>
        /// The print data of the listed waybills (numbers of the carrier cpCode that the vendor
        /// was given and still holds), encrypted under the vendor's key. returnType code "1" is
        /// success.
        /// </summary>
        private static void PullData(JdCall c)
        {
            var pros = c.Params["wayBillNoPros"] as JObject;
            var infos = pros == null ? null : pros["wayBillInfos"] as JArray;
            if (infos == null || infos.Count == 0)
            {
                c.Reply(new { returnType = new { code = "0", message = "wayBillInfos不能为空" } });
                return;
            }
            var cpCode = (string)pros["cpCode"];
            var datas = new JArray();
            foreach (var info in infos)
            {
                var waybill = Waybill(c, (string)info["wayBillCode"], cpCode);
                if (waybill == null || waybill.Cancelled)
                {
                    c.Reply(new { returnType = new { code = "0", message = "运单不存在或已取消:" + (string)info["wayBillCode"] } });
                    return;
                }
                var print = new JObject
                {
                    ["wayBillCode"] = waybill.WaybillCode,
                    ["orderNo"] = info["orderNo"],
                    ["cpCode"] = cpCode,
                    ["from"] = waybill.FromAddress,
                    ["to"] = waybill.ToAddress
                };
                datas.Add(new JObject
                {
                    ["wayBillNo"] = waybill.WaybillCode,
                    ["perPrintData"] = c.Jd.Encrypt(c.Shop.VenderId, print.ToString(Formatting.None))
                });
            }
            c.Reply(new { returnType = new { code = "1", message = "成功", objectId = (string)pros["objectId"], prePrintDatas = datas } });
        }

        /// <summary>
        /// The print templates: JD's standard ones by carrier (sDatas) and the vendor's own, put
        /// through cloud/put_jos_template (uDatas).
        /// </summary>
        private static void TemplateList(JdCall c)
        {
            var standard = c.Jd.StdTemplates.GroupBy(t => (string)t["cpCode"]).Select(g => new
            {
                cpCode = g.Key,
                standardTemplates = g.Select(t => t).ToList()
            }).ToList();
            var own = c.Jd.JosTemplates.Where(t => t.VendorId == c.Shop.VenderId).Select(t => new
            {
                templateId = t.TemplateId,
                vendorId = t.VendorId,
                content = t.Content,
                modified = PlatformData.Text(t.Time)
            }).ToList();
            c.Reply(new { returnType = new { code = "1", message = "成功", datas = new { sDatas = standard, uDatas = own } } });
        }

        #endregion

        #region 商家 / 物流公司

        /// <summary>Every delivery company, with only the fields named in fields (all when none).</summary>
        private static void AllDeliveryCompanies(JdCall c)
        {
            var fields = PlatformData.CommaList(c["fields"]);
            var companies = c.Jd.DeliveryCompanies.Select(d => PlatformData.Pick(d, fields)).ToList();
            c.Reply(new { deliveryAllCompany = companies });
        }

        private IEnumerable<JObject> Bound(JdCall c)
        {
            var ids = c.Shop.DeliveryCompanyIds;
            return c.Jd.DeliveryCompanies.Where(d => ids == null || ids.Contains((long?)d["id"] ?? 0));
        }

        /// <summary>The carriers the vendor has contracts with.</summary>
        private void VenderCarrier(JdCall c)
        {
            var carriers = Ranges(c).GroupBy(r => r.ProviderCode).Select(g => new
            {
                carrierId = g.First().ProviderId,
                carrierCode = g.Key,
                carrierName = g.First().ProviderName
            }).ToList();
            c.Reply(new { standardGenericResponse = new { success = true, code = 0, message = "成功", data = carriers } });
        }

        private void LogisticsCompanies(JdCall c)
        {
            var list = Bound(c).Select((d, i) => new
            {
                logisticsId = (long?)d["id"] ?? 0,
                logisticsName = (string)d["name"],
                logisticsRemark = (string)d["description"],
                sequence = i + 1
            }).ToList();
            c.Reply(new { logisticsCompanies = new { venderId = c.Shop.VenderId, logisticsList = list } });
        }

        private static void ShopQuery(JdCall c)
        {
            c.Reply(new
            {
                shopJosResult = new
                {
                    venderId = c.Shop.VenderId,
                    shopId = c.Shop.ShopId,
                    shopName = c.Shop.ShopName,
                    logoUrl = c.Shop.LogoUrl
                }
            });
        }

        private static void ShipAddresses(JdCall c)
        {
            c.Reply(new { shipAddressResult = new { shipAddressList = c.Shop.ShipAddresses ?? new List<JObject>() } });
        }

        /// <summary>The end (Unix milliseconds) of the vendor's subscription to itemCode; refused when it has none.</summary>
        private static void VasSubscription(JdCall c)
        {
            var item = (c.Shop.Vas ?? new List<JObject>()).FirstOrDefault(v => (string)v["item_code"] == c["itemCode"]);
            if (item == null)
            {
                c.Error(NotFound, "未订购该服务:" + c["itemCode"], "Not subscribed");
                return;
            }
            c.Reply(new { itemCode = c["itemCode"], endDate = (long?)item["end_date"] ?? 0 });
        }

        /// <summary>An ISV login record, kept; it needs the app's key, the user's JD id and IP and a time.</summary>
        private static void LoginLog(JdCall c)
        {
            var missing = new[] { "userIp", "appName", "josAppKey", "jdId" }.FirstOrDefault(n => string.IsNullOrWhiteSpace(c[n]));
            if (missing != null || ((long?)c.Params["timeStamp"] ?? 0) <= 0)
            {
                c.Error(BadParameter, (missing ?? "timeStamp") + "不能为空", "Missing " + (missing ?? "timeStamp"));
                return;
            }
            if (c["josAppKey"] != c.Call["app_key"])
            {
                c.Error(BadParameter, "josAppKey与应用不符", "Invalid josAppKey");
                return;
            }
            c.Store.Keep("jd", LogMethod, c.Call);
            c.Reply(new { errorMessage = "", errorSolution = "" });
        }

        #endregion

        #region 商品 / 地区

        private IEnumerable<JObject> WaresOf(JdCall c)
        {
            return c.Jd.Wares.Where(w => (long?)w["venderId"] == c.Shop.VenderId);
        }

        /// <summary>ware_id and the like (360buy.ware.get's field names) in the wire's camel case.</summary>
        private static string CamelCase(string name)
        {
            return Regex.Replace(name, "_([a-z])", m => m.Groups[1].Value.ToUpperInvariant());
        }

        /// <summary>
        /// One ware of the vendor with the fields asked for: field (an array) for findWareById,
        /// fields (a comma list of snake-case names) for 360buy.ware.get.
        /// </summary>
        private void OneWare(JdCall c, bool old)
        {
            var ware = WaresOf(c).FirstOrDefault(w => (string)w["wareId"] == c["wareId"]);
            if (ware == null)
            {
                c.Error(NotFound, "商品不存在:" + c["wareId"], "Ware not found");
                return;
            }
            var fields = old
                ? PlatformData.CommaList(c["fields"]).Select(CamelCase)
                : (c.Params["field"] as JArray ?? new JArray()).Select(f => (string)f);
            c.Reply(new JObject { ["ware"] = PlatformData.Pick(ware, fields, "wareId") });
        }

        private static JObject Page(IEnumerable<JObject> data, int page, int size, int total)
        {
            return new JObject { ["data"] = new JArray(data), ["pageNo"] = page, ["pageSize"] = size, ["totalItem"] = total };
        }

        /// <summary>The skus (with their ware's title as wareTitle) of the vendor's wares, of wareId and skuId where given.</summary>
        private void SkuSearch(JdCall c)
        {
            var skuId = c["skuId"];
            var skus = WaresOf(c)
                .Where(w => string.IsNullOrEmpty(c["wareId"]) || (string)w["wareId"] == c["wareId"])
                .SelectMany(w => (w["skus"] as JArray ?? new JArray()).OfType<JObject>().Select(s => new JObject(s.Properties()) { ["wareTitle"] = w["title"] }))
                .Where(s => string.IsNullOrEmpty(skuId) || skuId == "0" || (string)s["skuId"] == skuId)
                .Select(s => PlatformData.Pick(s, PlatformData.CommaList(c["field"]), "skuId"))
                .ToList();
            // Every matching sku comes back in one page, with pageNo 1 and pageSize equal to the
            // count, and any paging parameters are ignored. JD's sku search returns its results a
            // page at a time.
            c.Reply(new JObject { ["page"] = Page(skus, 1, skus.Count, skus.Count) });
        }

        /// <summary>The vendor's wares, pageSize (up to 100) a page, with the fields of field.</summary>
        private void WareSearch(JdCall c)
        {
            var page = c.Int("pageNo", 1);
            var size = c.Int("pageSize", 20);
            if (page < 1 || size < 1 || size > 100)
            {
                c.Error(BadParameter, "分页参数不正确", "Invalid pageNo or pageSize");
                return;
            }
            var wares = WaresOf(c).ToList();
            var data = PlatformData.Page(wares, page, size, 1).Select(w => PlatformData.Pick(w, PlatformData.CommaList(c["field"]), "wareId"));
            c.Reply(new JObject { ["page"] = Page(data, page, size, wares.Count) });
        }

        /// <summary>The vendor's wares on sale (wareStatus 8) or not, a page at a time.</summary>
        private void WareListing(JdCall c, bool listing)
        {
            var page = c.Int("page", 1);
            var size = c.Int("pageSize", 20);
            if (page < 1 || size < 1 || size > 100)
            {
                c.Error(BadParameter, "分页参数不正确", "Invalid page or pageSize");
                return;
            }
            var wares = WaresOf(c).Where(w => ((int?)w["wareStatus"] == 8) == listing).ToList();
            c.Reply(new JObject { ["wareInfos"] = new JArray(PlatformData.Page(wares, page, size, 1)), ["total"] = wares.Count });
        }

        private static long ParentId(JdCall c)
        {
            return PlatformData.Long(c["parentId"], -1);
        }

        /// <summary>JD's areas under parentId (the provinces under 0).</summary>
        private static void Areas(JdCall c, string name, long parentId)
        {
            if (parentId < 0)
            {
                c.Error(BadParameter, "parentId不正确", "Invalid parentId");
                return;
            }
            c.Reply(new JObject { [name] = new JArray(c.Jd.Areas.Where(a => ((long?)a["parentId"] ?? 0) == parentId)) });
        }

        #endregion
    }
}
