// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.shopcats.list.get: Lists the shop categories.
    /// </summary>
    public class ShopcatsListGetRequest : BaseTopRequest<ShopcatsListGetResponse>
    {
        public string Fields { get; set; }

        public override string GetApiName()
        {
            return "taobao.shopcats.list.get";
        }
    }
}
