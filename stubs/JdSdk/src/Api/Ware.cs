// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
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
    }

    public class WareDelistingGetResponse : JdResponse
    {
    }
}

namespace JdSdk.Domain.Ware
{
    /// <summary>One ware; handed to the caller as received.</summary>
    public class Ware
    {
    }
}
