// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using Newtonsoft.Json;

namespace JdSdk
{
    /// <summary>
    /// Base of every JD reply. The gateway's error object ("error_response") carries code, zh_desc
    /// and en_desc; a successful reply carries code "0" in its method object.
    /// </summary>
    public abstract class JdResponse
    {
        [JsonProperty("code")]
        public string ErrCode { get; set; }

        [JsonProperty("en_desc")]
        public string ErrMsg { get; set; }

        [JsonProperty("zh_desc")]
        public string ZhErrMsg { get; set; }

        /// <summary>The raw reply body as the gateway sent it.</summary>
        [JsonIgnore]
        public string Body { get; set; }

        /// <summary>True when the reply carries an error code other than "0".</summary>
        [JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(ErrCode) && ErrCode != "0"; }
        }
    }
}
