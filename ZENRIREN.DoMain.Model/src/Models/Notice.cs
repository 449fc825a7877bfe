/*
 * Notice record whose times are kept as strings, whose NoticeType takes a NoticesType value, and
 * whose TradeNoList links it to order numbers.
 */
using System;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// Lets runtime serialization handle Notice, so any field type added here must be serializable
    /// too.
    /// </summary>
    [Serializable]
    public class Notice
    {
        public Int64 NoticeId { get; set; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public string CreateTime { get; set; }

        public string NoticeTime { get; set; }

        public NoticesType NoticeType { get; set; }

        public string ExpiredTime { get; set; }

        public string Link { get; set; }

        /// <summary>
        /// 是否是服务器发布的信息
        /// </summary>
        public bool IsServerNotice { get; set; }

        /// <summary>
        /// 对应订单编号列表
        /// </summary>
        public List<string> TradeNoList { get; set; }

        public bool IsShowImg { get; set; }
    }
}
