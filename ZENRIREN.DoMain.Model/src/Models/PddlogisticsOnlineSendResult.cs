/*
 * Reads the logistics_online_send_response envelope, whose is_success and request_id keys
 * JsonProperty maps to IsSuccess and Requestid.
 */
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 拼多多在途上报
    /// </summary>
    public class PddlogisticsOnlineSendResult
    {
        [JsonProperty("logistics_online_send_response")]
        public PddlogisticsOnlineSendResponse PddlogisticsOnlineSendResponse { get; set; }
    }

    public class PddlogisticsOnlineSendResponse
    {
        /// <summary>
        /// Defaults to false when the key is absent.
        /// </summary>
        [JsonProperty("is_success")]
        public bool IsSuccess { get; set; }

        [JsonProperty("request_id")]
        public string Requestid { get; set; }
    }
}
