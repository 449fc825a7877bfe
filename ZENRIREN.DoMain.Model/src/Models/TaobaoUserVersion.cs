using System;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// This is the seller's subscription version record. Its times are stored as long numbers, not
    /// DateTime.
    /// </summary>
    public class TaobaoUserVersion
    {
        /// <summary>
        /// 卖家ID
        /// </summary>
        public long SellerId { get; set; }

        /// <summary>
        /// 卖家昵称
        /// </summary>
        public string SellerNick { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public int Version { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public long ExpireTime { get; set; }

        public long UpdateTime { get; set; }

    }
}
