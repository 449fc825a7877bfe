// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.pickup.business.usableservices: Lists the pickup services the seller can use.
    /// </summary>
    public class CainiaoPickupBusinessUsableservicesRequest : BaseTopRequest<CainiaoPickupBusinessUsableservicesResponse>
    {
        public override string GetApiName()
        {
            return "cainiao.pickup.business.usableservices";
        }
    }
}
