// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.pickup.business.adv.get: Gets the pickup service's marketing entry.
    /// </summary>
    public class CainiaoPickupBusinessAdvGetRequest : BaseTopRequest<CainiaoPickupBusinessAdvGetResponse>
    {
        public override string GetApiName()
        {
            return "cainiao.pickup.business.adv.get";
        }
    }
}
