// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.pickup.business.precheck: Checks the seller's pickup contract.
    /// </summary>
    public class CainiaoPickupBusinessPrecheckRequest : BaseTopRequest<CainiaoPickupBusinessPrecheckResponse>
    {
        public override string GetApiName()
        {
            return "cainiao.pickup.business.precheck";
        }
    }
}
