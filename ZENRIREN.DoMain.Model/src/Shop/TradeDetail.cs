namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 订单详细地址 (table tradedetail): the receiver of a trade, keyed by TradeId.
    /// </summary>
    public class TradeDetail
    {
        public long TradeId { get; set; }

        public string ReceiverName { get; set; }

        public string ReceiverPhone { get; set; }

        public string ReceiverMobile { get; set; }

        public string ReceiverState { get; set; }

        public string ReceiverCity { get; set; }

        public string ReceiverDistrict { get; set; }

        public string ReceiverAddress { get; set; }
    }
}
