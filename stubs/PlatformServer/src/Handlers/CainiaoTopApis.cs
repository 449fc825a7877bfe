// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The Cainiao APIs of the TOP gateway stand-in: cloud-print waybills (cainiao.waybill.ii.get,
    /// cancel, search, query.by.tradecode), reachability, the standard templates, and GuoGuo
    /// door-to-door pickup (cainiao.pickup.*). They work on Store.Cainiao: numbers come from the
    /// courier's range and count the seller's subscription down (up again on cancel), pickup
    /// orders are kept with their status.
    /// </summary>
    public partial class TopHandler
    {
        private void RegisterCainiaoApis()
        {
            Api("cainiao.waybill.ii.get", true, WaybillGet);
            Api("cainiao.waybill.ii.cancel", true, WaybillCancel);
            Api("cainiao.waybill.ii.search", true, WaybillSearch);
            Api("cainiao.waybill.ii.query.by.tradecode", true, WaybillQueryByTradecode);
            Api("cainiao.reachable.batchjudge", true, ReachableBatchjudge);
            Api("cainiao.cloudprint.stdtemplates.get", false, StdTemplatesGet);
            Api("cainiao.pickup.business.usableservices", true, PickupUsableServices);
            Api("cainiao.pickup.business.noticeinfo.get", true, c => PickupOk("data", PickupEntry(c, "notice")));
            Api("cainiao.pickup.business.adv.get", true, c => PickupOk("data_list", PickupEntry(c, "adv")));
            Api("cainiao.pickup.business.preorderview.get", true, PickupPreorderView);
            Api("cainiao.pickup.business.precheck", true, PickupPrecheck);
            Api("cainiao.pickup.business.coupons.get", true, PickupCoupons);
            Api("cainiao.pickup.business.callguoguo", true, PickupCall);
            Api("cainiao.pickup.business.orderstatus.get", true, PickupOrderStatus);
            Api("cainiao.pickup.business.order.batchcancel", true, PickupBatchCancel);
            Api("cainiao.pickup.business.universal.cancelreason.get", true,
                c => PickupOk("data_list", new JArray(c.Store.Cainiao.PickupReasons.Select(r => r.DeepClone()))));
            Api("cainiao.pickup.paymentorder.get", true, PickupPaymentOrders);
        }

        private static TopError Refused(CainiaoError error)
        {
            return TopError.Service("isv." + error.Code, error.Message);
        }

        #region 电子面单

        private static string Text(JToken token, string name)
        {
            return token == null ? null : (string)token[name];
        }

        /// <summary>
        /// A person of a waybill request: an address with province and detail, and a mobile or
        /// phone (or the oaid of a Taobao receiver).
        /// </summary>
        private static void CheckPerson(JToken person, string name)
        {
            if (person == null) throw TopError.Missing(name);
            var address = person["address"];
            if (string.IsNullOrWhiteSpace(Text(address, "province")) || string.IsNullOrWhiteSpace(Text(address, "detail")))
            {
                throw TopError.Invalid(name + ".address", "地址的省和详细地址不能为空");
            }
            if (string.IsNullOrWhiteSpace(Text(person, "mobile")) && string.IsNullOrWhiteSpace(Text(person, "phone")) && string.IsNullOrWhiteSpace(Text(person, "oaid")))
            {
                throw TopError.Invalid(name + ".mobile", "手机和电话不能都为空");
            }
        }

        /// <summary>
        /// One waybill number per trade_order_info_dto, from the courier's range, charged to the
        /// seller's subscription at the sender's branch.
        /// </summary>
        private static JObject WaybillGet(TopCall c)
        {
            var request = c.Json<JObject>("param_waybill_cloud_print_apply_new_request");
            var cpCode = (string)request["cp_code"];
            if (string.IsNullOrWhiteSpace(cpCode)) throw TopError.Missing("cp_code");
            var sender = request["sender"] as JObject;
            CheckPerson(sender, "sender");
            var infos = (request["trade_order_info_dtos"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (infos.Count == 0 || infos.Count > 10) throw TopError.Invalid("trade_order_info_dtos", "每次需要1到10个订单信息");
            foreach (var info in infos)
            {
                if (string.IsNullOrWhiteSpace((string)info["object_id"])) throw TopError.Missing("object_id");
                CheckPerson(info["recipient"], "recipient");
                var orders = info["order_info"] == null ? null : info["order_info"]["trade_order_list"] as JArray;
                if (orders == null || orders.Count == 0) throw TopError.Missing("trade_order_list");
            }
            var modules = new JArray();
            foreach (var info in infos)
            {
                CainiaoWaybill waybill;
                try
                {
                    waybill = c.Store.Cainiao.Take(c.Shop.SellerNick, cpCode, sender["address"], "top");
                    waybill.ObjectId = (string)info["object_id"];
                    waybill.TradeOrders = info["order_info"]["trade_order_list"].Select(t => (string)t).ToList();
                    waybill.Sender = (JObject)sender.DeepClone();
                    waybill.Recipient = (JObject)info["recipient"].DeepClone();
                    waybill.PrintData = CainiaoState.SealedPrintData(CainiaoState.LabelData(waybill, (string)info["logistics_services"]), (string)info["template_url"]);
                }
                catch (CainiaoError error)
                {
                    throw Refused(error);
                }
                modules.Add(new JObject
                {
                    { "object_id", waybill.ObjectId },
                    { "waybill_code", waybill.Code },
                    { "parent_waybill_code", waybill.Code },
                    { "print_data", waybill.PrintData }
                });
            }
            return new JObject { { "modules", modules } };
        }

        private static JObject WaybillCancel(TopCall c)
        {
            var cpCode = c.Required("cp_code");
            var code = c.Required("waybill_code");
            try
            {
                c.Store.Cainiao.Cancel(c.Shop.SellerNick, cpCode, code);
            }
            catch (CainiaoError error)
            {
                throw Refused(error);
            }
            return new JObject { { "cancel_result", true } };
        }

        /// <summary>
        /// The seller's subscriptions (of one courier, or all), each courier with its branch
        /// accounts and their stock.
        /// </summary>
        private static JObject WaybillSearch(TopCall c)
        {
            var subscriptions = c.Store.Cainiao.SubscriptionsOf(c.Shop.SellerNick, c["cp_code"]);
            return new JObject { { "waybill_apply_subscription_cols", SubscriptionCols(subscriptions, false) } };
        }

        /// <summary>
        /// Subscriptions grouped by courier, in TOP's snake_case or LINK's camelCase names.
        /// </summary>
        public static JArray SubscriptionCols(IEnumerable<CainiaoSubscription> subscriptions, bool camelCase)
        {
            Func<string, string, string> name = (snake, camel) => camelCase ? camel : snake;
            return new JArray(subscriptions.GroupBy(s => s.CpCode).Select(g => new JObject
            {
                { name("cp_code", "cpCode"), g.Key },
                { name("cp_type", "cpType"), g.First().CpType },
                {
                    name("branch_account_cols", "branchAccountCols"), new JArray(g.Select(s => new JObject
                    {
                        { name("branch_code", "branchCode"), s.BranchCode },
                        { name("branch_name", "branchName"), s.BranchName },
                        { "quantity", s.Quantity },
                        { name("allocated_quantity", "allocatedQuantity"), s.AllocatedQuantity },
                        { name("cancel_quantity", "cancelQuantity"), s.CancelQuantity },
                        { name("print_quantity", "printQuantity"), s.PrintQuantity },
                        { name("shipp_address_cols", "shippAddressCols"), new JArray(s.ShippAddress == null ? new JObject() : s.ShippAddress.DeepClone()) }
                    }))
                }
            }));
        }

        /// <summary>
        /// The waybill last given to each queried trade (biz_sub_code: one trade number, or several
        /// joined with ','), if it isn't cancelled; refused when none is found.
        /// </summary>
        private static JObject WaybillQueryByTradecode(TopCall c)
        {
            var modules = new JArray();
            foreach (var query in c.Json<JArray>("param_list").OfType<JObject>())
            {
                var codes = PlatformData.CommaList((string)query["biz_sub_code"]);
                if (codes.Count == 0) throw TopError.Missing("biz_sub_code");
                var waybill = c.Store.Cainiao.Waybills.LastOrDefault(w => w.SellerNick == c.Shop.SellerNick && !w.Cancelled && w.TradeOrders != null && w.TradeOrders.Intersect(codes).Any());
                if (waybill == null) continue;
                modules.Add(new JObject
                {
                    { "object_id", query["object_id"] },
                    {
                        "waybill_cloud_print_response", new JObject
                        {
                            { "object_id", query["object_id"] },
                            { "waybill_code", waybill.Code },
                            { "print_data", waybill.PrintData }
                        }
                    }
                });
            }
            if (modules.Count == 0) throw TopError.Service("isv.WAYBILL_NOT_EXIST", "未找到订单对应的电子面单");
            return new JObject { { "modules", modules } };
        }

        /// <summary>
        /// Whether the courier delivers to each receiver address (its unreachable list).
        /// </summary>
        private static JObject ReachableBatchjudge(TopCall c)
        {
            c.Long("address_type", 1, 1, 2);
            var data = c.Json<JObject>("data");
            var courier = c.Store.Cainiao.Courier((string)data["cp_code"]);
            if (courier == null)
            {
                return new JObject
                {
                    {
                        "result", new JObject
                        {
                            { "success", false },
                            { "one_error_info", new JObject { { "error_code", "CP_CODE_NOT_SUPPORT" }, { "error_message", "不支持的物流公司:" + data["cp_code"] } } }
                        }
                    }
                };
            }
            var results = new JArray();
            foreach (var item in (data["address_and_service_list"] as JArray ?? new JArray()).OfType<JObject>())
            {
                var address = item["receive_address"];
                var reachable = courier.Reaches(Text(address, "province_name"), Text(address, "city_name"));
                results.Add(new JObject { { "object_id", item["object_id"] }, { "cp_code", courier.CpCode }, { "reachable", reachable ? 1 : 0 } });
            }
            return new JObject
            {
                { "result", new JObject { { "success", true }, { "module", new JObject { { "reachable_result_list", results } } } } }
            };
        }

        private static JObject StdTemplatesGet(TopCall c)
        {
            var datas = new JArray(c.Store.Cainiao.Templates.GroupBy(t => (string)t["cp_code"]).Select(g => new JObject
            {
                { "cp_code", g.Key },
                {
                    "standard_templates", new JArray(g.Select(t =>
                    {
                        var template = PlatformData.Pick(t, null);
                        template.Remove("cp_code");
                        return template;
                    }))
                }
            }));
            return new JObject { { "result", new JObject { { "success", true }, { "datas", datas } } } };
        }

        #endregion

        #region 裹裹上门取件

        private static JObject PickupOk(string name, JToken data)
        {
            var result = new JObject { { "success", true }, { "status_message", "" } };
            if (data != null) result[name] = data;
            return new JObject { { "result", result } };
        }

        private static JObject PickupFail(string message)
        {
            return new JObject { { "result", new JObject { { "success", false }, { "status_message", message } } } };
        }

        private static JObject PickupEntry(TopCall c, string kind)
        {
            var entry = c.Store.Cainiao.PickupNotices.FirstOrDefault(n => (string)n["kind"] == kind);
            return entry == null ? null : PlatformData.Pick(entry, new[] { "title", "content", "link" });
        }

        private static JObject PickupUsableServices(TopCall c)
        {
            var services = c.Store.Cainiao.PickupServices;
            if (services.Count == 0) return PickupFail("当前没有可用的寄件服务");
            return PickupOk("data", new JObject { { "service_list", new JArray(services.Select(s => s.DeepClone())) } });
        }

        private static JObject PickupPrecheck(TopCall c)
        {
            var signed = c.Shop.PickupSigned;
            return PickupOk("data", new JObject { { "has_contract", signed }, { "has_license", signed } });
        }

        /// <summary>
        /// What is wrong with a pickup party, or null: the address is required, and a name with a
        /// mobile, or (for a Taobao receiver) the oaid that stands for them.
        /// </summary>
        private static string PartyError(JToken party, string name)
        {
            if (party == null) return name + "不能为空";
            if (string.IsNullOrWhiteSpace((string)party["full_address_detail"])) return name + "地址不能为空";
            var encrypted = party["encrypted_customer_info"];
            var hasOaid = encrypted != null && !string.IsNullOrWhiteSpace((string)encrypted["oaid"]);
            if (!hasOaid && (string.IsNullOrWhiteSpace((string)party["name"]) || string.IsNullOrWhiteSpace((string)party["mobile"])))
            {
                return name + "姓名和手机号不能为空";
            }
            return null;
        }

        /// <summary>The price in fen of a package of the given grams: first kg, then each further kg.</summary>
        private static long PickupPrice(JObject service, long grams)
        {
            var kilograms = Math.Max(1, (grams + 999) / 1000);
            return ((long?)service["first_weight_price"] ?? 0) + (kilograms - 1) * ((long?)service["extra_weight_price"] ?? 0);
        }

        private static JObject PickupPreorderView(TopCall c)
        {
            var service = c.Store.Cainiao.PickupServices.FirstOrDefault();
            if (service == null) return PickupFail("当前没有可用的寄件服务");
            var views = new JArray();
            long total = 0;
            foreach (var package in c.Json<JArray>("package_info_list").OfType<JObject>())
            {
                var error = PartyError(package["sender"], "寄件人") ?? PartyError(package["receiver"], "收件人");
                if (error != null) return PickupFail(error);
                long grams;
                if (!long.TryParse((string)package["weight"] ?? "1000", out grams) || grams <= 0) return PickupFail("包裹重量无效:" + package["weight"]);
                var price = PickupPrice(service, grams);
                total += price;
                views.Add(new JObject { { "package_id", package["package_id"] }, { "weight", grams }, { "price", price }, { "cp_code", service["cp_code"] } });
            }
            if (views.Count == 0) return PickupFail("包裹不能为空");
            return PickupOk("data", new JObject { { "total_price", total }, { "package_view_list", views } });
        }

        private static JObject PickupCoupons(TopCall c)
        {
            var userId = c.Long("user_id");
            var statuses = PlatformData.CommaList(c["coupon_statuses"]);
            var coupons = c.Store.Cainiao.PickupCoupons
                .Where(p => (long?)p["user_id"] == userId && (statuses.Count == 0 || statuses.Contains((string)p["status"])))
                .ToList();
            var page = PlatformData.Page(coupons, c.Long("page_index", 1, 1, int.MaxValue), c.Long("page_size", 20, 1, 100), 1);
            return PickupOk("data", new JObject { { "total_count", coupons.Count }, { "coupon_list", new JArray(page.Select(p => p.DeepClone())) } });
        }

        /// <summary>
        /// Calls a courier for each package: a pickup order (and, when can_print, the courier's
        /// waybill number with its print data) per package not already called. Only a seller
        /// signed up for pickup may call.
        /// </summary>
        private static JObject PickupCall(TopCall c)
        {
            if (!c.Shop.PickupSigned) return PickupFail("商家未签约裹裹商家寄件服务");
            var cainiao = c.Store.Cainiao;
            var service = cainiao.PickupServices.FirstOrDefault();
            if (service == null) return PickupFail("当前没有可用的寄件服务");
            var packages = c.Json<JArray>("guo_guo_package_info").OfType<JObject>().ToList();
            if (packages.Count == 0) return PickupFail("包裹不能为空");
            var results = new JArray();
            foreach (var package in packages)
            {
                var packageId = (string)package["package_id"];
                var error = string.IsNullOrWhiteSpace(packageId) ? "包裹编号不能为空" : PartyError(package["sender"], "寄件人") ?? PartyError(package["receiver"], "收件人");
                if (error == null && cainiao.PickupOrders.Any(o => o.SellerNick == c.Shop.SellerNick && o.PackageId == packageId && o.Status != "CANCELLED"))
                {
                    error = "该包裹已下单:" + packageId;
                }
                if (error != null)
                {
                    results.Add(new JObject { { "package_id", packageId }, { "success", false }, { "error_msg", error } });
                    continue;
                }
                var order = new CainiaoPickupOrder
                {
                    SellerNick = c.Shop.SellerNick,
                    PackageId = packageId,
                    CpCode = (string)service["cp_code"],
                    Price = PickupPrice(service, 1000),
                    Status = "CREATED",
                    Sender = (JObject)package["sender"].DeepClone(),
                    Receiver = (JObject)package["receiver"].DeepClone(),
                    Created = DateTime.Now,
                    Modified = DateTime.Now
                };
                if (c.Flag("can_print"))
                {
                    try
                    {
                        var waybill = cainiao.Take(c.Shop.SellerNick, order.CpCode, null, "pickup");
                        waybill.ObjectId = packageId;
                        waybill.TradeOrders = new List<string> { packageId };
                        waybill.Recipient = new JObject { { "name", order.Receiver["name"] }, { "address", new JObject { { "detail", order.Receiver["full_address_detail"] } } } };
                        waybill.Sender = new JObject { { "name", order.Sender["name"] }, { "address", new JObject { { "detail", order.Sender["full_address_detail"] } } } };
                        waybill.PrintData = CainiaoState.SealedPrintData(CainiaoState.LabelData(waybill, null), null);
                        order.MailNo = waybill.Code;
                        order.PrintData = waybill.PrintData;
                    }
                    catch (CainiaoError refused)
                    {
                        results.Add(new JObject { { "package_id", packageId }, { "success", false }, { "error_msg", refused.Message } });
                        continue;
                    }
                }
                order.TdOrderId = 6000000000L + ++cainiao.LastTdOrderId;
                cainiao.PickupOrders.Add(order);
                results.Add(new JObject
                {
                    { "package_id", packageId },
                    { "success", true },
                    { "td_order_id", order.TdOrderId },
                    { "cp_code", order.CpCode },
                    { "mail_no", order.MailNo },
                    { "print_data", order.PrintData }
                });
            }
            return PickupOk("data_list", results);
        }

        private static CainiaoPickupOrder PickupOrder(TopCall c, long tdOrderId)
        {
            return c.Store.Cainiao.PickupOrders.FirstOrDefault(o => o.SellerNick == c.Shop.SellerNick && o.TdOrderId == tdOrderId);
        }

        private static JObject PickupOrderStatus(TopCall c)
        {
            var order = PickupOrder(c, c.Long("td_order_id"));
            if (order == null) return PickupFail("寄件订单不存在:" + c["td_order_id"]);
            // Pickup orders here only ever hold CREATED or CANCELLED, so any order not cancelled
            // reads as awaiting pickup; on the real GuoGuo service the status moves on as a
            // courier takes and collects the package.
            return PickupOk("data", new JObject
            {
                { "td_order_id", order.TdOrderId },
                { "order_status", order.Status },
                { "order_status_desc", order.Status == "CANCELLED" ? "已取消" : "待揽收" },
                { "cp_code", order.CpCode },
                { "mail_no", order.MailNo },
                { "gmt_create", PlatformData.Text(order.Created) },
                { "gmt_modified", PlatformData.Text(order.Modified) },
                { "cancel_reason", order.ReasonDesc }
            });
        }

        /// <summary>
        /// Cancels each order with one of the cancel reasons; its waybill number is cancelled too.
        /// </summary>
        private static JObject PickupBatchCancel(TopCall c)
        {
            var cainiao = c.Store.Cainiao;
            var results = new JArray();
            foreach (var request in c.Json<JArray>("cancel_order_request_list").OfType<JObject>())
            {
                var id = (long?)request["td_order_id"] ?? 0;
                var code = (string)request["reason_code"];
                var order = PickupOrder(c, id);
                string error = null;
                if (order == null) error = "寄件订单不存在:" + id;
                else if (order.Status == "CANCELLED") error = "寄件订单已取消:" + id;
                else if (!cainiao.PickupReasons.Any(r => (string)r["reason_code"] == code)) error = "取消原因无效:" + code;
                if (error == null)
                {
                    order.Status = "CANCELLED";
                    order.ReasonDesc = (string)request["reason_desc"];
                    order.Modified = DateTime.Now;
                    var waybill = cainiao.Waybills.FirstOrDefault(w => w.Code == order.MailNo && w.CpCode == order.CpCode);
                    if (waybill != null) waybill.Cancelled = true;
                }
                results.Add(new JObject { { "td_order_id", id }, { "success", error == null }, { "error_msg", error } });
            }
            if (results.Count == 0) return PickupFail("取消列表不能为空");
            return PickupOk("data_list", results);
        }

        /// <summary>
        /// The seller's pickup payment bills created within start_time..end_time (Unix seconds or
        /// milliseconds), optionally only those of guoguo_order_ids, one page of them.
        /// </summary>
        private static JObject PickupPaymentOrders(TopCall c)
        {
            var request = c.Json<JObject>("param_export_payment_request");
            var start = PlatformData.Time(request["start_time"]);
            var end = PlatformData.Time(request["end_time"]);
            var ids = (request["guoguo_order_ids"] as JArray ?? new JArray()).Select(i => (string)i).Where(i => !string.IsNullOrEmpty(i)).ToList();
            var orders = c.Store.Cainiao.PickupOrders.Where(o => o.SellerNick == c.Shop.SellerNick
                                                                  && (start == null || o.Created >= start)
                                                                  && (end == null || o.Created <= end)
                                                                  && (ids.Count == 0 || ids.Contains(o.TdOrderId.ToString())))
                .ToList();
            var pageIndex = (long?)request["page_index"] ?? 1;
            var pageSize = (long?)request["page_size"] ?? 20;
            if (pageIndex < 1 || pageSize < 1 || pageSize > 100) return PickupFail("分页参数无效");
            var page = PlatformData.Page(orders, pageIndex, pageSize, 1);
            return PickupOk("data", new JObject
            {
                { "total_count", orders.Count },
                { "page_index", pageIndex },
                { "page_size", pageSize },
                {
                    "payment_list", new JArray(page.Select(o => new JObject
                    {
                        { "guoguo_order_id", o.TdOrderId.ToString() },
                        { "cp_code", o.CpCode },
                        { "mail_no", o.MailNo },
                        { "amount", o.Status == "CANCELLED" ? 0 : o.Price },
                        { "pay_status", o.Status == "CANCELLED" ? "CANCELLED" : "WAIT_PAY" },
                        { "gmt_create", PlatformData.Text(o.Created) }
                    }))
                }
            });
        }

        #endregion
    }
}
