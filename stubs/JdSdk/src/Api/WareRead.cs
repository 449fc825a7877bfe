// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using JdSdk.domain.ware;
using JdSdk.Response.ware;

namespace JdSdk.Request.ware
{
    public class WareReadFindWareByIdRequest : JdRequest<WareReadFindWareByIdResponse>
    {
        public WareReadFindWareByIdRequest() : base("jingdong.ware.read.findWareById") { }

        public long WareId { get; set; }

        public string[] Field { get; set; }
    }

    public class SkuReadSearchSkuListRequest : JdRequest<SkuReadSearchSkuListResponse>
    {
        public SkuReadSearchSkuListRequest() : base("jingdong.sku.read.searchSkuList") { }

        public string WareId { get; set; }

        public string SkuId { get; set; }

        public string Field { get; set; }
    }

    public class WareReadSearchWare4ValidRequest : JdRequest<WareReadSearchWare4ValidResponse>
    {
        public WareReadSearchWare4ValidRequest() : base("jingdong.ware.read.searchWare4Valid") { }

        public int PageNo { get; set; }

        public int PageSize { get; set; }

        public string Field { get; set; }
    }
}

namespace JdSdk.Response.ware
{
    public class WareReadFindWareByIdResponse : JdResponse
    {
        public WareV2 Ware { get; set; }
    }

    public class SkuReadSearchSkuListResponse : JdResponse
    {
        public Page<SkuV2> Page { get; set; }
    }

    public class WareReadSearchWare4ValidResponse : JdResponse
    {
        public Page<WareV2> Page { get; set; }
    }
}

namespace JdSdk.domain.ware
{
    /// <summary>One page of a ware or sku search; handed to the caller as received.</summary>
    public class Page<T>
    {
    }

    /// <summary>One ware; handed to the caller as received.</summary>
    public class WareV2
    {
    }

    /// <summary>One sku; handed to the caller as received.</summary>
    public class SkuV2
    {
    }
}
