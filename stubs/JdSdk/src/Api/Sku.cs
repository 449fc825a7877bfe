// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using JdSdk.Response.Sku;

namespace JdSdk.Request.Sku
{
    public class OrderVenderRemarkQueryByOrderIdRequest : JdRequest<OrderVenderRemarkQueryByOrderIdResponse>
    {
        public OrderVenderRemarkQueryByOrderIdRequest() : base("jingdong.order.venderRemark.queryByOrderId") { }

        public string OrderId { get; set; }
    }
}

namespace JdSdk.Response.Sku
{
    public class OrderVenderRemarkQueryByOrderIdResponse : JdResponse
    {
        public VenderRemarkQueryResult VenderRemarkQueryResult { get; set; }
    }

    /// <summary>The vendor's remark on an order; handed to the caller as received.</summary>
    public class VenderRemarkQueryResult
    {
    }
}
