// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// A shop category (taobao.shopcats.list.get). The project passes it on without reading its fields.
    /// </summary>
    public class ShopCat
    {
    }
}
