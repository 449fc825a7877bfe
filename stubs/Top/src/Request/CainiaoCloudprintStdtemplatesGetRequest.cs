// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.cloudprint.stdtemplates.get: Lists the couriers' standard print templates.
    /// </summary>
    public class CainiaoCloudprintStdtemplatesGetRequest : BaseTopRequest<CainiaoCloudprintStdtemplatesGetResponse>
    {
        public override string GetApiName()
        {
            return "cainiao.cloudprint.stdtemplates.get";
        }
    }
}
