// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.items.onsale.get: Pages through the seller's items on sale.
    /// </summary>
    public class ItemsOnsaleGetRequest : BaseTopRequest<ItemsOnsaleGetResponse>
    {
        public string Fields { get; set; }

        public string OrderBy { get; set; }

        public long? PageNo { get; set; }

        public long? PageSize { get; set; }

        public override string GetApiName()
        {
            return "taobao.items.onsale.get";
        }
    }
}
