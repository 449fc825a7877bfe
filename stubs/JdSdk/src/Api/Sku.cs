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

    public class VenderRemarkQueryResult
    {
        public JdSdk.domain.order.ApiResult ApiResult { get; set; }

        public VenderRemark VenderRemark { get; set; }
    }

    /// <summary>The vendor's remark on an order and its flag (0 grey to 5 purple).</summary>
    public class VenderRemark
    {
        public string OrderId { get; set; }

        public string Remark { get; set; }

        public int Flag { get; set; }

        public string Modified { get; set; }
    }
}
