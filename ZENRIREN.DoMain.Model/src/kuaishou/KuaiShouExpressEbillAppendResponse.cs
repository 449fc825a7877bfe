/*
 * Receives the append result in the same per-order KuaiShouGetEbillOrderResponse shape that
 * waybill issuing returns.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 电子面单 - 一单多件申请 响应
    /// </summary>
    public class KuaiShouExpressEbillAppendResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public List<KuaiShouGetEbillOrderResponse> Data { get; set; }
    }
}
