/*
 * Receives issued waybills at two levels. The outer KuaiShouResponse fields report the call, and
 * Data holds one KuaiShouGetEbillOrderResponse per submitted order. Each of those has its own
 * BaseResponse and a list of waybill records carrying waybill and package codes, print data,
 * signature, key, version, template URL and trade order code.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 电子面单 - 电子面单申请 响应
    /// </summary>
    public class KuaiShouExpressEbillGetResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public List<KuaiShouGetEbillOrderResponse> Data { get; set; }
    }

    /// <summary>
    /// 电子面单订单响应
    /// </summary>
    public class KuaiShouGetEbillOrderResponse
    {
        [JsonProperty("data")]
        public List<KuaiShouGetEbillOrderDto> Data { get; set; }

        /// <summary>
        /// Holds the outcome for this one order, separate from the outer response status. Each
        /// entry is therefore checked through Success or Result on its own before its Data is used.
        /// </summary>
        [JsonProperty("baseResponse")]
        public KuaiShouEbillBaseResponse BaseResponse { get; set; }

        [JsonProperty("requestId")]
        public string RequestId { get; set; }
    }

    /// <summary>
    /// 面单数据
    /// </summary>
    public class KuaiShouGetEbillOrderDto
    {
        [JsonProperty("waybillCode")]
        public string WaybillCode { get; set; }

        [JsonProperty("waybillPackageCode")]
        public string WaybillPackageCode { get; set; }

        [JsonProperty("printData")]
        public string PrintData { get; set; }

        [JsonProperty("signature")]
        public string Signature { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("templateUrl")]
        public string TemplateUrl { get; set; }

        [JsonProperty("tradeOrderCode")]
        public string TradeOrderCode { get; set; }
    }

    /// <summary>
    /// 基础响应
    /// </summary>
    public class KuaiShouEbillBaseResponse
    {
        [JsonProperty("result")]
        public int Result { get; set; }

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
