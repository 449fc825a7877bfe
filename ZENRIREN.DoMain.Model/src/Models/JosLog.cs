/*
 * Defines log records serialized with Newtonsoft.Json: a shared base with user, device, app and
 * timestamp fields, extended by a login-upload record and an order-upload record. JsonProperty
 * attributes fix most keys, so renaming those C# properties leaves the JSON unchanged.
 */
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Models
{
    public class JosLogBase
    {
        /// <summary>
        /// LogType and the members of IsvUploadOrderInfoLog have no attribute. Their JSON key is
        /// therefore the C# property name, which changes if the property is renamed.
        /// </summary>
        public LogType LogType { get; set; }
        [JsonProperty("user_ip")]
        public string UserIp { get; set; }
        [JsonProperty("app_name")]
        public string AppName { get; set; }
        [JsonProperty("josAppKey")]
        public string JosAppKey { get; set; }
        [JsonProperty("jd_id")]
        public string JdId { get; set; }
        [JsonProperty("device_id")]
        public string DeviceId { get; set; }
        [JsonProperty("user_id")]
        public string UserId { get; set; }
        [JsonProperty("time_stamp")]
        public long TimeStamp { get; set; }
    }

    public class UploadLoginLog:JosLogBase
    {
        [JsonProperty("message")]
        public string Message { get; set; }
        [JsonProperty("result")]
        public int Result { get; set; }
    }
    public class IsvUploadOrderInfoLog:JosLogBase
    {
        public string OrderList { get; set; }

        public Operation Operation { get; set; }
        public string Url { get; set; }
    }
}
