// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Domain;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.item.seller.get.
    /// </summary>
    public class ItemSellerGetResponse : TopResponse
    {
        public Item Item { get; set; }
    }
}
