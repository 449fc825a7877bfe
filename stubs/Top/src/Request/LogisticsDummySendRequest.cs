// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.logistics.dummy.send: Ships a trade that needs no courier.
    /// </summary>
    public class LogisticsDummySendRequest : BaseTopRequest<LogisticsDummySendResponse>
    {
        public long? Tid { get; set; }

        public override string GetApiName()
        {
            return "taobao.logistics.dummy.send";
        }
    }
}
