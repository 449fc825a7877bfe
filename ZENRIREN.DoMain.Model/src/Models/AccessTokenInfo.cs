using System;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// ExpiresIn is a count of seconds held as a string and must be parsed before any arithmetic.
    /// </summary>
    public class AccessTokenInfo
    {
        /// <summary>
        /// 会话SessionId
        /// </summary>
        public Int64 SessionId { get; set; }

        /// <summary>
        /// 访问令牌
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// 访问令牌失效时间
        /// </summary>
        public string R2ExpiresTime { get; set; }

        /// <summary>
        /// AccessToken的有效周期,单位秒。
        /// </summary>
        public string ExpiresIn { get; set; }

        /// <summary>
        /// 授权用户等同于SessionId
        /// </summary>
        public Int64 UserId { get; set; }

        /// <summary>
        /// SellerId is Int64 here but int in SellerSession, so copying it across narrows the value.
        /// </summary>
        public Int64 SellerId { get; set; }

        public string SubTaobaoUserNick { get; set; }


    }
}
