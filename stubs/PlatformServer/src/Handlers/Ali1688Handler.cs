// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// 1688 (一件代发, "ali1688/*") and 1688 C2M (同城直配, "ali1688c2m/*") through the vendor:
    /// the seller's orders (created between create_start_time and create_end_time, Unix seconds;
    /// order_status; page from 1, page_size up to 50), one order, the receiver's decryption
    /// (caid must be the order's: the oaid of its encryptOutOrderInfo for 1688, its caid for C2M,
    /// which counts against the shop's daily quota), offline shipping (send_goods is Base64 of
    /// the goods sent: every order line shipped makes the order waitbuyerreceive), the seller's
    /// memo, the e-bill open status, and the products. Payloads are 1688's own shapes.
    /// </summary>
    public class Ali1688Handler : VendorShopHandler
    {
        public Ali1688Handler(string prefix)
            : base(prefix)
        {
        }

        protected override bool Answer(Call call, string api, Store store)
        {
            var state = store.VendorShops;
            var c2m = api.StartsWith("ali1688c2m/", StringComparison.Ordinal);
            Action<Call, PlatformShop, Store> answer;
            switch (api)
            {
                case "ali1688/get_seller_order_list_v2":
                case "ali1688c2m/get_seller_order_list":
                    answer = (c, s, st) => List(c, s, st, c2m);
                    break;
                case "ali1688/get_seller_order_v2":
                case "ali1688c2m/get_seller_order":
                    answer = (c, s, st) => One(c, s, st, c2m);
                    break;
                case "ali1688/decyrpt_recevier":
                    answer = Decrypt;
                    break;
                case "ali1688c2m/decyrpt_recevier":
                    answer = DecryptC2M;
                    break;
                case "ali1688/send_order_offline":
                case "ali1688c2m/send_order_offline":
                    answer = (c, s, st) => SendOffline(c, s, st, c2m);
                    break;
                case "ali1688/order_memo_update":
                    answer = Memo;
                    break;
                case "ali1688/ebill_openstatus_save":
                    answer = EbillOpenStatus;
                    break;
                case "ali1688/get_product_list":
                case "ali1688c2m/get_product_list":
                    answer = (c, s, st) => Products(c, s, st, c2m);
                    break;
                default:
                    return false;
            }
            var shop = Session(call, c2m ? state.C2MShops : state.Ali1688Shops);
            if (shop != null) answer(call, shop, store);
            return true;
        }

        private static List<JObject> Orders(Store store, PlatformShop shop, bool c2m)
        {
            return c2m
                ? store.VendorShops.C2MOrders.Where(o => (string)o["baseInfo"]["ascpSupplierId"] == shop.SellerId).ToList()
                : store.VendorShops.Ali1688Orders.Where(o => (string)o["baseInfo"]["sellerID"] == shop.SellerId).ToList();
        }

        private static JObject Order(Store store, PlatformShop shop, bool c2m, string id)
        {
            return Orders(store, shop, c2m).FirstOrDefault(o => (string)o["baseInfo"]["id"] == id);
        }

        /// <summary>
        /// The order as 1688 shows it: a 1688 order's receiver encrypted, a C2M order without its
        /// receiver.
        /// </summary>
        private static JObject Shown(JObject order, bool c2m)
        {
            var shown = (JObject)order.DeepClone();
            if (c2m)
            {
                shown.Remove("receiver");
                shown.Remove("caid");
                return shown;
            }
            var info = shown["encryptOutOrderInfo"] as JObject;
            if (info != null)
            {
                foreach (var name in new[] { "Name", "Mobile", "Address" })
                {
                    info["encryptReceiver" + name] = PlatformData.Seal((string)info["receiver" + name]);
                    info.Remove("receiver" + name);
                }
            }
            return shown;
        }

        private static void List(Call call, PlatformShop shop, Store store, bool c2m)
        {
            var start = PlatformData.Time(call["create_start_time"]);
            var end = PlatformData.Time(call["create_end_time"]);
            var status = call["order_status"];
            var page = PlatformData.Int(call["page"], 1);
            var size = PlatformData.Int(call["page_size"], 20);
            if (page < 1 || size < 1 || size > 50)
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "page须从1起,page_size须在1到50之间");
                return;
            }
            var found = Orders(store, shop, c2m)
                .Where(o => string.IsNullOrEmpty(status) || string.Equals((string)o["baseInfo"]["status"], status, StringComparison.OrdinalIgnoreCase))
                .Where(o => start == null || PlatformData.Time(o["baseInfo"]["createTime"]) >= start)
                .Where(o => end == null || PlatformData.Time(o["baseInfo"]["createTime"]) <= end)
                .OrderByDescending(o => PlatformData.Time(o["baseInfo"]["createTime"]))
                .ToList();
            var result = new JObject
            {
                { "result", new JArray(PlatformData.Page(found, page, size, 1).Select(o => Shown(o, c2m))) },
                { "totalRecord", found.Count }
            };
            if (c2m) result["success"] = true;
            Vendor.OkJson(call, result);
        }

        private static void One(Call call, PlatformShop shop, Store store, bool c2m)
        {
            var order = Order(store, shop, c2m, call["order_id"]);
            if (order == null)
            {
                Vendor.OkJson(call, c2m
                    ? new JObject { { "success", false }, { "error_code", "ORDER_NOT_FOUND" }, { "error_message", "订单不存在:" + call["order_id"] } }
                    : new JObject { { "success", "false" }, { "retCodes", new JArray("ORDER_NOT_FOUND") } });
                return;
            }
            Vendor.OkJson(call, c2m
                ? new JObject { { "success", true }, { "result", Shown(order, true) } }
                : new JObject { { "success", "true" }, { "result", Shown(order, false) } });
        }

        private static void Decrypt(Call call, PlatformShop shop, Store store)
        {
            var order = Order(store, shop, false, call["order_id"]);
            var info = order == null ? null : order["encryptOutOrderInfo"] as JObject;
            if (info == null || (string)info["oaid"] != call["caid"])
            {
                Vendor.OkJson(call, new JObject { { "result", new JObject { { "success", false }, { "errorMessage", "订单不存在或caid不匹配" } } } });
                return;
            }
            Vendor.OkJson(call, new JObject
            {
                {
                    "result", new JObject
                    {
                        { "success", true }, { "errorMessage", "" },
                        { "receiverName", info["receiverName"] }, { "receiverMobile", info["receiverMobile"] }, { "receiverAddress", info["receiverAddress"] }
                    }
                }
            });
        }

        private static void DecryptC2M(Call call, PlatformShop shop, Store store)
        {
            var order = Order(store, shop, true, call["order_id"]);
            if (order == null || (string)order["caid"] != call["caid"])
            {
                Vendor.OkJson(call, new JObject { { "success", false }, { "error_code", "CAID_NOT_MATCH" }, { "error_message", "订单不存在或caid不匹配" } });
                return;
            }
            if (shop.DecryptDay != DateTime.Today)
            {
                shop.DecryptDay = DateTime.Today;
                shop.DecryptsToday = 0;
            }
            if (shop.DecryptsToday >= shop.DecryptQuota)
            {
                Vendor.OkJson(call, new JObject { { "success", false }, { "error_code", "QUOTA_EXCEEDED" }, { "error_message", "今日解密次数已用完" } });
                return;
            }
            shop.DecryptsToday++;
            Vendor.OkJson(call, new JObject
            {
                { "success", true },
                {
                    "result", new JObject
                    {
                        { "ascpTradeContact", order["receiver"] }, { "totalInvokeDayCount", shop.DecryptQuota },
                        { "remainInvokeDayCount", shop.DecryptQuota - shop.DecryptsToday }
                    }
                }
            });
        }

        /// <summary>
        /// send_goods: Base64 of the JSON of the goods sent ({sourceId, sendGoodEntries:
        /// [{sourceEntryId, amount}]}, or a list of them); the order is 1688's sourceId, C2M's
        /// order_id. Lines not named ship whole when no entries are given.
        /// </summary>
        private static void SendOffline(Call call, PlatformShop shop, Store store, bool c2m)
        {
            JToken goods;
            try
            {
                goods = JToken.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(call["send_goods"] ?? "")));
            }
            catch (Exception)
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "send_goods无法解析");
                return;
            }
            var sends = goods is JArray ? goods.OfType<JObject>().ToList() : new List<JObject> { goods as JObject ?? new JObject() };
            if (string.IsNullOrWhiteSpace(call["mail_no"]) || string.IsNullOrWhiteSpace(call["logistics_code"]))
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "logistics_code和mail_no不能为空");
                return;
            }
            var results = new JArray();
            foreach (var send in sends)
            {
                var id = c2m ? call["order_id"] : (string)send["sourceId"];
                var order = Order(store, shop, c2m, id);
                var status = order == null ? null : ((string)order["baseInfo"]["status"] ?? "").ToLowerInvariant();
                if (order == null || (status != "waitsellersend" && status != "waitsellersendpart"))
                {
                    Vendor.Fail(call, VendorApiHandler.NotFound, order == null ? "订单不存在:" + id : "订单状态不允许发货:" + status);
                    return;
                }
                var entries = (send["sendGoodEntries"] as JArray ?? new JArray()).Select(e => (string)e["sourceEntryId"]).ToList();
                var items = (order["productItems"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                foreach (var item in items.Where(i => entries.Count == 0 || entries.Contains((string)i["subItemID"] ?? (string)i["subItemIDString"])))
                {
                    item["logisticsStatus"] = 2;
                }
                var all = items.All(i => (int?)i["logisticsStatus"] == 2);
                order["baseInfo"]["status"] = all ? "waitbuyerreceive" : "waitsellersendpart";
                order["nativeLogistics"] = order["nativeLogistics"] ?? new JObject();
                order["nativeLogistics"]["logisticsItems"] = new JArray(new JObject
                {
                    { "logisticsCompanyNo", call["logistics_code"] }, { "logisticsBillNo", call["mail_no"] }, { "deliveredTime", PlatformData.Text(DateTime.Now) }
                });
                results.Add(new JObject { { "orderId", id }, { "status", (string)order["baseInfo"]["status"] } });
            }
            Vendor.OkJson(call, new JObject { { "success", true }, { "result", results } });
        }

        private static void Memo(Call call, PlatformShop shop, Store store)
        {
            var order = Order(store, shop, false, call["order_id"]);
            var icon = PlatformData.Int(call["remark_icon"], 0);
            if (order == null || icon < 1 || icon > 4)
            {
                Vendor.OkJson(call, new JObject
                {
                    { "success", false }, { "errorCode", order == null ? "ORDER_NOT_FOUND" : "PARAM_ERROR" },
                    { "errorMsg", order == null ? "订单不存在:" + call["order_id"] : "remark_icon须在1到4之间" }
                });
                return;
            }
            order["baseInfo"]["sellerMemo"] = call["memo"] ?? "";
            order["baseInfo"]["sellerRemarkIcon"] = icon.ToString(CultureInfo.InvariantCulture);
            Vendor.OkJson(call, new JObject { { "success", true }, { "errorCode", "" }, { "errorMsg", "" } });
        }

        private static void EbillOpenStatus(Call call, PlatformShop shop, Store store)
        {
            var status = (call["ebillOpenStatus"] ?? "").ToLowerInvariant();
            if (string.IsNullOrWhiteSpace(call["channel"]) || (status != "true" && status != "false"))
            {
                Vendor.OkJson(call, new JObject { { "result", true }, { "code", "1" }, { "error_message", "channel不能为空,ebillOpenStatus须是true或false" } });
                return;
            }
            store.VendorShops.EbillOpenStatus[shop.SellerId + "/" + call["channel"]] = status;
            Vendor.OkJson(call, new JObject { { "result", true }, { "code", "0" }, { "error_message", "" } });
        }

        private static void Products(Call call, PlatformShop shop, Store store, bool c2m)
        {
            var page = PlatformData.Int(call["page"], 1);
            var size = PlatformData.Int(call["page_size"], 20);
            var found = (c2m ? store.VendorShops.C2MProducts : store.VendorShops.Ali1688Products)
                .Where(p => (string)p["seller_id"] == shop.SellerId).ToList();
            Vendor.OkJson(call, new JObject
            {
                { "success", "true" },
                {
                    "result", new JObject
                    {
                        { "pageResult", new JObject { { "totalRecords", found.Count }, { "pageIndex", page }, { "sizePerPage", size },
                                                      { "resultList", new JArray(PlatformData.Page(found, page, size, 1)) } } }
                    }
                }
            });
        }
    }
}
