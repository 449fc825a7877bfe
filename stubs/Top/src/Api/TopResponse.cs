// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Newtonsoft.Json;

namespace Top.Api
{
    /// <summary>
    /// Base of the reply classes. The error fields come from the gateway's "error_response"
    /// (code, msg, sub_code, sub_msg); Body keeps the raw reply text.
    /// </summary>
    public abstract class TopResponse
    {
        [JsonIgnore]
        public string ErrCode { get; set; }

        [JsonIgnore]
        public string ErrMsg { get; set; }

        [JsonIgnore]
        public string SubErrCode { get; set; }

        [JsonIgnore]
        public string SubErrMsg { get; set; }

        /// <summary>The gateway's request_id of this call.</summary>
        public string RequestId { get; set; }

        [JsonIgnore]
        public string Body { get; set; }

        [JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(ErrCode) || !string.IsNullOrEmpty(SubErrCode); }
        }
    }
}
