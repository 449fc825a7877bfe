// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// tmall.reshipping.receive.get: Lists the reshipping disputes of an order.
    /// </summary>
    public class TmallReshippingReceiveGetRequest : BaseTopRequest<TmallReshippingReceiveGetResponse>
    {
        public string Fields { get; set; }

        public long? BizOrderId { get; set; }

        public override string GetApiName()
        {
            return "tmall.reshipping.receive.get";
        }
    }
}
