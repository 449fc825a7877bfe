using System;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 店铺会话信息
    /// </summary>
    public class SellerSession
    {
        /// <summary>
        /// Session key of the shop record.
        /// </summary>
        public string Guid { get; set; }
        /// <summary>
        /// 店铺账号
        /// </summary>
        public string SellerNick { get; set; }
        /// <summary>
        /// SessionId
        /// </summary>
        public Int64 SessionId { get; set; }
        /// <summary>
        /// 店铺会话ID
        /// </summary>
        public Int64 ShopId { get; set; }
        /// <summary>
        /// AccessToken and ExpiresIn are raw strings kept next to the separate Token and
        /// TokenExpired pair.
        /// </summary>
        public string AccessToken { get; set; }
        public string ExpiresIn { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public Int64 UserId { get; set; }
        /// <summary>
        /// 凭证token
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 失效时间
        /// </summary>
        public DateTime TokenExpired { get; set; }
        /// <summary>
        /// 失效过期时间
        /// </summary>
        public long TokenExpiredLong { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string SubTaobaoUserNick { get; set; }
        /// <summary>
        /// 店铺Id
        /// </summary>
        public int SellerId { get; set; }
    }
}
