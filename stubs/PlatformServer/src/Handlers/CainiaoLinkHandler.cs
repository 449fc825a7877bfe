// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the Cainiao LINK gateway (the program's settings CainiaoLinkUrl and
    /// CainiaoLinkSandboxUrl, "/cainiao-link/gateway/link.do", called through the Pac SDK's
    /// DefaultPacClient): a form POST with msg_type, logistics_interface (the message as camelCase
    /// JSON), data_digest (base64 of md5 of logistics_interface + the app's secret, checked
    /// against the apps of cainiao_link_apps.json) and logistic_provider_id (a seller's session
    /// for the TMS and LPC_PACK_SUB messages, the app's resource code for LPC_PACK_PUB_QUERY).
    /// The reply is camelCase JSON with success, errorCode and errorMsg. Waybills come from the
    /// same couriers and subscriptions as cainiao.waybill.ii.* (Store.Cainiao).
    /// </summary>
    public class CainiaoLinkHandler : Handler
    {
        private readonly Dictionary<string, Func<LinkCall, JObject>> _messages;

        public CainiaoLinkHandler()
        {
            _messages = new Dictionary<string, Func<LinkCall, JObject>>
            {
                { "TMS_WAYBILL_GET", WaybillGet },
                { "TMS_WAYBILL_SUBSCRIPTION_QUERY", SubscriptionQuery },
                { "TMS_WAYBILL_DISCARD", WaybillDiscard },
                { "TMS_WAYBILL_UPDATE", WaybillUpdate },
                { "LPC_PACK_SUB", PackSub },
                { "LPC_PACK_PUB_QUERY", PackPubQuery }
            };
        }

        public override string Prefix
        {
            get { return "/cainiao-link/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (path != "gateway/link.do")
            {
                call.Text("no LINK gateway at " + call.Path, 404);
                return;
            }
            try
            {
                Func<LinkCall, JObject> message;
                var type = call["msg_type"];
                if (string.IsNullOrEmpty(type) || !_messages.TryGetValue(type, out message)) throw new CainiaoError("S04", "非法的消息类型:" + type);
                var content = call["logistics_interface"];
                if (string.IsNullOrEmpty(content)) throw new CainiaoError("S01", "消息内容不能为空");
                var app = store.Cainiao.LinkApps.FirstOrDefault(a => PlatformData.Md5Base64(content + ((string)a["secret_key"] ?? "")) == call["data_digest"]);
                if (app == null) throw new CainiaoError("S02", "非法的数字签名");
                JObject body;
                try
                {
                    body = JObject.Parse(content);
                }
                catch (JsonException)
                {
                    throw new CainiaoError("S01", "非法的JSON");
                }
                var reply = message(new LinkCall { Store = store, App = app, ProviderId = call["logistic_provider_id"], Body = body });
                reply["success"] = true;
                call.Json(reply);
            }
            catch (CainiaoError error)
            {
                call.Json(new JObject { { "success", false }, { "errorCode", error.Code }, { "errorMsg", error.Message } });
            }
        }

        /// <summary>
        /// The seller whose session the message names as its provider; refused when unknown or
        /// expired.
        /// </summary>
        private static TopShop Seller(LinkCall link)
        {
            var shop = link.Store.Top.ShopBySession(link.ProviderId);
            if (shop == null) throw new CainiaoError("S03", "非法的物流服务商:" + link.ProviderId);
            if (shop.Expires <= DateTime.Now) throw new CainiaoError("S08", "授权已过期");
            return shop;
        }

        private static string Required(JToken body, string name)
        {
            var value = body == null ? null : (string)body[name];
            if (string.IsNullOrWhiteSpace(value)) throw new CainiaoError("PARAM_ERROR", name + "不能为空");
            return value;
        }

        private static void CheckPerson(JToken person, string name)
        {
            if (person == null) throw new CainiaoError("PARAM_ERROR", name + "不能为空");
            Required(person["address"], "province");
            Required(person["address"], "detail");
            if (string.IsNullOrWhiteSpace((string)person["mobile"]) && string.IsNullOrWhiteSpace((string)person["phone"]))
            {
                throw new CainiaoError("PARAM_ERROR", name + "手机和电话不能都为空");
            }
        }

        /// <summary>
        /// The print data of a LINK waybill: the label content in the clear, its md5 signature and
        /// the template url.
        /// </summary>
        private static string PrintData(JObject label, string templateUrl)
        {
            var data = label.ToString(Formatting.None);
            return new JObject { { "data", label }, { "signature", Cryp.GetMd5String(data).ToLowerInvariant() }, { "templateURL", templateUrl } }.ToString(Formatting.None);
        }

        private static JObject WaybillGet(LinkCall link)
        {
            var shop = Seller(link);
            var body = link.Body;
            var cpCode = Required(body, "cpCode");
            var sender = body["sender"] as JObject;
            CheckPerson(sender, "sender");
            var infos = (body["tradeOrderInfoDtos"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (infos.Count == 0 || infos.Count > 10) throw new CainiaoError("PARAM_ERROR", "tradeOrderInfoDtos需要1到10条");
            foreach (var info in infos)
            {
                Required(info, "objectId");
                CheckPerson(info["recipient"], "recipient");
                var orders = info["orderInfo"] == null ? null : info["orderInfo"]["tradeOrderList"] as JArray;
                if (orders == null || orders.Count == 0) throw new CainiaoError("PARAM_ERROR", "tradeOrderList不能为空");
            }
            var list = new JArray();
            foreach (var info in infos)
            {
                var waybill = link.Store.Cainiao.Take(shop.SellerNick, cpCode, sender["address"], "link");
                waybill.ObjectId = (string)info["objectId"];
                waybill.TradeOrders = info["orderInfo"]["tradeOrderList"].Select(t => (string)t).ToList();
                waybill.Sender = (JObject)sender.DeepClone();
                waybill.Recipient = (JObject)info["recipient"].DeepClone();
                waybill.PrintData = PrintData(CainiaoState.LabelData(waybill, (string)info["logisticsServices"]), (string)info["templateUrl"]);
                list.Add(new JObject { { "objectId", waybill.ObjectId }, { "waybillCode", waybill.Code }, { "printData", waybill.PrintData } });
            }
            return new JObject { { "waybillCloudPrintResponseList", list } };
        }

        private static JObject SubscriptionQuery(LinkCall link)
        {
            var shop = Seller(link);
            var subscriptions = link.Store.Cainiao.SubscriptionsOf(shop.SellerNick, (string)link.Body["cpCode"]);
            return new JObject { { "waybillApplySubscriptionCols", TopHandler.SubscriptionCols(subscriptions, true) } };
        }

        private static JObject WaybillDiscard(LinkCall link)
        {
            var shop = Seller(link);
            link.Store.Cainiao.Cancel(shop.SellerNick, Required(link.Body, "cpCode"), Required(link.Body, "waybillCode"));
            return new JObject { { "discardResult", true } };
        }

        /// <summary>
        /// Changes the sender's name and numbers, the items and the template of a waybill still in
        /// use, and gives its print data anew.
        /// </summary>
        private static JObject WaybillUpdate(LinkCall link)
        {
            var shop = Seller(link);
            var cpCode = Required(link.Body, "cpCode");
            var code = Required(link.Body, "waybillCode");
            var waybill = link.Store.Cainiao.Waybills.FirstOrDefault(w => w.SellerNick == shop.SellerNick && w.CpCode == cpCode && w.Code == code);
            if (waybill == null) throw new CainiaoError("WAYBILL_NOT_EXIST", "面单号不存在:" + code);
            if (waybill.Cancelled) throw new CainiaoError("WAYBILL_ALREADY_CANCELLED", "面单号已取消:" + code);
            var sender = link.Body["sender"] as JObject;
            if (sender != null)
            {
                waybill.Sender = waybill.Sender ?? new JObject();
                foreach (var name in new[] { "name", "mobile", "phone" })
                {
                    if (!string.IsNullOrWhiteSpace((string)sender[name])) waybill.Sender[name] = sender[name];
                }
            }
            var label = CainiaoState.LabelData(waybill, null);
            if (link.Body["packageInfo"] != null) label["packageInfo"] = link.Body["packageInfo"].DeepClone();
            waybill.PrintData = PrintData(label, (string)link.Body["templateUrl"]);
            return new JObject { { "waybillCode", waybill.Code }, { "printData", waybill.PrintData } };
        }

        /// <summary>Keeps (or renews) the subscription to a package's logistics.</summary>
        private static JObject PackSub(LinkCall link)
        {
            var shop = Seller(link);
            var mailNo = Required(link.Body, "mailNo");
            var cpCode = Required(link.Body, "cpCode");
            if (link.Store.Cainiao.Courier(cpCode) == null) throw new CainiaoError("CP_CODE_NOT_SUPPORT", "不支持的物流公司:" + cpCode);
            var pack = (JObject)link.Body.DeepClone();
            pack["sellerNick"] = shop.SellerNick;
            pack["subscribeTime"] = PlatformData.Text(DateTime.Now);
            link.Store.Cainiao.Packs.RemoveAll(p => (string)p["mailNo"] == mailNo && (string)p["cpCode"] == cpCode);
            link.Store.Cainiao.Packs.Add(pack);
            return new JObject();
        }

        /// <summary>
        /// A package by number and courier: one subscribed to, or a waybill number given out;
        /// only the app's own resource code may ask.
        /// </summary>
        private static JObject PackPubQuery(LinkCall link)
        {
            if (string.IsNullOrEmpty(link.ProviderId) || link.ProviderId != (string)link.App["resource_code"])
            {
                throw new CainiaoError("S03", "非法的资源编码:" + link.ProviderId);
            }
            var mailNo = Required(link.Body, "mailNo");
            var cpCode = Required(link.Body, "cpCode");
            var pack = link.Store.Cainiao.Packs.FirstOrDefault(p => (string)p["mailNo"] == mailNo && (string)p["cpCode"] == cpCode);
            var waybill = link.Store.Cainiao.Waybills.FirstOrDefault(w => w.Code == mailNo && w.CpCode == cpCode);
            if (pack == null && waybill == null) throw new CainiaoError("PACK_NOT_EXIST", "包裹不存在:" + mailNo);
            JToken receiverName = null;
            if (pack != null) receiverName = pack["receiverName"];
            else if (waybill.Recipient != null) receiverName = waybill.Recipient["name"];
            return new JObject
            {
                { "mailNo", mailNo },
                { "cpCode", cpCode },
                { "subscribed", pack != null },
                { "status", waybill != null && waybill.Cancelled ? "CANCELLED" : "ACCEPT" },
                { "receiverName", receiverName }
            };
        }

        private class LinkCall
        {
            public Store Store;
            public JObject App;
            public string ProviderId;
            public JObject Body;
        }
    }
}
