// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// A shop category (taobao.shopcats.list.get).
    /// </summary>
    public class ShopCat
    {
        public long Cid { get; set; }

        public long ParentCid { get; set; }

        public string Name { get; set; }

        public bool IsParent { get; set; }
    }
}
