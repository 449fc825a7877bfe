// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.fenxiao.dealer.requisitionorder.query: Gets dealer requisition orders by id.
    /// </summary>
    public class FenxiaoDealerRequisitionorderQueryRequest : BaseTopRequest<FenxiaoDealerRequisitionorderQueryResponse>
    {
        public string DealerOrderIds { get; set; }

        public string Fields { get; set; }

        public override string GetApiName()
        {
            return "taobao.fenxiao.dealer.requisitionorder.query";
        }
    }
}
