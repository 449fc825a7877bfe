/*
 * Receives the updated waybill records in the same per-order shape that waybill issuing uses.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 电子面单 - 修改面单 响应
    /// </summary>
    public class KuaiShouExpressEbillUpdateResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public List<KuaiShouGetEbillOrderResponse> Data { get; set; }
    }
}
