// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.fenxiao.orders.get: Gets distribution purchase orders by id or by time.
    /// </summary>
    public class FenxiaoOrdersGetRequest : BaseTopRequest<FenxiaoOrdersGetResponse>
    {
        public string Fields { get; set; }

        public long? PurchaseOrderId { get; set; }

        public string Status { get; set; }

        public string TimeType { get; set; }

        public DateTime? StartCreated { get; set; }

        public DateTime? EndCreated { get; set; }

        public int? PageNo { get; set; }

        public int? PageSize { get; set; }

        public override string GetApiName()
        {
            return "taobao.fenxiao.orders.get";
        }
    }
}
