/*
 * Generic envelope for Douyin replies: code, sub_code and sub_msg bind by name, while err_no,
 * message and data are mapped explicitly, with data typed by T.
 */
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinResponse<T>
    {
        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }

        [JsonProperty("err_no")]
        public int ErrNo { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public T Data { get; set; }
    }
}
