// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.pickup.business.orderstatus.get: Gets the status of a pickup order.
    /// </summary>
    public class CainiaoPickupBusinessOrderstatusGetRequest : BaseTopRequest<CainiaoPickupBusinessOrderstatusGetResponse>
    {
        public long? TdOrderId { get; set; }

        public override string GetApiName()
        {
            return "cainiao.pickup.business.orderstatus.get";
        }
    }
}
