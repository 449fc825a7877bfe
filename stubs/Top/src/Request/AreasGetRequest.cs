// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.areas.get: Lists the areas (regions).
    /// </summary>
    public class AreasGetRequest : BaseTopRequest<AreasGetResponse>
    {
        public string Fields { get; set; }

        public override string GetApiName()
        {
            return "taobao.areas.get";
        }
    }
}
