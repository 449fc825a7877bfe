// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// A seller's item (taobao.items.onsale.get, taobao.item.seller.get); approve_status is
    /// onsale or instock, price the decimal text.
    /// </summary>
    public class Item
    {
        public long NumIid { get; set; }

        public string Title { get; set; }

        public string ApproveStatus { get; set; }

        public string OuterId { get; set; }

        public string Price { get; set; }

        public long Num { get; set; }

        public string ListTime { get; set; }

        public string Modified { get; set; }

        public bool IsVirtual { get; set; }
    }
}
