namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 有赞订单信息
    /// </summary>
    public class YouZanOrderInfo
    {
        /// <summary>
        /// 订单状态 (WAIT_BUYER_PAY, WAIT_SELLER_SEND_GOODS ...)
        /// </summary>
        public string status { get; set; }
    }

    /// <summary>
    /// 有赞收货地址
    /// </summary>
    public class YouZanAddressInfo
    {
    }
}
