namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 有赞订单信息
    /// </summary>
    public class YouZanOrderInfo
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string tid { get; set; }

        /// <summary>
        /// 订单状态 (WAIT_BUYER_PAY, WAIT_SELLER_SEND_GOODS ...)
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 创建时间、支付时间、发货时间 (yyyy-MM-dd HH:mm:ss)
        /// </summary>
        public string created { get; set; }

        public string pay_time { get; set; }

        public string consign_time { get; set; }
    }

    /// <summary>
    /// 有赞收货地址
    /// </summary>
    public class YouZanAddressInfo
    {
        public string receiver_name { get; set; }

        public string receiver_tel { get; set; }

        public string delivery_province { get; set; }

        public string delivery_city { get; set; }

        public string delivery_district { get; set; }

        public string delivery_address { get; set; }
    }
}
