// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// A seller's shop (taobao.shop.seller.get).
    /// </summary>
    public class Shop
    {
        public long Sid { get; set; }

        public long Cid { get; set; }

        public string Nick { get; set; }

        public string Title { get; set; }

        public string Desc { get; set; }

        public string Bulletin { get; set; }

        public string PicPath { get; set; }

        public string Created { get; set; }

        public string Modified { get; set; }
    }
}
