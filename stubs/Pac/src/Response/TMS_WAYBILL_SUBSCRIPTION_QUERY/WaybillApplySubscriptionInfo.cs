// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Response.TMS_WAYBILL_SUBSCRIPTION_QUERY
{
    /// <summary>
    /// One waybill subscription; the project passes it on.
    /// </summary>
    public class WaybillApplySubscriptionInfo
    {
    }
}
