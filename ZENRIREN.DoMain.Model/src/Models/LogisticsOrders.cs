using System;

namespace ZENRIREN.DoMain.Model.Models
{
    public class LogisticsOrders
    {
        /// <summary>
        /// 交易单号
        /// </summary>
        public Int64 Tid { get; set; }

        /// <summary>
        /// 管易颜色编号
        /// </summary>
        public int Shopid { get; set; }

        /// <summary>
        /// 物流公司
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string Sid { get; set; }

        /// <summary>
        /// 发货时间
        /// </summary>
        public Int64 ConsignTime { get; set; }
    }


}
