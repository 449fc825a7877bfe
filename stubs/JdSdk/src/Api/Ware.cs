// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System.Collections.Generic;
using JdSdk.domain.ware;
using JdSdk.Response.Ware;

namespace JdSdk.Request.Ware
{
    public class WareGetRequest : JdRequest<WareGetResponse>
    {
        public WareGetRequest() : base("360buy.ware.get") { }

        public string WareId { get; set; }

        public string Fields { get; set; }
    }

    public class WareListingGetRequest : JdRequest<WareListingGetResponse>
    {
        public WareListingGetRequest() : base("360buy.wares.listing.get") { }

        public string Page { get; set; }

        public string PageSize { get; set; }
    }

    public class WareDelistingGetRequest : JdRequest<WareDelistingGetResponse>
    {
        public WareDelistingGetRequest() : base("360buy.wares.delisting.get") { }

        public string Page { get; set; }

        public string PageSize { get; set; }
    }
}

namespace JdSdk.Response.Ware
{
    public class WareGetResponse : JdResponse
    {
        public global::JdSdk.Domain.Ware.Ware Ware { get; set; }
    }

    public class WareListingGetResponse : JdResponse
    {
        public List<global::JdSdk.Domain.Ware.Ware> WareInfos { get; set; }

        public int Total { get; set; }
    }

    public class WareDelistingGetResponse : JdResponse
    {
        public List<global::JdSdk.Domain.Ware.Ware> WareInfos { get; set; }

        public int Total { get; set; }
    }
}

namespace JdSdk.Domain.Ware
{
    /// <summary>One ware, with the fields that the call asked for (wareId always).</summary>
    public class Ware
    {
        public long WareId { get; set; }

        public string Title { get; set; }

        public int WareStatus { get; set; }

        public string Logo { get; set; }

        public List<SkuV2> Skus { get; set; }
    }
}
