// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// A Tmall reshipping dispute (tmall.reshipping.*): its id, the order it belongs to
    /// (bizorder_id), its state, and once the seller ships again the courier and waybill number.
    /// </summary>
    public class ReshippingDispute
    {
        public long DisputeId { get; set; }

        public long BizorderId { get; set; }

        public string Status { get; set; }

        public string Title { get; set; }

        public long Num { get; set; }

        public string BuyerNick { get; set; }

        public string Reason { get; set; }

        public string Created { get; set; }

        public string Modified { get; set; }

        public string SellerLogisticNo { get; set; }

        public string SellerLogisticName { get; set; }
    }
}
