/*
 * Holds the Yunqi login result that Json.NET reads: access and refresh tokens with their
 * lifetimes, a session id, the account's Data profile and the expiry-check result in
 * MatrixBeOverdue. IsVip is computed rather than stored and is true for one exact goods code only.
 * AccountNode and IsOverdue have no JsonProperty attribute; under default Json.NET settings they
 * still bind to keys of the same name.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Model.Models
{
    public class YunQiInfo
    {
        /// <summary>
        /// 是否超级云旗
        /// </summary>
        public bool IsVip
        {
            get
            {
                // Any missing link, whether no expiry result, no data or a blank goods code,
                // yields false rather than throwing.
                if (this.MatrixBeOverdue == null ||
                    this.MatrixBeOverdue.Data == null) return false;
                if (string.IsNullOrWhiteSpace(this.MatrixBeOverdue.Data.GoodsCode)) return false;
                // string.Equals is ordinal and case-sensitive: "goods_4729" matches, but
                // "GOODS_4729" or a value with spaces around it does not.
                return this.MatrixBeOverdue.Data.GoodsCode.Equals("goods_4729");  //trade_api  trade 1000  新超云基础订购 goods_1814 trade 500  超云基础订购 goods_4729
            }
        }

        /// <summary>
        /// 当前帐户节点
        /// </summary>
        public AccountNode AccountNode { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
        [JsonProperty("data")]
        public Data Data { get; set; }
        /// <summary>
        /// ExpiresIn is a long but RefreshExpires is an int, so a refresh value beyond int range
        /// makes deserialization fail.
        /// </summary>
        [JsonProperty("expires_in")]
        public long ExpiresIn { get; set; }
        [JsonProperty("refresh_expires")]
        public int RefreshExpires { get; set; }
        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
        [JsonProperty("session_id")]
        public string SessionId { get; set; }

        /// <summary>
        /// 云旗是否过期
        /// </summary>
        public bool IsOverdue { get; set; }

        /// <summary>
        /// 授权过期时间实体
        /// </summary>
        [JsonProperty("matrixBeOverdue")]
        public MatrixBeOverdue MatrixBeOverdue { get; set; }
    }

    public class Data
    {
        [JsonProperty("@id")]
        public string Id { get; set; }
        [JsonProperty("domain")]
        public string Domain { get; set; }
        [JsonProperty("eid")]
        public string Eid { get; set; }
        [JsonProperty("gender")]
        public string Gender { get; set; }
        /// <summary>
        /// IsMaster and Locked stay strings, so their flag values arrive unparsed.
        /// </summary>
        [JsonProperty("ismaster")]
        public string IsMaster { get; set; }
        [JsonProperty("last_login")]
        public string LastLogin { get; set; }
        [JsonProperty("locked")]
        public string Locked { get; set; }
        [JsonProperty("loginname")]
        public string LoginName { get; set; }
        [JsonProperty("passport_uid")]
        public string PassportUid { get; set; }
        [JsonProperty("realName")]
        public string RealName { get; set; }
        [JsonProperty("shopexid")]
        public string ShopexId { get; set; }
        [JsonProperty("tid")]
        public string Tid { get; set; }
        [JsonProperty("username")]
        public string UserName { get; set; }
        [JsonProperty("uuid")]
        public string Uuid { get; set; }
    }
}
