/*
 * Plain property classes that mirror a nested waybill payload for Json.NET. DillData wraps a
 * CaiNiaoData under Data. CaiNiaoData groups the recipient, sender, routing and shipping-option
 * objects with the waybill code, and Routinginfo nests consolidation, origin and sortation
 * name/code objects beside a route code.
 */
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Models
{
    public class CaiNiaoData
    {
        public Recipient recipient { get; set; }
        public Routinginfo routingInfo { get; set; }
        public Sender sender { get; set; }
        public Shippingoption shippingOption { get; set; }
        public string waybillCode { get; set; }
    }
    public class Routinginfo
    {
        public Consolidation consolidation { get; set; }
        public Origin origin { get; set; }
        public Sortation sortation { get; set; }
        public string routeCode { get; set; }
    }
    public class Consolidation
    {

        public string code { get; set; }
        public string name { get; set; }
    }
    public class Origin
    {
        public string code { get; set; }
        public string name { get; set; }
    }
    public class Sortation
    {
        public string name { get; set; }
    }
    /// <summary>
    /// SVC_COD, TIMED_DELIVERY, PAYMENT_TYPE, SVC_INSURE and SVC_RECEIVER_PAY each wrap a single
    /// string value; the upper-case names are used as they stand.
    /// </summary>
    public class SVC_COD
    {
        public string value { get; set; }
    }
    public class TIMED_DELIVERY
    {
        public string value { get; set; }
    }
    public class PAYMENT_TYPE
    {
        public string value { get; set; }
    }
    public class SVC_INSURE
    {
        public string value { get; set; }
    }
    /// <summary>
    /// DELIVERY_HEAVY, SVC_PRIOR_DELIVERY and SVC_VIP declare no members, so an instance records
    /// only that the object was present.
    /// </summary>
    public class DELIVERY_HEAVY
    {
    }
    public class SVC_PRIOR_DELIVERY
    {
    }
    public class SVC_VIP
    {
    }
    public class SVC_RECEIVER_PAY
    {
        public string value { get; set; }
    }
    public class PROMISED_DELIVERY
    {
        /// <summary>
        /// The attribute names the same key Json.NET already derives from the property name, so the
        /// mapping is unchanged.
        /// </summary>
        [JsonProperty("value")]
        public string value { get; set; }
    }
    public class DillData
    {

        public CaiNiaoData Data { get; set; }

    }
}
