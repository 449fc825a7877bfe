// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using Pac.Api.Dataobject.Response.TMS_WAYBILL_SUBSCRIPTION_QUERY;

namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_SUBSCRIPTION_QUERY
{
    /// <summary>
    /// TMS_WAYBILL_SUBSCRIPTION_QUERY: lists the waybill subscriptions for a courier.
    /// </summary>
    public class TmsWaybillSubscriptionQueryRequest : IPacRequest<TmsWaybillSubscriptionQueryResponse>
    {
        public string cpCode { get; set; }

        public string GetApi()
        {
            return "TMS_WAYBILL_SUBSCRIPTION_QUERY";
        }
    }
}
