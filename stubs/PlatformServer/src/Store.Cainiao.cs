// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Cainiao's part of the stand-in's data (the cainiao.* APIs of TopHandler and
    /// CainiaoLinkHandler). The sellers are those of top_shops.json (a LINK call names the
    /// seller's session as its logistic_provider_id). Seeded from the data folder, each file a
    /// JSON array:
    /// cainiao_couriers.json        [{cp_code, name, prefix, first, last, unreachable}]: each
    ///                              courier's waybill numbers prefix+first .. prefix+last, given
    ///                              out in turn and never twice; unreachable lists the provinces
    ///                              (or "province/city") the courier doesn't deliver to.
    /// cainiao_subscriptions.json   [{seller_nick, cp_code, cp_type, branch_code, branch_name,
    ///                              quantity, allocated_quantity, cancel_quantity, print_quantity,
    ///                              shipp_address {province, city, district, detail}}]: a seller's
    ///                              waybill account at a courier's branch; quantity is the stock,
    ///                              counted down by each number taken and up by each cancelled.
    /// cainiao_templates.json       [{cp_code, standard_template_id, standard_template_name,
    ///                              standard_template_url, standard_waybill_type, brand_code}].
    /// cainiao_link_apps.json       [{app_key, secret_key, resource_code}]: the LINK apps whose
    ///                              digests are accepted (resource_code: the provider id of LPC
    ///                              queries).
    /// cainiao_pickup_services.json [{cp_code, service_name, first_weight_price,
    ///                              extra_weight_price}]: GuoGuo pickup services, prices in fen
    ///                              (first kg, each further kg).
    /// cainiao_pickup_reasons.json  [{reason_code, reason_desc}]: the cancel reasons.
    /// cainiao_pickup_coupons.json  [{user_id, coupon_id, coupon_name, status (未使用|使用中|已使用|
    ///                              已过期), amount, expire_time}].
    /// cainiao_pickup_notices.json  [{kind (notice|adv), title, content, link}].
    /// </summary>
    public partial class Store
    {
        private CainiaoState _cainiao;

        public CainiaoState Cainiao
        {
            get
            {
                return _cainiao ?? (_cainiao = new CainiaoState
                {
                    Couriers = Read<CainiaoCourier>(DataDir, "cainiao_couriers.json"),
                    Subscriptions = Read<CainiaoSubscription>(DataDir, "cainiao_subscriptions.json"),
                    Templates = Read<JObject>(DataDir, "cainiao_templates.json"),
                    LinkApps = Read<JObject>(DataDir, "cainiao_link_apps.json"),
                    PickupServices = Read<JObject>(DataDir, "cainiao_pickup_services.json"),
                    PickupReasons = Read<JObject>(DataDir, "cainiao_pickup_reasons.json"),
                    PickupCoupons = Read<JObject>(DataDir, "cainiao_pickup_coupons.json"),
                    PickupNotices = Read<JObject>(DataDir, "cainiao_pickup_notices.json"),
                    Waybills = new List<CainiaoWaybill>(),
                    PickupOrders = new List<CainiaoPickupOrder>(),
                    Packs = new List<JObject>()
                });
            }
        }
    }

    public class CainiaoState
    {
        public List<CainiaoCourier> Couriers { get; set; }
        public List<CainiaoSubscription> Subscriptions { get; set; }
        public List<JObject> Templates { get; set; }
        public List<JObject> LinkApps { get; set; }
        public List<JObject> PickupServices { get; set; }
        public List<JObject> PickupReasons { get; set; }
        public List<JObject> PickupCoupons { get; set; }
        public List<JObject> PickupNotices { get; set; }

        /// <summary>Every waybill number given out (and cancelled) through the calls.</summary>
        public List<CainiaoWaybill> Waybills { get; set; }

        public List<CainiaoPickupOrder> PickupOrders { get; set; }

        /// <summary>The packages subscribed to through LPC_PACK_SUB.</summary>
        public List<JObject> Packs { get; set; }

        public long LastTdOrderId { get; set; }

        public CainiaoCourier Courier(string cpCode)
        {
            return Couriers.FirstOrDefault(c => c.CpCode == cpCode);
        }

        public IEnumerable<CainiaoSubscription> SubscriptionsOf(string sellerNick, string cpCode)
        {
            return Subscriptions.Where(s => s.SellerNick == sellerNick && (string.IsNullOrEmpty(cpCode) || s.CpCode == cpCode));
        }

        /// <summary>
        /// Takes the courier's next number for the seller, from the subscription whose branch
        /// address matches the sender's province and city (any of the seller's subscriptions at
        /// the courier when none matches), and counts its stock down; a GuoGuo pickup (channel
        /// "pickup") takes the courier's number without a subscription. Refused when the courier
        /// is unknown, the seller has no subscription there, its stock is used up or the
        /// courier's range is.
        /// </summary>
        public CainiaoWaybill Take(string sellerNick, string cpCode, JToken senderAddress, string channel)
        {
            var courier = Courier(cpCode);
            if (courier == null) throw new CainiaoError("CP_CODE_NOT_SUPPORT", "不支持的物流公司:" + cpCode);
            if (channel == "pickup") return TakeFrom(courier, sellerNick, null);
            var subscriptions = SubscriptionsOf(sellerNick, cpCode).ToList();
            if (subscriptions.Count == 0) throw new CainiaoError("NO_SUBSCRIPTION", "未订购该物流公司的电子面单服务:" + cpCode);
            var province = senderAddress == null ? null : (string)senderAddress["province"];
            var city = senderAddress == null ? null : (string)senderAddress["city"];
            var matching = subscriptions.Where(s => s.ShippAddress != null && (string)s.ShippAddress["province"] == province && (string)s.ShippAddress["city"] == city).ToList();
            var subscription = (matching.Count > 0 ? matching : subscriptions).FirstOrDefault(s => s.Quantity > 0);
            if (subscription == null) throw new CainiaoError("WAYBILL_QUANTITY_NOT_ENOUGH", "电子面单余额不足:" + cpCode);
            var waybill = TakeFrom(courier, sellerNick, subscription);
            subscription.Quantity--;
            subscription.AllocatedQuantity++;
            return waybill;
        }

        private CainiaoWaybill TakeFrom(CainiaoCourier courier, string sellerNick, CainiaoSubscription subscription)
        {
            if (courier.Next > courier.Last) throw new CainiaoError("WAYBILL_RANGE_EXHAUSTED", "物流公司单号段已用完:" + courier.CpCode);
            var waybill = new CainiaoWaybill
            {
                Code = (courier.Prefix ?? "") + courier.Next,
                CpCode = courier.CpCode,
                SellerNick = sellerNick,
                Subscription = subscription,
                Time = DateTime.Now
            };
            courier.Next++;
            Waybills.Add(waybill);
            return waybill;
        }

        /// <summary>
        /// Cancels a number the seller took at the courier and gives its unit back to the stock.
        /// </summary>
        public CainiaoWaybill Cancel(string sellerNick, string cpCode, string code)
        {
            var waybill = Waybills.FirstOrDefault(w => w.SellerNick == sellerNick && w.CpCode == cpCode && w.Code == code);
            if (waybill == null) throw new CainiaoError("WAYBILL_NOT_EXIST", "面单号不存在:" + code);
            if (waybill.Cancelled) throw new CainiaoError("WAYBILL_ALREADY_CANCELLED", "面单号已取消:" + code);
            waybill.Cancelled = true;
            if (waybill.Subscription != null)
            {
                waybill.Subscription.Quantity++;
                waybill.Subscription.CancelQuantity++;
            }
            return waybill;
        }

        /// <summary>
        /// The routing a label shows for the waybill: its branch as origin, the receiver's city
        /// and district as the sort mark, the receiver's province as the package centre.
        /// </summary>
        public static JObject Routing(CainiaoWaybill waybill)
        {
            var address = waybill.Recipient == null ? new JObject() : waybill.Recipient["address"] as JObject ?? new JObject();
            var province = (string)address["province"] ?? "";
            var city = (string)address["city"] ?? "";
            var district = (string)address["district"] ?? "";
            var branch = waybill.Subscription;
            var branchCode = branch == null ? "" : branch.BranchCode;
            return new JObject
            {
                { "origin", new JObject { { "code", branchCode }, { "name", branch == null ? "" : branch.BranchName } } },
                { "sortation", new JObject { { "name", (city + " " + district).Trim() } } },
                { "consolidation", new JObject { { "code", waybill.CpCode + "-" + province }, { "name", province + "集包中心" } } },
                { "routeCode", branchCode + "-" + city }
            };
        }

        /// <summary>
        /// The label content of a waybill: number, sender, recipient, routing and the services
        /// asked for (a JSON object text, as logistics_services carries it).
        /// </summary>
        public static JObject LabelData(CainiaoWaybill waybill, string services)
        {
            JToken serviceObject = new JObject();
            if (!string.IsNullOrWhiteSpace(services))
            {
                try
                {
                    serviceObject = JToken.Parse(services);
                }
                catch (JsonException)
                {
                    throw new CainiaoError("INVALID_LOGISTICS_SERVICES", "增值服务格式错误");
                }
            }
            return new JObject
            {
                { "waybillCode", waybill.Code },
                { "sender", waybill.Sender ?? new JObject() },
                { "recipient", waybill.Recipient ?? new JObject() },
                { "routingInfo", Routing(waybill) },
                { "shippingOption", new JObject { { "code", "STANDARD_EXPRESS" }, { "title", "标准快递" }, { "services", serviceObject } } }
            };
        }

        /// <summary>
        /// The print data of the TOP cloud-print form: the label content sealed (base64) with its
        /// md5 signature, the template url and the data version.
        /// </summary>
        public static string SealedPrintData(JObject label, string templateUrl)
        {
            var encrypted = Convert.ToBase64String(Encoding.UTF8.GetBytes(label.ToString(Formatting.None)));
            return new JObject
            {
                { "encryptedData", encrypted },
                { "signature", Cryp.GetMd5String(encrypted).ToLowerInvariant() },
                { "templateURL", templateUrl },
                { "ver", "waybill_print_secret_version_1" }
            }.ToString(Formatting.None);
        }
    }

    public class CainiaoCourier
    {
        [JsonProperty("cp_code")]
        public string CpCode { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("prefix")]
        public string Prefix { get; set; }
        [JsonProperty("first")]
        public long First { get; set; }
        [JsonProperty("last")]
        public long Last { get; set; }
        [JsonProperty("unreachable")]
        public List<string> Unreachable { get; set; }

        private long? _next;

        /// <summary>The next number of the range to give out.</summary>
        [JsonIgnore]
        public long Next
        {
            get { return _next ?? First; }
            set { _next = value; }
        }

        public bool Reaches(string province, string city)
        {
            return Unreachable == null || !Unreachable.Any(u => u == province || u == province + "/" + city);
        }
    }

    public class CainiaoSubscription
    {
        [JsonProperty("seller_nick")]
        public string SellerNick { get; set; }
        [JsonProperty("cp_code")]
        public string CpCode { get; set; }
        [JsonProperty("cp_type")]
        public int CpType { get; set; }
        [JsonProperty("branch_code")]
        public string BranchCode { get; set; }
        [JsonProperty("branch_name")]
        public string BranchName { get; set; }
        [JsonProperty("quantity")]
        public long Quantity { get; set; }
        [JsonProperty("allocated_quantity")]
        public long AllocatedQuantity { get; set; }
        [JsonProperty("cancel_quantity")]
        public long CancelQuantity { get; set; }
        [JsonProperty("print_quantity")]
        public long PrintQuantity { get; set; }
        [JsonProperty("shipp_address")]
        public JObject ShippAddress { get; set; }
    }

    /// <summary>
    /// A waybill number given out: to whom, from which subscription, for which objects and trades;
    /// Cancelled once given back.
    /// </summary>
    public class CainiaoWaybill
    {
        public string Code { get; set; }
        public string CpCode { get; set; }
        public string SellerNick { get; set; }
        public CainiaoSubscription Subscription { get; set; }
        public string ObjectId { get; set; }
        public List<string> TradeOrders { get; set; }
        public JObject Sender { get; set; }
        public JObject Recipient { get; set; }
        public string PrintData { get; set; }
        public bool Cancelled { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary>
    /// A GuoGuo door-to-door pickup order and its status (CREATED, then CANCELLED when cancelled).
    /// </summary>
    public class CainiaoPickupOrder
    {
        public long TdOrderId { get; set; }
        public string SellerNick { get; set; }
        public string PackageId { get; set; }
        public string CpCode { get; set; }
        public string MailNo { get; set; }
        public string PrintData { get; set; }
        public long Price { get; set; }
        public string Status { get; set; }
        public string ReasonDesc { get; set; }
        public JObject Sender { get; set; }
        public JObject Receiver { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
    }

    /// <summary>
    /// A refusal of the Cainiao service, which each door answers in its own error form.
    /// </summary>
    public class CainiaoError : Exception
    {
        public CainiaoError(string code, string message)
            : base(message)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }
}
