// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System.Collections.Generic;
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
    /// <summary>One page of a ware or sku search.</summary>
    public class Page<T>
    {
        public List<T> Data { get; set; }

        public int PageNo { get; set; }

        public int PageSize { get; set; }

        public int TotalItem { get; set; }
    }

    /// <summary>One ware, with the fields that the call asked for (wareId always).</summary>
    public class WareV2
    {
        public long WareId { get; set; }

        public string Title { get; set; }

        /// <summary>8 on sale; other values off the shelf.</summary>
        public int WareStatus { get; set; }

        public string OuterId { get; set; }

        public string Logo { get; set; }

        public long ShopId { get; set; }

        public decimal JdPrice { get; set; }

        public long StockNum { get; set; }

        public string Modified { get; set; }
    }

    /// <summary>One sku, with the fields that the call asked for (skuId always).</summary>
    public class SkuV2
    {
        public long SkuId { get; set; }

        public long WareId { get; set; }

        public string WareTitle { get; set; }

        public string SkuName { get; set; }

        public string OuterId { get; set; }

        public decimal JdPrice { get; set; }

        public long StockNum { get; set; }
    }
}
