/*
 * IsSuccess is read from a top-level is_success key, next to the inherited error_response.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddlogisticsOnlineSendResponse : PddResponse
    {
        /// <summary>
        /// 发货成功
        /// </summary>
        [JsonProperty("is_success")]
        public bool IsSuccess { get; set; }
    }
}
