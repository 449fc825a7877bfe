// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// A seller's shop (taobao.shop.seller.get). The project passes it on without reading its fields.
    /// </summary>
    public class Shop
    {
    }
}
