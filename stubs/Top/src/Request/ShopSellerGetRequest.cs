// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.shop.seller.get: Gets the seller's shop.
    /// </summary>
    public class ShopSellerGetRequest : BaseTopRequest<ShopSellerGetResponse>
    {
        public string Fields { get; set; }

        public override string GetApiName()
        {
            return "taobao.shop.seller.get";
        }
    }
}
