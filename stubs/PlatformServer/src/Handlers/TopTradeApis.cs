// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The Taobao and Tmall APIs of the TOP gateway stand-in: trades (sold, increment, full
    /// info), Fenxiao orders, privacy (secret, oaid decrypt, secret extend, star group, oaid
    /// merge), shipping (offline, online, dummy, resend, merged-shipment assemble), Tmall
    /// reshipping, memo and flag, goods, areas, the shop's profile, categories and addresses, and
    /// Qimen events. They work on Store.Top: reads page and filter its records as the parameters
    /// say, writes change them so a later read shows the change.
    /// </summary>
    public partial class TopHandler
    {
        /// <summary>The buyer fields that replies carry encrypted (receiver_mobile as a phone).</summary>
        private static readonly string[] ProtectedFields =
            { "buyer_nick", "buyer_email", "receiver_name", "receiver_mobile", "receiver_phone", "receiver_address" };

        private const string WaitSend = "WAIT_SELLER_SEND_GOODS", PartSent = "SELLER_CONSIGNED_PART", Sent = "WAIT_BUYER_CONFIRM_GOODS";

        private void RegisterTradeApis()
        {
            Api("taobao.trades.sold.get", true, TradesSoldGet);
            Api("taobao.trades.sold.increment.get", true, TradesSoldIncrementGet);
            Api("taobao.trade.fullinfo.get", true, c => new JObject { { "trade", TradeOut(c.Shop, FindTrade(c, c.Long("tid")), c.Fields(true), c.Flag("include_oaid")) } });
            Api("taobao.trade.get", true, c => new JObject { { "trade", TradeOut(c.Shop, FindTrade(c, c.Long("tid")), c.Fields(true), false) } });
            Api("taobao.fenxiao.orders.get", true, FenxiaoOrdersGet);
            Api("taobao.fenxiao.dealer.requisitionorder.query", true, DealerOrdersQuery);
            Api("taobao.top.secret.get", true, SecretGet);
            Api("taobao.top.oaid.decrypt", true, OaidDecrypt);
            Api("taobao.top.secret.extend", true, SecretExtend);
            Api("taobao.top.secret.group.query", true, SecretGroupQuery);
            Api("taobao.top.secret.group.update", true, SecretGroupUpdate);
            Api("taobao.top.oaid.merge", true, OaidMerge);
            Api("alibaba.ascp.logistics.offline.send", true, OfflineSend);
            Api("taobao.logistics.online.send", true, OnlineSend);
            Api("taobao.logistics.dummy.send", true, DummySend);
            Api("alibaba.ascp.logistics.consign.resend", true, ConsignResend);
            Api("taobao.fulfillment.order.assemble", true, FulfillmentAssemble);
            Api("tmall.reshipping.receive.get", true, ReshippingReceiveGet);
            Api("tmall.reshipping.agree", true, ReshippingAgree);
            Api("tmall.reshipping.consigngoods", true, ReshippingConsignGoods);
            Api("taobao.trade.memo.update", true, MemoUpdate);
            Api("taobao.items.onsale.get", true, ItemsOnsaleGet);
            Api("taobao.item.seller.get", true, ItemSellerGet);
            Api("taobao.areas.get", false, c => new JObject { { "areas", new JArray(c.Top.Areas.Select(a => PlatformData.Pick(a, c.Fields(true)))) } });
            Api("taobao.shop.seller.get", true, ShopSellerGet);
            Api("taobao.shopcats.list.get", false, c => new JObject { { "shop_cats", new JArray(c.Top.ShopCats.Select(s => PlatformData.Pick(s, c.Fields(true)))) } });
            Api("taobao.logistics.address.search", true, c => new JObject { { "addresses", new JArray(TopState.Of(c.Top.Addresses, c.Shop).Select(a => PlatformData.Pick(a, null))) } });
            Api("taobao.qimen.event.produce", true, QimenEventProduce);
        }

        #region 交易

        private static JObject FindTrade(TopCall c, long tid)
        {
            var trade = c.Top.Trade(c.Shop, tid);
            if (trade == null) throw TopError.Service("isv.trade-not-exist", "交易不存在:" + tid);
            return trade;
        }

        /// <summary>
        /// The trade as a reply carries it: the fields asked for (all when fields is null), the
        /// buyer fields encrypted with the seller's secret, the oaid only when asked for (in
        /// fields, or by withOaid).
        /// </summary>
        public static JObject TradeOut(TopShop shop, JObject trade, List<string> fields, bool withOaid)
        {
            var copy = PlatformData.Pick(trade, fields);
            if (withOaid && trade["oaid"] != null) copy["oaid"] = trade["oaid"].DeepClone();
            foreach (var name in ProtectedFields)
            {
                var value = copy[name] as JValue;
                if (value != null && value.Type == JTokenType.String)
                {
                    copy[name] = shop.Encrypt((string)value, name == "receiver_mobile");
                }
            }
            return copy;
        }

        private static bool StatusMatches(JObject trade, string status)
        {
            var actual = (string)trade["status"];
            switch (status)
            {
                case null:
                case "":
                    return true;
                case "ALL_WAIT_PAY":
                    return actual == "WAIT_BUYER_PAY" || actual == "TRADE_NO_CREATE_PAY";
                case "ALL_CLOSED":
                    return actual == "TRADE_CLOSED" || actual == "TRADE_CLOSED_BY_TAOBAO";
                default:
                    return actual == status;
            }
        }

        /// <summary>
        /// One page of trades, newest first by the given time field; has_next when the caller
        /// asked for it (use_has_next), total_results otherwise.
        /// </summary>
        private static JObject TradePage(TopCall c, IEnumerable<JObject> trades, string timeField)
        {
            var fields = c.Fields(true);
            var pageNo = c.Long("page_no", 1, 1, int.MaxValue);
            var pageSize = c.Long("page_size", 40, 1, 100);
            var all = trades.OrderByDescending(t => PlatformData.Time(t[timeField])).ToList();
            var page = PlatformData.Page(all, pageNo, pageSize, 1);
            var result = new JObject();
            if (c.Flag("use_has_next"))
            {
                result["has_next"] = pageNo * pageSize < all.Count;
            }
            else
            {
                result["total_results"] = all.Count;
            }
            result["trades"] = new JArray(page.Select(t => TradeOut(c.Shop, t, fields, false)));
            return result;
        }

        private static JObject TradesSoldGet(TopCall c)
        {
            var status = c["status"];
            var types = string.IsNullOrWhiteSpace(c["type"]) ? null : PlatformData.CommaList(c["type"]);
            var buyer = c["buyer_nick"];
            var start = c.Time("start_created");
            var end = c.Time("end_created");
            var trades = c.Top.TradesOf(c.Shop).Where(t =>
            {
                var created = PlatformData.Time(t["created"]);
                return StatusMatches(t, status)
                       && (types == null || types.Contains((string)t["type"]))
                       && (string.IsNullOrEmpty(buyer) || (string)t["buyer_nick"] == buyer)
                       && (start == null || created >= start)
                       && (end == null || created <= end);
            });
            return TradePage(c, trades, "created");
        }

        /// <summary>
        /// The trades modified within start_modified..end_modified, which must lie within one day.
        /// </summary>
        private static JObject TradesSoldIncrementGet(TopCall c)
        {
            var start = c.Time("start_modified");
            var end = c.Time("end_modified");
            if (start == null) throw TopError.Missing("start_modified");
            if (end == null) throw TopError.Missing("end_modified");
            if (end < start || end.Value - start.Value > TimeSpan.FromDays(1))
            {
                throw TopError.Invalid("end_modified", "start_modified与end_modified必须在一天之内且开始时间不晚于结束时间");
            }
            var status = c["status"];
            var trades = c.Top.TradesOf(c.Shop).Where(t =>
            {
                var modified = PlatformData.Time(t["modified"]);
                return StatusMatches(t, status) && modified >= start && modified <= end;
            });
            return TradePage(c, trades, "modified");
        }

        #endregion

        #region 分销

        /// <summary>
        /// The seller's purchase orders: one by purchase_order_id, else those created (time_type
        /// trade_time_type) or modified (update_time_type) within start_created..end_created, at
        /// most 7 days apart.
        /// </summary>
        private static JObject FenxiaoOrdersGet(TopCall c)
        {
            var fields = c.Fields(false);
            var orders = TopState.Of(c.Top.FenxiaoOrders, c.Shop);
            if (!string.IsNullOrWhiteSpace(c["purchase_order_id"]))
            {
                var purchaseOrderId = c.Long("purchase_order_id");
                orders = orders.Where(o => (long?)o["fenxiao_id"] == purchaseOrderId);
            }
            else
            {
                var start = c.Time("start_created");
                var end = c.Time("end_created");
                if (start == null) throw TopError.Missing("start_created");
                if (end == null) throw TopError.Missing("end_created");
                if (end < start || end.Value - start.Value > TimeSpan.FromDays(7)) throw TopError.Invalid("end_created", "查询时间跨度不能超过7天");
                var timeField = c["time_type"] == "update_time_type" ? "modified" : "created";
                orders = orders.Where(o =>
                {
                    var time = PlatformData.Time(o[timeField]);
                    return time >= start && time <= end;
                });
            }
            var status = c["status"];
            if (!string.IsNullOrWhiteSpace(status)) orders = orders.Where(o => (string)o["status"] == status);
            var all = orders.OrderByDescending(o => PlatformData.Time(o["created"])).ToList();
            var page = PlatformData.Page(all, c.Long("page_no", 1, 1, int.MaxValue), c.Long("page_size", 50, 1, 50), 1);
            return new JObject
            {
                { "total_results", all.Count },
                { "purchase_orders", new JArray(page.Select(o => PlatformData.Pick(o, fields, "fenxiao_id"))) }
            };
        }

        private static JObject DealerOrdersQuery(TopCall c)
        {
            var fields = c.Fields(false);
            var ids = PlatformData.CommaList(c.Required("dealer_order_ids"));
            if (ids.Count > 50) throw TopError.Invalid("dealer_order_ids", "一次最多查询50个采购单");
            var orders = TopState.Of(c.Top.DealerOrders, c.Shop).Where(o => o["dealer_order_id"] != null && ids.Contains(o["dealer_order_id"].ToString()));
            return new JObject { { "dealer_orders", new JArray(orders.Select(o => PlatformData.Pick(o, fields, "dealer_order_id"))) } };
        }

        #endregion

        #region 隐私

        /// <summary>
        /// The seller's privacy secret of the version asked for (the one its trades are encrypted
        /// with), for SecurityClientV2.
        /// </summary>
        private static JObject SecretGet(TopCall c)
        {
            c.Required("random_num");
            var version = c.Long("secret_version", c.Shop.SecretVersion, 1, long.MaxValue);
            // Only the shop's current secret version is known here, so any other version is
            // refused. The platform keeps earlier versions, so data encrypted with them can still
            // be decrypted.
            if (version != c.Shop.SecretVersion) throw TopError.Service("isv.secret-version-invalid", "密钥版本不存在:" + version);
            return new JObject
            {
                { "secret", c.Shop.Secret },
                { "secret_version", c.Shop.SecretVersion },
                { "interval", 300 },
                { "max_interval", 600 }
            };
        }

        /// <summary>
        /// The trade whose tid and oaid a privacy call names; null when the pair does not match
        /// one of the seller's trades.
        /// </summary>
        private static JObject TradeByOaid(TopCall c, JToken tid, string oaid)
        {
            long id;
            if (tid == null || !long.TryParse(tid.ToString(), out id) || string.IsNullOrEmpty(oaid)) return null;
            var trade = c.Top.Trade(c.Shop, id);
            return trade != null && (string)trade["oaid"] == oaid ? trade : null;
        }

        /// <summary>
        /// The receivers of the queried (oaid, tid) pairs that match the seller's trades, in plain
        /// text; a query with secret_no_days sets how long the receiver's number stays valid.
        /// Refused when none matches.
        /// </summary>
        private static JObject OaidDecrypt(TopCall c)
        {
            var queries = c.Json<JArray>("query_list");
            if (queries.Count == 0 || queries.Count > 100) throw TopError.Invalid("query_list", "query_list需要1到100条");
            var receivers = new JArray();
            foreach (var query in queries.OfType<JObject>())
            {
                var trade = TradeByOaid(c, query["tid"], (string)query["oaid"]);
                if (trade == null) continue;
                var days = (int?)query["secret_no_days"];
                if (days > 0) trade["secret_no_expire_time"] = PlatformData.Text(DateTime.Now.AddDays(days.Value));
                receivers.Add(new JObject
                {
                    { "oaid", trade["oaid"] },
                    { "tid", trade["tid"].ToString() },
                    { "name", trade["receiver_name"] },
                    { "mobile", trade["receiver_mobile"] },
                    { "phone", trade["receiver_phone"] },
                    { "state", trade["receiver_state"] },
                    { "city", trade["receiver_city"] },
                    { "district", trade["receiver_district"] },
                    { "town", trade["receiver_town"] },
                    { "address_detail", trade["receiver_address"] },
                    { "zip", trade["receiver_zip"] },
                    { "secret_no_expire_time", trade["secret_no_expire_time"] }
                });
            }
            if (receivers.Count == 0) throw TopError.Service("isv.oaid-decrypt-failed", "oaid与订单不匹配,无法解密");
            return new JObject { { "receiver_list", receivers } };
        }

        private static JObject SecretExtend(TopCall c)
        {
            var request = c.Json<JObject>("extend_request");
            var trade = TradeByOaid(c, request["order_id"], (string)request["oaid"]);
            if (trade == null) throw TopError.Invalid("extend_request", "oaid与订单不匹配");
            var days = (int?)request["extend_days"] ?? 0;
            if (days <= 0) throw TopError.Invalid("extend_days");
            var from = PlatformData.Time(trade["secret_no_expire_time"]);
            var expires = (from > DateTime.Now ? from.Value : DateTime.Now).AddDays(days);
            trade["secret_no_expire_time"] = PlatformData.Text(expires);
            return new JObject
            {
                {
                    "result", new JObject
                    {
                        { "oaid", trade["oaid"] },
                        { "order_id", trade["tid"] },
                        { "scene", request["scene"] },
                        { "secret_no_expire_time", PlatformData.Text(expires) }
                    }
                }
            };
        }

        private static string SellerOaid(TopCall c, JObject request)
        {
            var oaid = (string)request["oaid"];
            if (string.IsNullOrEmpty(oaid) || !c.Top.TradesOf(c.Shop).Any(t => (string)t["oaid"] == oaid))
            {
                throw TopError.Invalid("oaid", "oaid不属于该卖家的订单");
            }
            return oaid;
        }

        private static JObject SecretGroupQuery(TopCall c)
        {
            var oaid = SellerOaid(c, c.Json<JObject>("secret_order_g_group_query_external_request"));
            HashSet<string> mobiles;
            c.Top.SecretGroups.TryGetValue(oaid, out mobiles);
            return new JObject
            {
                {
                    "result", new JObject
                    {
                        { "oaid", oaid },
                        { "in_group", mobiles != null && mobiles.Count > 0 },
                        { "mobile_list", new JArray(mobiles ?? Enumerable.Empty<string>()) }
                    }
                }
            };
        }

        /// <summary>
        /// ADD_GXB_GROUP puts the mobiles into the oaid's star group, DEL_GXB_GROUP takes them out.
        /// </summary>
        private static JObject SecretGroupUpdate(TopCall c)
        {
            var request = c.Json<JObject>("secret_order_g_group_update_external_request");
            var oaid = SellerOaid(c, request);
            var mobiles = (request["mobile_list"] as JArray ?? new JArray()).Select(m => (string)m).ToList();
            if (mobiles.Count == 0 || mobiles.Any(string.IsNullOrWhiteSpace)) throw TopError.Invalid("mobile_list", "手机号不能为空");
            HashSet<string> group;
            if (!c.Top.SecretGroups.TryGetValue(oaid, out group)) c.Top.SecretGroups[oaid] = group = new HashSet<string>();
            switch ((string)request["operate_type"])
            {
                case "ADD_GXB_GROUP":
                    group.UnionWith(mobiles);
                    break;
                case "DEL_GXB_GROUP":
                    group.ExceptWith(mobiles);
                    break;
                default:
                    throw TopError.Invalid("operate_type");
            }
            return new JObject { { "result", new JObject { { "success", true } } } };
        }

        /// <summary>
        /// The tids of the listed (oaid, tid) pairs that can ship together: trades of the seller
        /// still waiting to ship whose oaid (the same receiver) another listed trade shares.
        /// </summary>
        private static JObject OaidMerge(TopCall c)
        {
            var list = c.Json<JArray>("merge_list");
            var trades = new List<JObject>();
            foreach (var item in list)
            {
                var oaid = (string)item["oaid"];
                if (string.IsNullOrEmpty(oaid) || item["tid"] == null) throw TopError.Invalid("merge_list", "每条需要oaid和tid");
                var trade = TradeByOaid(c, item["tid"], oaid);
                if (trade != null && (string)trade["status"] == WaitSend) trades.Add(trade);
            }
            var tids = trades.Distinct().GroupBy(t => (string)t["oaid"]).Where(g => g.Count() > 1).SelectMany(g => g).Select(t => t["tid"].ToString());
            return new JObject { { "tid_list", new JArray(tids) } };
        }

        #endregion

        #region 发货

        /// <summary>
        /// The seller's trade a shipment names, which must still have orders to ship; a trade of
        /// type eticket (no logistics) is refused with B98, as the platform does.
        /// </summary>
        private static JObject ShippableTrade(TopCall c, string tidText, string service)
        {
            long tid;
            if (!long.TryParse(tidText, out tid)) throw TopError.Invalid("tid");
            var trade = c.Top.Trade(c.Shop, tid);
            if (trade == null) throw TopError.Service("isv." + service + ":B01", "交易不存在:" + tidText);
            if ((string)trade["type"] == "eticket") throw TopError.Service("isv." + service + ":B98", "发货类型不匹配");
            var status = (string)trade["status"];
            if (status != WaitSend && status != PartSent) throw TopError.Service("isv." + service + ":B04", "交易状态不允许发货:" + status);
            return trade;
        }

        /// <summary>
        /// The courier and number of a shipment: both required (B56, B59), and the number not
        /// used at that courier by another of the seller's trades (B60).
        /// </summary>
        private static void CheckPackage(TopCall c, JObject trade, string service, string companyCode, string outSid)
        {
            if (string.IsNullOrWhiteSpace(companyCode)) throw TopError.Service("isv." + service + ":B56", "没有选择物流公司");
            if (string.IsNullOrWhiteSpace(outSid)) throw TopError.Service("isv." + service + ":B59", "运单号为空");
            var used = c.Top.TradesOf(c.Shop).Where(t => t != trade).SelectMany(OrdersOf)
                .Any(o => (string)o["invoice_no"] == outSid && (string)o["logistics_company"] == companyCode);
            if (used) throw TopError.Service("isv." + service + ":B60", "运单号已经被使用:" + outSid);
        }

        private static List<JObject> OrdersOf(JObject trade)
        {
            return (trade["orders"] as JArray ?? new JArray()).OfType<JObject>().ToList();
        }

        /// <summary>
        /// The orders named by their oids (all still waiting when none is named); an oid the trade
        /// doesn't hold, or one already shipped, is refused.
        /// </summary>
        private static List<JObject> OrdersToShip(JObject trade, IEnumerable<string> oids, string parameter)
        {
            var orders = OrdersOf(trade);
            var wanted = oids == null ? new List<string>() : oids.Where(o => !string.IsNullOrWhiteSpace(o)).Select(o => o.Trim()).Distinct().ToList();
            if (wanted.Count == 0) return orders.Where(o => (string)o["status"] == WaitSend).ToList();
            var chosen = new List<JObject>();
            foreach (var oid in wanted)
            {
                var order = orders.FirstOrDefault(o => o["oid"] != null && o["oid"].ToString() == oid);
                if (order == null) throw TopError.Invalid(parameter, "子订单不属于该交易:" + oid);
                if ((string)order["status"] != WaitSend) throw TopError.Invalid(parameter, "子订单已发货:" + oid);
                chosen.Add(order);
            }
            return chosen;
        }

        /// <summary>
        /// Marks the orders shipped with the courier and number (none for a dummy send), and the
        /// trade shipped when no order is left waiting (else partly shipped).
        /// </summary>
        private static void Ship(JObject trade, List<JObject> orders, string companyCode, string outSid)
        {
            if (orders.Count == 0) throw TopError.Service("isv.logistics-service-error:B04", "没有待发货的子订单");
            // Shipping, memo, reshipping and secret-expiry times here come from the local clock of
            // the machine running the stub, unlike the TOP gateway, which gives Beijing time.
            var now = PlatformData.Text(DateTime.Now);
            foreach (var order in orders)
            {
                order["status"] = Sent;
                order["consign_time"] = now;
                if (companyCode != null) order["logistics_company"] = companyCode;
                if (outSid != null) order["invoice_no"] = outSid;
            }
            trade["status"] = OrdersOf(trade).Any(o => (string)o["status"] == WaitSend) ? PartSent : Sent;
            trade["consign_time"] = now;
            trade["modified"] = now;
        }

        /// <summary>
        /// One package (company_code, out_sid) per call; the orders are those of sub_tid, else for
        /// a part shipment (consign_type 1) those consign_status marks is_part_consign, else every
        /// order still waiting.
        /// </summary>
        private static JObject OfflineSend(TopCall c)
        {
            var trade = ShippableTrade(c, c.Required("tid"), "logistics-offline-service-error");
            var package = c.Json<JArray>("consign_pkgs").OfType<JObject>().FirstOrDefault();
            if (package == null) throw TopError.Missing("consign_pkgs");
            CheckPackage(c, trade, "logistics-offline-service-error", (string)package["company_code"], (string)package["out_sid"]);
            IEnumerable<string> oids = null;
            if (!string.IsNullOrWhiteSpace(c["sub_tid"]))
            {
                oids = c["sub_tid"].Split(',');
            }
            else if (c.Long("consign_type", 0, 0, 1) == 1)
            {
                var status = string.IsNullOrWhiteSpace(c["consign_status"]) ? new JArray() : c.Json<JArray>("consign_status");
                oids = status.Where(s => (bool?)s["is_part_consign"] == true).Select(s => (string)s["sub_tid"]).ToList();
            }
            Ship(trade, OrdersToShip(trade, oids, "sub_tid"), (string)package["company_code"], (string)package["out_sid"]);
            return new JObject { { "result", new JObject { { "success", true } } } };
        }

        private static JObject OnlineSend(TopCall c)
        {
            var trade = ShippableTrade(c, c.Required("tid"), "logistics-online-service-error");
            var companyCode = c["company_code"];
            var outSid = c["out_sid"];
            CheckPackage(c, trade, "logistics-online-service-error", companyCode, outSid);
            var oids = c.Long("is_split", 0, 0, 1) == 1 && !string.IsNullOrWhiteSpace(c["sub_tid"]) ? c["sub_tid"].Split(',') : null;
            Ship(trade, OrdersToShip(trade, oids, "sub_tid"), companyCode, outSid);
            return new JObject { { "shipping", new JObject { { "is_success", true }, { "created", trade["consign_time"] } } } };
        }

        private static JObject DummySend(TopCall c)
        {
            var trade = ShippableTrade(c, c.Required("tid"), "logistics-dummy-service-error");
            Ship(trade, OrdersToShip(trade, null, "tid"), null, null);
            return new JObject { { "shipping", new JObject { { "is_success", true }, { "created", trade["consign_time"] } } } };
        }

        /// <summary>
        /// Changes the courier and number of orders already shipped (sub_tids: their oids, or the
        /// tid for all of them).
        /// </summary>
        private static JObject ConsignResend(TopCall c)
        {
            long tid;
            if (!long.TryParse(c.Required("tid"), out tid)) throw TopError.Invalid("tid");
            var trade = c.Top.Trade(c.Shop, tid);
            if (trade == null) throw TopError.Service("isv.logistics-resend-error:B01", "交易不存在:" + tid);
            var shipped = OrdersOf(trade).Where(o => (string)o["status"] == Sent).ToList();
            if (shipped.Count == 0) throw TopError.Service("isv.logistics-resend-error:B04", "订单未发货,不能修改物流信息");
            var package = c.Json<JArray>("consign_pkgs").OfType<JObject>().FirstOrDefault();
            if (package == null) throw TopError.Missing("consign_pkgs");
            CheckPackage(c, trade, "logistics-resend-error", (string)package["company_code"], (string)package["out_sid"]);
            var orders = new List<JObject>();
            foreach (var oid in PlatformData.CommaList(c["sub_tids"] ?? tid.ToString()))
            {
                if (oid == tid.ToString())
                {
                    orders.AddRange(shipped);
                    continue;
                }
                var order = shipped.FirstOrDefault(o => o["oid"] != null && o["oid"].ToString() == oid);
                if (order == null) throw TopError.Invalid("sub_tids", "子订单未发货或不属于该交易:" + oid);
                orders.Add(order);
            }
            orders = orders.Distinct().ToList();
            foreach (var order in orders)
            {
                order["logistics_company"] = (string)package["company_code"];
                order["invoice_no"] = (string)package["out_sid"];
            }
            trade["modified"] = PlatformData.Text(DateTime.Now);
            return new JObject { { "result", new JObject { { "success", true } } } };
        }

        /// <summary>
        /// Keeps a merged-shipment group (type MERGE) whose orders are all the seller's.
        /// </summary>
        private static JObject FulfillmentAssemble(TopCall c)
        {
            if (c.Required("type") != "MERGE") throw TopError.Invalid("type");
            var groups = c.Json<JArray>("assemble_orders").OfType<JObject>().ToList();
            if (groups.Count == 0) throw TopError.Missing("assemble_orders");
            foreach (var group in groups)
            {
                foreach (var order in (group["order_list"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    long tid;
                    if (!long.TryParse((string)order["taobao_parent_order_id"] ?? (string)order["order_id"], out tid) || c.Top.Trade(c.Shop, tid) == null)
                    {
                        throw TopError.Invalid("assemble_orders", "订单不属于该卖家:" + order["order_id"]);
                    }
                }
                var kept = (JObject)group.DeepClone();
                kept["seller_nick"] = c.Shop.SellerNick;
                c.Top.Assembles.Add(kept);
            }
            return new JObject { { "result", new JObject { { "success", true } } } };
        }

        #endregion

        #region 天猫补寄

        private static JObject Dispute(TopCall c)
        {
            var id = c.Long("dispute_id");
            var dispute = TopState.Of(c.Top.Reshippings, c.Shop).FirstOrDefault(d => (long?)d["dispute_id"] == id);
            if (dispute == null) throw TopError.Service("isv.dispute-not-exist", "补寄单不存在:" + id);
            return dispute;
        }

        private static JObject ReshippingReceiveGet(TopCall c)
        {
            var bizOrderId = c.Long("biz_order_id");
            var fields = c.Fields(false);
            var disputes = TopState.Of(c.Top.Reshippings, c.Shop).Where(d => (long?)d["bizorder_id"] == bizOrderId);
            return new JObject
            {
                { "result", new JObject { { "success", true }, { "data", new JArray(disputes.Select(d => PlatformData.Pick(d, fields, "dispute_id"))) } } }
            };
        }

        private static JObject DisputeResult(JObject dispute, List<string> fields)
        {
            return new JObject { { "result", new JObject { { "success", true }, { "data", PlatformData.Pick(dispute, fields, "dispute_id", "status") } } } };
        }

        private static JObject ReshippingAgree(TopCall c)
        {
            var dispute = Dispute(c);
            if ((string)dispute["status"] != "WAIT_SELLER_AGREE") throw TopError.Service("isv.dispute-status-error", "补寄单状态不允许同意:" + dispute["status"]);
            dispute["status"] = "WAIT_SELLER_CONSIGN";
            dispute["modified"] = PlatformData.Text(DateTime.Now);
            return DisputeResult(dispute, c.Fields(false));
        }

        private static JObject ReshippingConsignGoods(TopCall c)
        {
            var dispute = Dispute(c);
            var number = c.Required("logistics_no");
            var code = c.Required("logistics_company_code");
            if ((string)dispute["status"] != "WAIT_SELLER_CONSIGN") throw TopError.Service("isv.dispute-status-error", "补寄单状态不允许发货:" + dispute["status"]);
            dispute["status"] = "WAIT_BUYER_RECEIVE";
            dispute["seller_logistic_no"] = number;
            dispute["seller_logistic_code"] = code;
            dispute["seller_logistic_name"] = c["logistics_company_name"];
            dispute["modified"] = PlatformData.Text(DateTime.Now);
            return DisputeResult(dispute, c.Fields(false));
        }

        #endregion

        #region 备注

        /// <summary>
        /// Sets the seller memo (at most 1000 characters) and/or the flag (0-5) of the trade.
        /// </summary>
        private static JObject MemoUpdate(TopCall c)
        {
            var trade = FindTrade(c, c.Long("tid"));
            var memo = c["memo"];
            var flag = string.IsNullOrWhiteSpace(c["flag"]) ? (long?)null : c.Long("flag", 0, 0, 5);
            if (memo == null && flag == null) throw TopError.Missing("memo");
            if (memo != null && memo.Length > 1000) throw TopError.Invalid("memo", "备注不能超过1000个字符");
            if (memo != null) trade["seller_memo"] = memo;
            if (flag != null) trade["seller_flag"] = flag.Value;
            trade["modified"] = PlatformData.Text(DateTime.Now);
            return new JObject { { "trade", new JObject { { "tid", trade["tid"] }, { "modified", trade["modified"] } } } };
        }

        #endregion

        #region 商品 / 店铺

        /// <summary>
        /// The seller's items on sale, sorted as order_by says ("field:asc|desc").
        /// </summary>
        private static JObject ItemsOnsaleGet(TopCall c)
        {
            var fields = c.Fields(true);
            IEnumerable<JObject> items = TopState.Of(c.Top.Items, c.Shop).Where(i => (string)i["approve_status"] == "onsale");
            var orderBy = c["order_by"];
            if (!string.IsNullOrWhiteSpace(orderBy))
            {
                var parts = orderBy.Split(':');
                var field = parts[0];
                if (field != "list_time" && field != "delist_time" && field != "num" && field != "modified" && field != "price")
                {
                    throw TopError.Invalid("order_by");
                }
                Func<JObject, IComparable> key = i => field == "num" || field == "price"
                    ? (IComparable)((decimal?)i[field] ?? 0)
                    : PlatformData.Time(i[field]) ?? DateTime.MinValue;
                items = parts.Length > 1 && parts[1] == "asc" ? items.OrderBy(key) : items.OrderByDescending(key);
            }
            var all = items.ToList();
            var page = PlatformData.Page(all, c.Long("page_no", 1, 1, int.MaxValue), c.Long("page_size", 40, 1, 200), 1);
            return new JObject
            {
                { "total_results", all.Count },
                { "items", new JArray(page.Select(i => PlatformData.Pick(i, fields))) }
            };
        }

        private static JObject ItemSellerGet(TopCall c)
        {
            var numIid = c.Long("num_iid");
            var item = TopState.Of(c.Top.Items, c.Shop).FirstOrDefault(i => (long?)i["num_iid"] == numIid);
            if (item == null) throw TopError.Service("isv.item-not-exist", "商品不存在:" + numIid);
            return new JObject { { "item", PlatformData.Pick(item, c.Fields(true)) } };
        }

        private static JObject ShopSellerGet(TopCall c)
        {
            var shop = c.Shop.Shop == null ? new JObject() : (JObject)c.Shop.Shop.DeepClone();
            shop["nick"] = c.Shop.SellerNick;
            return new JObject { { "shop", PlatformData.Pick(shop, c.Fields(true)) } };
        }

        /// <summary>Keeps the Qimen event the program reports.</summary>
        private static JObject QimenEventProduce(TopCall c)
        {
            c.Required("status");
            c.Required("tid");
            c.Required("platform");
            c.Store.Keep("top", c.Method, c.Call);
            return new JObject { { "is_success", true } };
        }

        #endregion
    }
}
