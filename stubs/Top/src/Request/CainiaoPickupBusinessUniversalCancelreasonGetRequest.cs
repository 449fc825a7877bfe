// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.pickup.business.universal.cancelreason.get: Lists the reasons a pickup can be cancelled for.
    /// </summary>
    public class CainiaoPickupBusinessUniversalCancelreasonGetRequest : BaseTopRequest<CainiaoPickupBusinessUniversalCancelreasonGetResponse>
    {
        public override string GetApiName()
        {
            return "cainiao.pickup.business.universal.cancelreason.get";
        }
    }
}
