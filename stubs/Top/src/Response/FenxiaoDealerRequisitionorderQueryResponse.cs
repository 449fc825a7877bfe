// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Domain;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.fenxiao.dealer.requisitionorder.query.
    /// </summary>
    public class FenxiaoDealerRequisitionorderQueryResponse : TopResponse
    {
        public List<DealerOrder> DealerOrders { get; set; }
    }
}
