/*
 * Builds the POST request that issues electronic waybills. GetParameters places the whole list of
 * KuaiShouGetEbillOrderRequest entries under the single key getEbillOrderRequest, so one call can
 * cover several orders. Each entry holds merchant, trade order and package ids, carrier, site and
 * settlement account, sender and receiver address and contact, the item list and the template
 * choice.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 电子面单 - 电子面单申请 请求
    /// </summary>
    public class KuaiShouExpressEbillGetRequest : KuaiShouRequestBase
    {
        public override string Method => "open.express.ebill.get";

        public override string HttpMethod => "POST";

        /// <summary>
        /// 电子面单订单请求列表
        /// </summary>
        public List<KuaiShouGetEbillOrderRequest> GetEbillOrderRequest { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            // The list object itself goes into the dictionary, so each entry's JSON shape depends
            // on how the parameters are later serialized. With Json.NET, the JsonProperty names
            // below apply.
            return new Dictionary<string, object>
            {
                ["getEbillOrderRequest"] = GetEbillOrderRequest
            };
        }
    }

    /// <summary>
    /// 电子面单订单请求
    /// </summary>
    public class KuaiShouGetEbillOrderRequest
    {
        /// <summary>
        /// Response entries carry a requestId field of the same name, which lets replies be paired
        /// with these entries.
        /// </summary>
        [JsonProperty("requestId")]
        public string RequestId { get; set; }

        [JsonProperty("merchantCode")]
        public string MerchantCode { get; set; }

        [JsonProperty("merchantName")]
        public string MerchantName { get; set; }

        [JsonProperty("tradeOrderCode")]
        public string TradeOrderCode { get; set; }

        [JsonProperty("packageCode")]
        public string PackageCode { get; set; }

        [JsonProperty("orderChannel")]
        public string OrderChannel { get; set; }

        /// <summary>
        /// Non-nullable, so an unset count is sent as 0.
        /// </summary>
        [JsonProperty("totalPackageQuantity")]
        public long TotalPackageQuantity { get; set; }

        /// <summary>
        /// Only this member is left out of Json.NET output when null; other unset strings and
        /// objects are written as null.
        /// </summary>
        [JsonProperty("payMethod", NullValueHandling = NullValueHandling.Ignore)]
        public int? PayMethod { get; set; }

        [JsonProperty("expressCompanyCode")]
        public string ExpressCompanyCode { get; set; }

        [JsonProperty("netSiteCode")]
        public string NetSiteCode { get; set; }

        [JsonProperty("settleAccount")]
        public string SettleAccount { get; set; }

        [JsonProperty("senderAddress")]
        public KuaiShouAddressDto SenderAddress { get; set; }

        [JsonProperty("senderContract")]
        public KuaiShouContractDto SenderContract { get; set; }

        [JsonProperty("receiverAddress")]
        public KuaiShouAddressDto ReceiverAddress { get; set; }

        [JsonProperty("receiverContract")]
        public KuaiShouContractDto ReceiverContract { get; set; }

        [JsonProperty("itemList")]
        public List<KuaiShouItemDto> ItemList { get; set; }

        [JsonProperty("standardTemplateCode")]
        public string StandardTemplateCode { get; set; }

        [JsonProperty("templateUrl")]
        public string TemplateUrl { get; set; }

        [JsonProperty("tradeOrderRemark")]
        public string TradeOrderRemark { get; set; }

        [JsonProperty("extData")]
        public string ExtData { get; set; }
    }
}
