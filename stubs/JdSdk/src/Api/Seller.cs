// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using JdSdk.Domain.Seller.ShopSafService;
using JdSdk.Response.Seller;

namespace JdSdk.Request.Seller
{
    public class VenderShopQueryRequest : JdRequest<VenderShopQueryResponse>
    {
        public VenderShopQueryRequest() : base("jingdong.vender.shop.query") { }
    }
}

namespace JdSdk.Response.Seller
{
    public class VenderShopQueryResponse : JdResponse
    {
        public ShopJosResult ShopJosResult { get; set; }
    }
}

namespace JdSdk.Domain.Seller.ShopSafService
{
    /// <summary>The vendor's shop details.</summary>
    public class ShopJosResult
    {
        public long VenderId { get; set; }

        public long ShopId { get; set; }

        public string ShopName { get; set; }

        public string LogoUrl { get; set; }
    }
}
