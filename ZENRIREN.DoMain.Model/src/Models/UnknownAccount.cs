using Newtonsoft.Json;
using System;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 未知授权类型类
    /// </summary>
    [Serializable]
    public class UnknownAccount
    {
        /// <summary>
        /// This type is Serializable and holds a token and a password, so copies of it carry those
        /// values too.
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>
        /// 淘宝卖家ID
        /// </summary>
        [JsonProperty("accountId")]
        public long AccountId { get; set; }

        /// <summary>
        /// 授权密码
        /// </summary>
        [JsonProperty("password")]
        public string Password { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        [JsonProperty("created")]
        public long Created { get; set; }

        /// <summary>
        /// 应该是授权时的qrcode
        /// </summary>
        [JsonProperty("license")]
        public string License { get; set; }

        /// <summary>
        /// 未知但可能是账户类型
        /// </summary>
        [JsonProperty("accountType")]
        public int AccountType { get; set; }

        /// <summary>
        /// 授权账户手机号（试用账号为null）
        /// </summary>
        [JsonProperty("mobile")]
        public string Mobile { get; set; }
    }
}
