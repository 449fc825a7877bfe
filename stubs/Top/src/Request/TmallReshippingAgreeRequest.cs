// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// tmall.reshipping.agree: Agrees to a reshipping dispute.
    /// </summary>
    public class TmallReshippingAgreeRequest : BaseTopRequest<TmallReshippingAgreeResponse>
    {
        public string Fields { get; set; }

        public long? DisputeId { get; set; }

        public override string GetApiName()
        {
            return "tmall.reshipping.agree";
        }
    }
}
