namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 拼多多订单 (order_list / order_info item); receiver fields may be encrypted.
    /// </summary>
    public class PddTrade
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_sn { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public string receiver_name { get; set; }

        /// <summary>
        /// 收件人电话
        /// </summary>
        public string receiver_phone { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 街道
        /// </summary>
        public string street { get; set; }
    }
}
