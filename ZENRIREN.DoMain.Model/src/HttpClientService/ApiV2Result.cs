using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// Reply envelope of the V2 (wdwd_v2) server: Rsp is "succ" or "fail", Res the result code
    /// (1000 means success) and Data the payload, or the error text when Rsp is "fail".
    /// </summary>
    public class ApiV2Result
    {
        [JsonProperty("rsp")]
        public string Rsp { get; set; }

        [JsonProperty("res")]
        public int Res { get; set; }

        [JsonProperty("data")]
        public string Data { get; set; }
    }
}
