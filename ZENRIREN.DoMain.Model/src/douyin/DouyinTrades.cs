/*
 * Order-list page of count, list and total, inheriting the status envelope whose data field is
 * typed as this same class.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouyinTrades : DouYinResponse<DouyinTrades>
    {
        /// <summary>
        /// 该返回条目编号
        /// </summary>
        public int count { get; set; }
        public List<ListItem> list { get; set; }
        /// <summary>
        /// 总条目个数
        /// </summary>
        public int total { get; set; }
    }
}
