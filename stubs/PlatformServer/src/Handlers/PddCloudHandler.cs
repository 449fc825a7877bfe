// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the vendor's Pinduoduo cloud proxy (the program's VendorPddApiUrl): a UTF-8
    /// form posted to "/vendor-pdd/{api}" (ApiClientHttp.PostPddString), answered with the
    /// envelope {result, code, msg, data}, data being the PDD reply as plain JSON text; and the
    /// OPLB decrypt calls, a JSON body posted to "/vendor-pdd/oplb/{phone|name|address|address_detail}"
    /// (ApiClientHttp.PostPinduoduo), answered with the bare reply. The mall is the one whose
    /// access_token the call carries (or its mall_id where the program sends no token). Calls
    /// that touch orders or receivers need the X-PDD-Pati header (ati) and an X-PDD-PageCode
    /// that cloud_isv_page_code_v2 issued for that mall to the same ati.
    /// </summary>
    public class PddCloudHandler : Handler
    {
        /// <summary>Codes of a refused call; a call that succeeds has code 0.</summary>
        public const int BadParameter = 10000, BadToken = 10019, NoAti = 52101, BadPageCode = 52102, NotFound = 20004,
            BadState = 20005, NoStock = 50003, WaybillNotFound = 50002, WaybillCancelled = 50001, DecryptFailed = 47001;

        private readonly Dictionary<string, Action<Call, Store>> _apis;

        public PddCloudHandler()
        {
            _apis = new Dictionary<string, Action<Call, Store>>
            {
                { "cloud_isv_page_code_v2", PageCode },
                { "get_mall_info_v2", MallInfo },
                { "getPddTradesV2", Trades },
                { "getPddTradeV2", OneTrade },
                { "fulfillment_list_v2", (call, store) => Fulfilments(call, store, "confirm_time", "start_confirm_at", "end_confirm_at") },
                { "fulfillment_list_increment_v2", (call, store) => Fulfilments(call, store, "updated_at", "start_update_at", "end_update_at") },
                { "fulfillment_information_v2", OneFulfilment },
                { "fulfillment_send_v2", SendFulfilment },
                { "refund_address_v2", RefundAddresses },
                { "pdd_open_decrypt_batch_v2", (call, store) => Decrypt(call, store, false) },
                { "pdd_open_decrypt_mask_batch_v2", (call, store) => Decrypt(call, store, true) },
                { "open_virtual_number_v2", VirtualNumber },
                { "waybill_type_report_v2", WaybillTypeReport },
                { "open_logistics_pre_check_v2", PreCheck },
                { "trade_deliver_v2", Deliver },
                { "order_note_update_v2", NoteUpdate },
                { "address_modify_v2", AddressModify },
                { "pdd_waybill_get_v2", WaybillGet },
                { "pdd_waybill_cancel_v2", WaybillCancel },
                { "pdd_waybill_search_v2", WaybillSearch },
                { "pdd_cloudprint_stdtemplates_get_v2", StdTemplates },
                { "pdd_order_merge_ship_order_group_v2", MergeGroups },
                { "get_good_list_v2", GoodsList }
            };
        }

        public override string Prefix
        {
            get { return "/vendor-pdd/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (path.StartsWith("oplb/", StringComparison.Ordinal))
            {
                Oplb(call, store.Pdd, path.Substring("oplb/".Length));
                return;
            }
            Action<Call, Store> api;
            if (!_apis.TryGetValue(path, out api))
            {
                Vendor.Fail(call, 404, "未知接口:" + path, 404);
                return;
            }
            api(call, store);
        }

        #region 回复与校验

        /// <summary>Success; data (when not null) goes out as plain JSON text.</summary>
        private static void Ok(Call call, object data)
        {
            Vendor.Reply(call, true, 0, "", data == null ? null : JsonConvert.SerializeObject(data));
        }

        private static void Fail(Call call, int code, string msg)
        {
            Vendor.Fail(call, code, msg);
        }

        private static string RequestId()
        {
            return Guid.NewGuid().ToString("N");
        }

        private static string Now()
        {
            return PlatformData.Text(DateTime.Now);
        }

        /// <summary>The mall whose access_token the call carries, while its session lasts.</summary>
        private static PddShopRecord TokenShop(Call call, PddState pdd)
        {
            var shop = pdd.ShopByToken(call["access_token"]);
            if (shop == null)
            {
                Fail(call, BadToken, "access_token不存在或已失效");
                return null;
            }
            if (shop.ExpiresAt <= DateTime.Now)
            {
                Fail(call, BadToken, "access_token已过期");
                return null;
            }
            return shop;
        }

        /// <summary>The mall the call names by mall_id, while its session lasts.</summary>
        private static PddShopRecord MallShop(Call call, PddState pdd)
        {
            var shop = pdd.ShopByMall(call["mall_id"]);
            if (shop == null)
            {
                Fail(call, BadParameter, "店铺不存在:mall_id=" + call["mall_id"]);
                return null;
            }
            if (shop.ExpiresAt <= DateTime.Now)
            {
                Fail(call, BadToken, "店铺授权已过期");
                return null;
            }
            return shop;
        }

        /// <summary>
        /// The refusal of a call that touches the mall's orders, or null: the ati must be there
        /// and the page code one issued to that ati for the mall.
        /// </summary>
        private static KeyValuePair<int, string>? PageRefusal(Call call, PddState pdd, PddShopRecord shop)
        {
            var ati = call.Header("X-PDD-Pati");
            if (string.IsNullOrWhiteSpace(ati))
            {
                return new KeyValuePair<int, string>(NoAti, "缺少X-PDD-Pati(ati)");
            }
            PddPageCode page;
            if (!pdd.PageCodes.TryGetValue(call.Header("X-PDD-PageCode") ?? "", out page) || page.Ati != ati || !page.Malls.Contains(shop.MallId))
            {
                return new KeyValuePair<int, string>(BadPageCode, "X-PDD-PageCode无效");
            }
            return null;
        }

        private static bool Page(Call call, PddState pdd, PddShopRecord shop)
        {
            var refusal = PageRefusal(call, pdd, shop);
            if (refusal != null) Fail(call, refusal.Value.Key, refusal.Value.Value);
            return refusal == null;
        }

        private static int Int(Call call, string name, int fallback)
        {
            return PlatformData.Int(call[name], fallback);
        }

        /// <summary>Reads page and page size (1 to 100); answers the refusal and gives false when they are out of range.</summary>
        private static bool Paging(Call call, string pageName, string sizeName, out int page, out int size)
        {
            page = Int(call, pageName, 1);
            size = Int(call, sizeName, 100);
            if (page < 1 || size < 1 || size > 100)
            {
                Fail(call, BadParameter, "分页参数不正确");
                return false;
            }
            return true;
        }

        private static T ParseJson<T>(Call call, string name) where T : class
        {
            try
            {
                var value = JsonConvert.DeserializeObject<T>(call[name] ?? "");
                if (value == null) Fail(call, BadParameter, name + "不能为空");
                return value;
            }
            catch (JsonException)
            {
                Fail(call, BadParameter, name + "格式不正确");
                return null;
            }
        }

        /// <summary>The order of the mall the call names by order_sn; answers the refusal and gives null when there is none.</summary>
        private static JObject Order(Call call, PddState pdd, PddShopRecord shop)
        {
            var trade = pdd.Trade(shop, call["order_sn"] ?? "");
            if (trade == null)
            {
                Fail(call, NotFound, "订单不存在:" + call["order_sn"]);
            }
            return trade;
        }

        #endregion

        #region 店铺

        /// <summary>
        /// A page code for the malls of mallIdList, good for the calls made with the same ati.
        /// </summary>
        private static void PageCode(Call call, Store store)
        {
            var pdd = store.Pdd;
            if (TokenShop(call, pdd) == null) return;
            var ati = call.Header("X-PDD-Pati");
            if (string.IsNullOrWhiteSpace(ati))
            {
                Fail(call, NoAti, "缺少X-PDD-Pati(ati)");
                return;
            }
            var mallIds = ParseJson<List<string>>(call, "mallIdList");
            if (mallIds == null) return;
            var malls = new HashSet<long>();
            foreach (var id in mallIds)
            {
                var mall = pdd.ShopByMall(id);
                if (mall == null)
                {
                    Ok(call, new { response = new { success = false, errorCode = BadParameter, errorMessage = "店铺不存在:" + id } });
                    return;
                }
                malls.Add(mall.MallId);
            }
            var code = Guid.NewGuid().ToString("N");
            pdd.PageCodes[code] = new PddPageCode { Ati = ati, Malls = malls };
            Ok(call, new { response = new { success = true, errorCode = 0, errorMessage = "", pageCode = code } });
        }

        private static void MallInfo(Call call, Store store)
        {
            var shop = TokenShop(call, store.Pdd);
            if (shop == null) return;
            Ok(call, new
            {
                mall_info_get_response = new
                {
                    mall_id = shop.MallId,
                    mall_name = shop.MallName,
                    mall_desc = shop.MallDesc,
                    logo = shop.Logo,
                    merchant_type = shop.MerchantType
                }
            });
        }

        private static void RefundAddresses(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null || !Page(call, pdd, shop)) return;
            Ok(call, new { refund_address_list_get_response = new { refund_address_list = pdd.Of(pdd.RefundAddresses, shop).ToList() } });
        }

        private static void GoodsList(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            int page, size;
            if (shop == null || !Paging(call, "page", "page_size", out page, out size)) return;
            var onsale = call["is_onsale"];
            var goods = pdd.Of(pdd.Goods, shop)
                .Where(g => string.IsNullOrEmpty(onsale) || ((string)g["is_onsale"] ?? "") == onsale)
                .ToList();
            Ok(call, new
            {
                goods_list_get_response = new
                {
                    total_count = goods.Count,
                    goods_list = PlatformData.Page(goods, page, size, 1)
                }
            });
        }

        #endregion

        #region 订单

        /// <summary>
        /// One order as the cloud order table holds it: its state columns and, in PdpResponse, the
        /// order as PDD serves it (receivers encrypted).
        /// </summary>
        private static object CloudTrade(PddState pdd, PddShopRecord shop, JObject trade)
        {
            return new
            {
                Id = pdd.Trades.IndexOf(trade) + 1,
                OrderSn = (string)trade["order_sn"],
                GroupStatus = (int?)trade["group_status"] ?? 0,
                OrderStatus = (int?)trade["order_status"] ?? 0,
                RefundStatus = (int?)trade["refund_status"] ?? 0,
                ConfirmStatus = (int?)trade["confirm_status"] ?? 0,
                TradeType = (int?)trade["trade_type"] ?? 0,
                MallId = shop.MallId,
                ConfirmTime = PlatformData.Time(trade["confirm_time"]) ?? DateTime.MinValue,
                UpdateAt = PlatformData.Time(trade["updated_at"]) ?? DateTime.MinValue,
                PdpVersion = pdd.Version(trade),
                PdpCreated = PlatformData.Time(trade["created_time"]) ?? DateTime.MinValue,
                PdpModified = PlatformData.Time(trade["updated_at"]) ?? DateTime.MinValue,
                PdpResponse = pdd.Served(shop.MallId, trade).ToString(Formatting.None)
            };
        }

        /// <summary>
        /// The mall's orders changed within [start_time, end_time], oldest change first;
        /// order_status and refund_status 5 (or none) take every value.
        /// </summary>
        private static void Trades(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = MallShop(call, pdd);
            int page, size;
            if (shop == null || !Page(call, pdd, shop) || !Paging(call, "page", "page_size", out page, out size)) return;
            var start = PlatformData.Time(call["start_time"]);
            var end = PlatformData.Time(call["end_time"]);
            if (start == null || end == null || start > end)
            {
                Fail(call, BadParameter, "start_time、end_time不正确");
                return;
            }
            var status = call["order_status"];
            var refund = call["refund_status"];
            var trades = pdd.Of(pdd.Trades, shop)
                .Where(t =>
                {
                    var modified = PlatformData.Time(t["updated_at"]);
                    return modified >= start && modified <= end
                           && (string.IsNullOrEmpty(status) || status == "5" || (string)t["order_status"] == status)
                           && (string.IsNullOrEmpty(refund) || refund == "5" || (string)t["refund_status"] == refund);
                })
                .OrderBy(t => PlatformData.Time(t["updated_at"]))
                .ToList();
            Ok(call, new
            {
                total_count = trades.Count,
                has_trade = page * size < trades.Count,
                trades = PlatformData.Page(trades, page, size, 1).Select(t => CloudTrade(pdd, shop, t)).ToList()
            });
        }

        /// <summary>One order of the mall; data is null when the mall has no such order.</summary>
        private static void OneTrade(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = MallShop(call, pdd);
            if (shop == null || !Page(call, pdd, shop)) return;
            var trade = pdd.Trade(shop, call["order_sn"] ?? "");
            Ok(call, trade == null ? null : CloudTrade(pdd, shop, trade));
        }

        /// <summary>
        /// Ships an order that waits for shipping and has no after-sale running: it becomes
        /// shipped (order_status 2) with the courier and tracking number.
        /// </summary>
        private static void Deliver(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null || !Page(call, pdd, shop)) return;
            var trade = Order(call, pdd, shop);
            if (trade == null) return;
            if ((int?)trade["order_status"] != 1)
            {
                Fail(call, BadState, "订单不是待发货状态,不能发货");
                return;
            }
            if (((int?)trade["refund_status"] ?? 1) != 1)
            {
                Fail(call, BadState, "订单售后处理中,不能发货");
                return;
            }
            if (Int(call, "logistics_id", 0) <= 0)
            {
                Fail(call, BadParameter, "物流公司不存在:logistics_id=" + call["logistics_id"]);
                return;
            }
            if (string.IsNullOrWhiteSpace(call["tracking_number"]))
            {
                Fail(call, BadParameter, "tracking_number不能为空");
                return;
            }
            trade["order_status"] = 2;
            trade["logistics_id"] = Int(call, "logistics_id", 0);
            trade["tracking_number"] = call["tracking_number"];
            trade["shipping_time"] = Now();
            pdd.Touch(trade);
            Ok(call, new { logistics_online_send_response = new { is_success = true, request_id = RequestId() } });
        }

        /// <summary>Whether the order can be shipped now with the courier and tracking number: it waits for shipping and has no after-sale running.</summary>
        private static void PreCheck(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null) return;
            var trade = Order(call, pdd, shop);
            if (trade == null) return;
            var allowed = (int?)trade["order_status"] == 1 && ((int?)trade["refund_status"] ?? 1) == 1
                          && !string.IsNullOrWhiteSpace(call["tracking_number"]) && !string.IsNullOrWhiteSpace(call["ship_code"]);
            Ok(call, new { logistics_pre_check_response = new { allowed } });
        }

        /// <summary>The seller's note and flag (tag 1 red to 5 purple) on an order.</summary>
        private static void NoteUpdate(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null) return;
            var trade = Order(call, pdd, shop);
            if (trade == null) return;
            var tag = Int(call, "tag", 0);
            if (tag < 1 || tag > 5)
            {
                Fail(call, BadParameter, "tag只能是1到5");
                return;
            }
            trade["remark"] = call["note"] ?? "";
            trade["remark_tag"] = tag;
            trade["remark_tag_name"] = call["tag_name"] ?? "";
            pdd.Touch(trade);
            Ok(call, new { response = new { success = true, error_code = 0, request_id = RequestId() } });
        }

        /// <summary>
        /// Changes the receiver of an order that waits for shipping (the desktop account's token
        /// is needed too). An empty field keeps its value; a new phone must be a mobile number.
        /// A refusal is a reply with success false.
        /// </summary>
        private static void AddressModify(Call call, Store store)
        {
            if (Vendor.Account(call, store) == null) return;
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null || !Page(call, pdd, shop)) return;
            var trade = Order(call, pdd, shop);
            if (trade == null) return;
            string refuse = null;
            if ((int?)trade["order_status"] != 1)
            {
                refuse = "订单已发货,不能修改地址";
            }
            else if (!string.IsNullOrEmpty(call["receiver_phone"]) && !Regex.IsMatch(call["receiver_phone"], @"^1\d{10}$"))
            {
                refuse = "收货人手机号格式不正确";
            }
            if (refuse != null)
            {
                Ok(call, new { response = new { success = false, errorCode = BadState, errorMsg = refuse } });
                return;
            }
            foreach (var pair in new[]
            {
                new[] { "receiver_name", "receiver_name" }, new[] { "receiver_phone", "receiver_phone" },
                new[] { "address", "receiver_address" }, new[] { "province", "province" }, new[] { "city", "city" },
                new[] { "town", "town" }
            })
            {
                if (!string.IsNullOrEmpty(call[pair[0]])) trade[pair[1]] = call[pair[0]];
            }
            foreach (var name in new[] { "province_id", "city_id", "town_id" })
            {
                var id = Int(call, name, 0);
                if (id > 0) trade[name] = id;
            }
            trade["address"] = PddState.FullAddress(trade);
            pdd.Touch(trade);
            Ok(call, new { response = new { success = true, errorCode = 0, errorMsg = "", result = new { order_sn = (string)trade["order_sn"], msg = "修改成功" } } });
        }

        /// <summary>
        /// The waybill type reported for each listed order; an order the mall doesn't have is
        /// reported unsuccessful.
        /// </summary>
        private static void WaybillTypeReport(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null || !Page(call, pdd, shop)) return;
            var orderSns = ParseJson<List<string>>(call, "order_sn_list");
            if (orderSns == null) return;
            var type = call["waybill_type"];
            if (string.IsNullOrWhiteSpace(type))
            {
                Fail(call, BadParameter, "waybill_type不能为空");
                return;
            }
            var results = orderSns.Select(sn =>
            {
                var trade = pdd.Trade(shop, sn);
                if (trade != null) trade["waybill_type"] = type;
                return new { success = trade != null, order_sn = sn };
            }).ToList();
            Ok(call, new { open_waybill_type_report_response = new { result_list = results, request_id = RequestId() } });
        }

        /// <summary>
        /// Whether the number is a privacy (virtual) number of the mall's orders, and whether it
        /// is the one bound to this order.
        /// </summary>
        private static void VirtualNumber(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null) return;
            var trade = Order(call, pdd, shop);
            if (trade == null) return;
            var number = call["virtual_number"] ?? "";
            var isVirtual = number.Length > 0 && pdd.Of(pdd.Trades, shop).Any(t => (string)t["virtual_number"] == number);
            var bound = PlatformData.Time(trade["virtual_number_bind_time"]);
            var expired = PlatformData.Time(trade["virtual_number_expire_time"]);
            Ok(call, new
            {
                open_virtual_number_check_response = new
                {
                    result = new
                    {
                        error_code = 0,
                        error_msg = "",
                        @virtual = isVirtual,
                        match = isVirtual && (string)trade["virtual_number"] == number,
                        bind_timestamp = bound == null ? 0 : bound.Value.ToTimeStamp(),
                        expired_timestamp = expired == null ? 0 : expired.Value.ToTimeStamp()
                    }
                }
            });
        }

        /// <summary>
        /// Orders that can be shipped together: the listed orders of the mall that wait for
        /// shipping, grouped by receiver; only groups of two or more.
        /// </summary>
        private static void MergeGroups(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null) return;
            var orders = ParseJson<List<JObject>>(call, "order_list");
            if (orders == null) return;
            var groups = orders.Select(o => pdd.Trade(shop, (string)o["order_sn"] ?? ""))
                .Where(t => t != null && (int?)t["order_status"] == 1)
                .GroupBy(t => string.Join("\n", (string)t["receiver_name"], (string)t["receiver_phone"], (string)t["address"]))
                .Where(g => g.Count() > 1)
                .Select(g => new { order_sn_list = g.Select(t => (string)t["order_sn"]).ToList() })
                .ToList();
            Ok(call, new { merge_ship_order_group_response = new { order_group_list = groups } });
        }

        #endregion

        #region 隐私

        /// <summary>
        /// Decrypts the mall's cipher texts of data_list (masked when mask is set); an item that
        /// is no cipher text of the mall carries an error code.
        /// </summary>
        private static void Decrypt(Call call, Store store, bool mask)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null || !Page(call, pdd, shop)) return;
            var items = ParseJson<List<JObject>>(call, "data_list");
            if (items == null) return;
            var list = items.Select(item =>
            {
                var cipher = (string)item["encrypted_data"];
                string text;
                int type;
                var ok = pdd.TryDecrypt(shop.MallId, cipher, out text, out type);
                return new
                {
                    data_tag = (string)item["data_tag"],
                    encrypted_data = cipher,
                    decrypted_data = ok ? (mask ? PddState.Mask(text, type) : text) : null,
                    data_type = type,
                    error_code = ok ? 0 : DecryptFailed,
                    error_msg = ok ? "" : "解密失败:不是该店铺的密文"
                };
            }).ToList();
            var response = new { request_id = RequestId(), data_decrypt_list = list };
            if (mask)
            {
                Ok(call, new { open_decrypt_mask_batch_response = response });
            }
            else
            {
                Ok(call, new { open_decrypt_batch_response = response });
            }
        }

        /// <summary>
        /// OPLB: the JSON body {order_sn, mall_id, data}; data, a cipher text of the mall, comes
        /// back decrypted in the order_info field that the path names. A refusal carries
        /// error_code and error_msg.
        /// </summary>
        private static void Oplb(Call call, PddState pdd, string field)
        {
            var names = new Dictionary<string, string>
            {
                { "phone", "receiver_phone" }, { "name", "receiver_name" }, { "address", "receiver_address" }, { "address_detail", "receiver_address" }
            };
            string name;
            if (!names.TryGetValue(field, out name))
            {
                call.Json(new { error_code = "404", error_msg = "未知接口:oplb/" + field }, 404);
                return;
            }
            JObject body;
            try
            {
                body = JObject.Parse(string.IsNullOrWhiteSpace(call.Body) ? "{}" : call.Body);
            }
            catch (JsonException)
            {
                call.Json(new { error_code = BadParameter.ToString(CultureInfo.InvariantCulture), error_msg = "请求体不是JSON" });
                return;
            }
            var requestId = RequestId();
            var shop = pdd.ShopByMall((string)body["mall_id"]);
            var orderSn = (string)body["order_sn"];
            KeyValuePair<int, string>? refusal = null;
            string text = null;
            int type;
            if (shop == null)
            {
                refusal = new KeyValuePair<int, string>(BadParameter, "店铺不存在");
            }
            else
            {
                refusal = PageRefusal(call, pdd, shop);
                if (refusal == null && pdd.Trade(shop, orderSn ?? "") == null)
                {
                    refusal = new KeyValuePair<int, string>(NotFound, "订单不存在");
                }
                else if (refusal == null && !pdd.TryDecrypt(shop.MallId, (string)body["data"], out text, out type))
                {
                    refusal = new KeyValuePair<int, string>(DecryptFailed, "解密失败:不是该店铺的密文");
                }
            }
            if (refusal != null)
            {
                call.Json(new
                {
                    error_code = refusal.Value.Key.ToString(CultureInfo.InvariantCulture),
                    error_msg = refusal.Value.Value,
                    request_id = requestId,
                    order_sn = orderSn
                });
                return;
            }
            call.Json(new JObject
            {
                ["error_code"] = "0",
                ["error_msg"] = "",
                ["request_id"] = requestId,
                ["mall_id"] = shop.MallId,
                ["order_sn"] = orderSn,
                ["client_id"] = pdd.App.ClientId,
                ["order_info"] = new JObject { [name] = text }
            });
        }

        #endregion

        #region 售后履约

        /// <summary>
        /// The mall's fulfilments whose time field lies in [start, end] (both given as Unix
        /// seconds or text), filtered by fulfillment_status (a comma list; none for all).
        /// </summary>
        private static void Fulfilments(Call call, Store store, string timeField, string startName, string endName)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            int page, size;
            if (shop == null || !Page(call, pdd, shop) || !Paging(call, "page_number", "page_size", out page, out size)) return;
            var start = PlatformData.Time(call[startName]);
            var end = PlatformData.Time(call[endName]);
            if (start == null || end == null || start > end)
            {
                Fail(call, BadParameter, startName + "、" + endName + "不正确");
                return;
            }
            var statuses = PlatformData.CommaList(call["fulfillment_status"]);
            var list = pdd.Of(pdd.Fulfilments, shop)
                .Where(f =>
                {
                    var time = PlatformData.Time(f[timeField]);
                    return time >= start && time <= end && (statuses.Count == 0 || statuses.Contains((string)f["fulfillment_status"]));
                })
                .OrderBy(f => PlatformData.Time(f[timeField]))
                .ToList();
            Ok(call, new
            {
                list_response = new
                {
                    fulfillment_list = PlatformData.Page(list, page, size, 1).Select(f => pdd.Served(shop.MallId, f)).ToList(),
                    has_next = page * size < list.Count,
                    total_count = call["use_has_next"] == "true" ? 0 : list.Count
                }
            });
        }

        private static JObject Fulfilment(Call call, PddState pdd, PddShopRecord shop)
        {
            var fulfilment = pdd.Of(pdd.Fulfilments, shop).FirstOrDefault(f => (string)f["fulfillment_sn"] == call["fulfillment_sn"]);
            if (fulfilment == null)
            {
                Fail(call, NotFound, "履约单不存在:" + call["fulfillment_sn"]);
            }
            return fulfilment;
        }

        private static void OneFulfilment(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null || !Page(call, pdd, shop)) return;
            var fulfilment = Fulfilment(call, pdd, shop);
            if (fulfilment == null) return;
            Ok(call, new { fulfillment_info_get_response = new { fulfillment_info = pdd.Served(shop.MallId, fulfilment) } });
        }

        /// <summary>
        /// Ships a fulfilment that waits for shipping (fulfillment_status 1) from one of the
        /// mall's return addresses: it becomes shipped (2) with the courier and tracking number.
        /// </summary>
        private static void SendFulfilment(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null || !Page(call, pdd, shop)) return;
            var fulfilment = Fulfilment(call, pdd, shop);
            if (fulfilment == null) return;
            if ((int?)fulfilment["fulfillment_status"] != 1)
            {
                Fail(call, BadState, "履约单不是待发货状态");
                return;
            }
            if (Int(call, "logistics_id", 0) <= 0 || string.IsNullOrWhiteSpace(call["tracking_number"]))
            {
                Fail(call, BadParameter, "logistics_id、tracking_number不正确");
                return;
            }
            var addressId = call["return_address_id"] ?? "";
            if (!pdd.Of(pdd.RefundAddresses, shop).Any(a => (string)a["id"] == addressId || (string)a["refund_address_id"] == addressId))
            {
                Fail(call, BadParameter, "退货地址不存在:" + addressId);
                return;
            }
            fulfilment["fulfillment_status"] = 2;
            fulfilment["logistics_id"] = Int(call, "logistics_id", 0);
            fulfilment["tracking_number"] = call["tracking_number"];
            fulfilment["return_address_id"] = addressId;
            fulfilment["shipping_time"] = Now();
            fulfilment["updated_at"] = Now();
            Ok(call, new { logistics_send_response = new { is_success = true, error_msg = "" } });
        }

        #endregion

        #region 电子面单

        private static string Normalize(string code)
        {
            return (code ?? "").Replace("_", "-").ToUpperInvariant();
        }

        private static string AddressText(JToken address)
        {
            if (address == null || address.Type != JTokenType.Object) return "";
            return string.Concat((string)address["province"], (string)address["city"], (string)address["district"], (string)address["detail"]).Trim();
        }

        private static List<string> OrderSns(JObject dto)
        {
            var orderInfo = dto["order_info"] as JObject;
            var list = orderInfo == null ? null : orderInfo["trade_order_list"] as JArray;
            return list == null ? new List<string>() : list.Select(t => (string)t).ToList();
        }

        /// <summary>
        /// Hands out one waybill number per trade_order_info_dto from the mall's subscription to
        /// wp_code: the branch whose shipping address is the sender's, else the first with numbers
        /// left. The branch's required services must be asked for. For a freight parcel
        /// (total_packages_count given) the number is the parent number and the parcel's own is
        /// the parent's first child.
        /// </summary>
        private static void WaybillGet(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null) return;
            var request = ParseJson<JObject>(call, "param_waybill_cloud_print_apply_new_request");
            if (request == null) return;
            var wpCode = (string)request["wp_code"];
            var ranges = pdd.WaybillRanges.Where(r => r.MallId == shop.MallId && string.Equals(r.WpCode, wpCode, StringComparison.OrdinalIgnoreCase)).ToList();
            if (ranges.Count == 0)
            {
                Fail(call, BadParameter, "未订购该快递公司的电子面单:" + wpCode);
                return;
            }
            var sender = request["sender"] as JObject;
            var senderAddress = AddressText(sender == null ? null : sender["address"]);
            var range = ranges.FirstOrDefault(r => r.Quantity > 0 && r.ShippAddressCols != null && r.ShippAddressCols.Any(a => AddressText(a) == senderAddress))
                        ?? ranges.FirstOrDefault(r => r.Quantity > 0);
            var dtos = (request["trade_order_info_dtos"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (dtos.Count == 0)
            {
                Fail(call, BadParameter, "trade_order_info_dtos不能为空");
                return;
            }
            if (range == null || range.Quantity < dtos.Count)
            {
                Fail(call, NoStock, "电子面单余额不足");
                return;
            }
            foreach (var dto in dtos)
            {
                var asked = new HashSet<string>();
                var servicesText = (string)dto["logistics_services"];
                if (!string.IsNullOrWhiteSpace(servicesText))
                {
                    try
                    {
                        asked.UnionWith(JObject.Parse(servicesText).Properties().Select(p => Normalize(p.Name)));
                    }
                    catch (JsonException)
                    {
                        Fail(call, BadParameter, "logistics_services格式不正确");
                        return;
                    }
                }
                var missing = (range.ServiceInfoCols ?? new List<JObject>())
                    .Where(s => (bool?)s["required"] == true && !asked.Contains(Normalize((string)s["service_code"])))
                    .Select(s => (string)s["service_name"] ?? (string)s["service_code"])
                    .ToList();
                if (missing.Count > 0)
                {
                    Fail(call, BadParameter, "缺少必选增值服务:" + string.Join("、", missing));
                    return;
                }
                var orderSns = OrderSns(dto);
                if (orderSns.Count == 0)
                {
                    Fail(call, BadParameter, "trade_order_list不能为空");
                    return;
                }
                if ((string)dto["order_info"]["order_channels_type"] == "PDD")
                {
                    var unknown = orderSns.FirstOrDefault(sn => pdd.Trades.All(t => (string)t["order_sn"] != sn));
                    if (unknown != null)
                    {
                        Fail(call, NotFound, "订单不存在:" + unknown);
                        return;
                    }
                }
            }

            var modules = new List<object>();
            foreach (var dto in dtos)
            {
                var number = range.Take();
                var packageInfo = dto["package_info"] as JObject;
                var freight = packageInfo != null && packageInfo["total_packages_count"] != null;
                var recipient = (JObject)(dto["recipient"] as JObject ?? new JObject()).DeepClone();
                foreach (var name in new[] { "name", "mobile" })
                {
                    recipient[name] = Plain(pdd, (string)recipient[name]);
                }
                var recipientAddress = recipient["address"] as JObject;
                if (recipientAddress != null) recipientAddress["detail"] = Plain(pdd, (string)recipientAddress["detail"]);
                var waybill = new PddWaybillRecord
                {
                    MallId = shop.MallId,
                    WpCode = range.WpCode,
                    BranchCode = range.BranchCode,
                    WaybillCode = freight ? number + "-1" : number,
                    ParentWaybillCode = freight ? number : null,
                    ObjectId = (string)dto["object_id"],
                    Sender = sender,
                    Recipient = recipient,
                    Time = DateTime.Now
                };
                pdd.Waybills.Add(waybill);
                var printData = new JObject
                {
                    ["waybillCode"] = waybill.WaybillCode,
                    ["wpCode"] = waybill.WpCode,
                    ["routingInfo"] = new JObject
                    {
                        ["bigShotName"] = recipientAddress == null ? null : (string)recipientAddress["city"],
                        ["originBranchCode"] = range.BranchCode,
                        ["originBranchName"] = range.BranchName
                    },
                    ["sender"] = sender,
                    ["recipient"] = recipient
                };
                var encrypted = pdd.Encrypt(shop.MallId, printData.ToString(Formatting.None), 0);
                modules.Add(new
                {
                    object_id = waybill.ObjectId,
                    waybill_code = waybill.WaybillCode,
                    parent_waybill_code = waybill.ParentWaybillCode,
                    print_data = JsonConvert.SerializeObject(new
                    {
                        encryptedData = encrypted,
                        signature = Cryp.GetMd5String(encrypted + pdd.App.ClientSecret).ToLowerInvariant(),
                        templateUrl = (string)dto["template_url"],
                        ver = "3"
                    })
                });
            }
            Ok(call, new { pdd_waybill_get_response = new { modules } });
        }

        /// <summary>A receiver field in plain text: a cipher text of any mall is decrypted, anything else kept.</summary>
        private static string Plain(PddState pdd, string value)
        {
            if (!PddState.IsCipher(value)) return value;
            foreach (var shop in pdd.Shops)
            {
                string text;
                int type;
                if (pdd.TryDecrypt(shop.MallId, value, out text, out type)) return text;
            }
            return value;
        }

        /// <summary>Cancels a waybill number the mall was given; its number goes back to the subscription.</summary>
        private static void WaybillCancel(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null) return;
            var code = call["waybill_code"];
            var waybill = pdd.Waybills.LastOrDefault(w => w.MallId == shop.MallId && (w.WaybillCode == code || w.ParentWaybillCode == code)
                                                          && string.Equals(w.WpCode, call["wp_code"], StringComparison.OrdinalIgnoreCase));
            if (waybill == null)
            {
                Fail(call, WaybillNotFound, "面单不存在:" + code);
                return;
            }
            if (waybill.Cancelled)
            {
                Fail(call, WaybillCancelled, "面单已取消");
                return;
            }
            waybill.Cancelled = true;
            var range = pdd.WaybillRanges.FirstOrDefault(r => r.MallId == shop.MallId && r.WpCode == waybill.WpCode && r.BranchCode == waybill.BranchCode);
            if (range != null) range.GiveBack();
            Ok(call, new { pdd_waybill_cancel_response = new { cancel_result = true } });
        }

        /// <summary>The mall's waybill subscriptions (to wp_code, or all when none), with each branch's counts.</summary>
        private static void WaybillSearch(Call call, Store store)
        {
            var pdd = store.Pdd;
            var shop = TokenShop(call, pdd);
            if (shop == null) return;
            var wpCode = call["wp_code"];
            var cols = pdd.WaybillRanges
                .Where(r => r.MallId == shop.MallId && (string.IsNullOrEmpty(wpCode) || string.Equals(r.WpCode, wpCode, StringComparison.OrdinalIgnoreCase)))
                .GroupBy(r => r.WpCode)
                .Select(g => new
                {
                    wp_code = g.Key,
                    wp_type = g.First().WpType,
                    branch_account_cols = g.Select(r =>
                    {
                        var issued = pdd.Waybills.Where(w => w.MallId == r.MallId && w.WpCode == r.WpCode && w.BranchCode == r.BranchCode).ToList();
                        return new
                        {
                            branch_code = r.BranchCode,
                            branch_name = r.BranchName,
                            quantity = r.Quantity,
                            allocated_quantity = issued.Count,
                            cancel_quantity = issued.Count(w => w.Cancelled),
                            recycled_quantity = 0,
                            shipp_address_cols = r.ShippAddressCols ?? new List<JObject>(),
                            service_info_cols = r.ServiceInfoCols ?? new List<JObject>()
                        };
                    }).ToList()
                })
                .ToList();
            Ok(call, new { pdd_waybill_search_response = new { waybill_apply_subscription_cols = cols } });
        }

        /// <summary>The standard print templates (of wp_code, or all when none), by courier.</summary>
        private static void StdTemplates(Call call, Store store)
        {
            var pdd = store.Pdd;
            if (TokenShop(call, pdd) == null) return;
            var wpCode = call["wp_code"];
            var datas = pdd.StdTemplates
                .Where(t => string.IsNullOrEmpty(wpCode) || string.Equals((string)t["wp_code"], wpCode, StringComparison.OrdinalIgnoreCase))
                .GroupBy(t => (string)t["wp_code"])
                .Select(g => new
                {
                    wp_code = g.Key,
                    standard_templates = g.Select(t => new
                    {
                        standard_template_name = (string)t["standard_template_name"],
                        standard_template_url = (string)t["standard_template_url"],
                        standard_waybill_type = (int?)t["standard_waybill_type"] ?? 0
                    }).ToList()
                })
                .ToList();
            Ok(call, new { pdd_cloudprint_stdtemplates_get_response = new { result = new { datas }, request_id = RequestId() } });
        }

        #endregion
    }
}
