using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// The vendor server's reply envelope. Result tells whether the call succeeded; on failure
    /// Code and Msg say why. Data is the payload, for the PostString family a confused string
    /// that the caller decodes with ConfusionHelper.UnConfusion (or reads with Deserialize).
    /// </summary>
    public class ApiResult<T>
    {
        [JsonProperty("result")]
        public bool Result { get; set; }

        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("msg")]
        public string Msg { get; set; }

        [JsonProperty("data")]
        public T Data { get; set; }
    }
}
