/*
 * Base of the Pdd reply types here. Each derived reply inherits ErrorResponse, bound to the
 * error_response key.
 */
using Newtonsoft.Json;
#pragma warning disable 1591

namespace ZENRIREN.DoMain.Model.Pdd
{
    public abstract class PddResponse
    {
        [JsonProperty("error_response")]
        public ErrorResponse ErrorResponse { get; set; }
    }

    public class ErrorResponse
    {
        [JsonProperty("error_msg")]
        public string ErrorMessage { get; set; }

        [JsonProperty("sub_msg")]
        public string SubMsg { get; set; }

        /// <summary>
        /// SubCode is typed object, so any JSON value type is accepted, while ErrorCode must be an
        /// integer.
        /// </summary>
        [JsonProperty("sub_code")]
        public object SubCode { get; set; }

        [JsonProperty("error_code")]
        public int ErrorCode { get; set; }

        [JsonProperty("request_id")]
        public string RequestId { get; set; }
    }
}
