// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Domain
{
    /// <summary>
    /// A trade (taobao.trade.fullinfo.get / taobao.trade.get / taobao.trades.sold.get): its state,
    /// times, buyer, receiver, the seller's memo and flag, and its order lines. The times are the
    /// gateway's text (yyyy-MM-dd HH:mm:ss), the amounts its decimal text.
    /// </summary>
    public class Trade
    {
        public long Tid { get; set; }

        public string Status { get; set; }

        public string Type { get; set; }

        public string Created { get; set; }

        public string Modified { get; set; }

        public string PayTime { get; set; }

        public string ConsignTime { get; set; }

        public string Payment { get; set; }

        public string PostFee { get; set; }

        public string Oaid { get; set; }

        public string BuyerNick { get; set; }

        public string BuyerEmail { get; set; }

        public string BuyerMessage { get; set; }

        public string SellerMemo { get; set; }

        public long SellerFlag { get; set; }

        public string ReceiverName { get; set; }

        public string ReceiverMobile { get; set; }

        public string ReceiverPhone { get; set; }

        public string ReceiverState { get; set; }

        public string ReceiverCity { get; set; }

        public string ReceiverDistrict { get; set; }

        public string ReceiverTown { get; set; }

        public string ReceiverAddress { get; set; }

        public string ReceiverZip { get; set; }

        public List<Order> Orders { get; set; }
    }
}
