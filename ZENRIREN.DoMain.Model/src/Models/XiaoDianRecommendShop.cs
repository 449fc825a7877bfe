/*
 * Describes a shipping option read from JSON as a code, a title and a services block of optional
 * entries. Each service entry is bound to a hyphenated JSON key.
 */
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Models
{
    public class services
    {
        /// <summary>
        /// The attributes are needed because keys such as SVC-COD contain hyphens, which C# names
        /// cannot. Without them Json.NET would look for SVC_COD, find no match, and leave the
        /// property null.
        /// </summary>
        [JsonProperty("SVC-COD")]
        public SVC_COD SVC_COD { get; set; }
        
        [JsonProperty("SVC-PROMISE-DELIVERY")]
        public SVCPROMISEDELIVERY SVCPROMISEDELIVERY { get; set; }
        
        [JsonProperty("TIMED-DELIVERY")]
        public TIMED_DELIVERY TIMED_DELIVERY { get; set; }
        
        [JsonProperty("PAYMENT-TYPE")]
        public PAYMENT_TYPE PAYMENT_TYPE { get; set; }
        
        [JsonProperty("SVC-INSURE")]
        public SVC_INSURE SVC_INSURE { get; set; }
        
        [JsonProperty("DELIVERY-HEAVY")]
        public DELIVERY_HEAVY DELIVERY_HEAVY { get; set; }
        
        [JsonProperty("SVC-PRIOR-DELIVERY")]
        public SVC_PRIOR_DELIVERY SVC_PRIOR_DELIVERY { get; set; }
        
        [JsonProperty("SVC-VIP")]
        public SVC_VIP SVC_VIP { get; set; }
        
        [JsonProperty("SVC-RECEIVER-PAY")]
        public SVC_RECEIVER_PAY SVC_RECEIVER_PAY { get; set; }
        
        [JsonProperty("PROMISED-DELIVERY")]
        public PROMISED_DELIVERY PROMISED_DELIVERY { get; set; }
    }
    public class SVCPROMISEDELIVERY
    {
        /// <summary>
        /// Maps the hyphenated promise-type key inside the SVC-PROMISE-DELIVERY entry the same way.
        /// </summary>
        [JsonProperty("promise-type")]
        public string promise_type { get; set; }


    }
    /// <summary>
    /// 小店配送方式详细信息类
    /// </summary>
    public class Shippingoption
    {
        /// <summary>
        /// With no attributes, these lower-case names bind to JSON keys of the same spelling.
        /// </summary>
        public string code { get; set; }
        public string title { get; set; }
        public services services { get; set; }
    }
}
