// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.pickup.business.order.batchcancel: Cancels pickup orders.
    /// </summary>
    public class CainiaoPickupBusinessOrderBatchcancelRequest : BaseTopRequest<CainiaoPickupBusinessOrderBatchcancelResponse>
    {
        public List<CancelOrderRequestDomain> CancelOrderRequestList_ { get; set; }

        public override string GetApiName()
        {
            return "cainiao.pickup.business.order.batchcancel";
        }

        /// <summary>
        /// One pickup order to cancel and why.
        /// </summary>
        public class CancelOrderRequestDomain
        {
            public long? TdOrderId { get; set; }

            public string ReasonCode { get; set; }

            public string ReasonDesc { get; set; }
        }
    }
}
