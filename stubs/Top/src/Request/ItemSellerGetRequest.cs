// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.item.seller.get: Gets one of the seller's items.
    /// </summary>
    public class ItemSellerGetRequest : BaseTopRequest<ItemSellerGetResponse>
    {
        public string Fields { get; set; }

        public long? NumIid { get; set; }

        public override string GetApiName()
        {
            return "taobao.item.seller.get";
        }
    }
}
