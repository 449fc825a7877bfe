// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Pac.Api.Dataobject.Response.TMS_WAYBILL_SUBSCRIPTION_QUERY
{
    /// <summary>
    /// Reply of TMS_WAYBILL_SUBSCRIPTION_QUERY.
    /// </summary>
    public class TmsWaybillSubscriptionQueryResponse : PacResponse
    {
        public List<WaybillApplySubscriptionInfo> waybillApplySubscriptionCols { get; set; }
    }
}
