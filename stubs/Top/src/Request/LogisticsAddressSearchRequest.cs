// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.logistics.address.search: Lists the seller's addresses.
    /// </summary>
    public class LogisticsAddressSearchRequest : BaseTopRequest<LogisticsAddressSearchResponse>
    {
        public override string GetApiName()
        {
            return "taobao.logistics.address.search";
        }
    }
}
