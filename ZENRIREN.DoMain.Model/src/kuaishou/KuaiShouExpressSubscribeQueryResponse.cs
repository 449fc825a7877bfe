/*
 * Receives a site's subscriptions. Each KuaiShouSubscribeDto names the carrier, site and
 * settlement account, gives available, allocated and cancelled quantities as longs, and lists
 * sender addresses. NetSiteCode and SettleAccount share names with fields of a waybill issuing
 * entry.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 网点查询产品订阅信息 响应
    /// </summary>
    public class KuaiShouExpressSubscribeQueryResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public List<KuaiShouSubscribeDto> Data { get; set; }
    }

    /// <summary>
    /// 网点订阅数据
    /// </summary>
    public class KuaiShouSubscribeDto
    {
        [JsonProperty("expressCompanyCode")]
        public string ExpressCompanyCode { get; set; }

        [JsonProperty("netSiteCode")]
        public string NetSiteCode { get; set; }

        [JsonProperty("netSiteName")]
        public string NetSiteName { get; set; }

        [JsonProperty("settleAccount")]
        public string SettleAccount { get; set; }

        [JsonProperty("availableQuantity")]
        public long AvailableQuantity { get; set; }

        [JsonProperty("allocatedQuantity")]
        public long AllocatedQuantity { get; set; }

        [JsonProperty("cancelQuantity")]
        public long CancelQuantity { get; set; }

        /// <summary>
        /// Held as a list here, while a waybill issuing entry takes a single sender address, so one
        /// address is picked per request.
        /// </summary>
        [JsonProperty("senderAddress")]
        public List<KuaiShouAddressDto> SenderAddress { get; set; }
    }
}
