// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.pickup.business.noticeinfo.get: Gets the pickup service's notice.
    /// </summary>
    public class CainiaoPickupBusinessNoticeinfoGetRequest : BaseTopRequest<CainiaoPickupBusinessNoticeinfoGetResponse>
    {
        public override string GetApiName()
        {
            return "cainiao.pickup.business.noticeinfo.get";
        }
    }
}
