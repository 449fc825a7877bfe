// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// A dealer requisition order (taobao.fenxiao.dealer.requisitionorder.query).
    /// </summary>
    public class DealerOrder
    {
        public long DealerOrderId { get; set; }

        public string OrderStatus { get; set; }

        public Receiver Receiver { get; set; }
    }
}
