// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// A trade (taobao.trade.fullinfo.get / taobao.trade.get).
    /// </summary>
    public class Trade
    {
        public long Tid { get; set; }

        public string Oaid { get; set; }

        public string BuyerNick { get; set; }

        public string BuyerEmail { get; set; }

        public string ReceiverName { get; set; }

        public string ReceiverMobile { get; set; }

        public string ReceiverPhone { get; set; }

        public string ReceiverAddress { get; set; }
    }
}
