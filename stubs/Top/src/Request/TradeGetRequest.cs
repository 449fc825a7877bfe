// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.trade.get: Gets a trade.
    /// </summary>
    public class TradeGetRequest : BaseTopRequest<TradeGetResponse>
    {
        public string Fields { get; set; }

        public long? Tid { get; set; }

        public override string GetApiName()
        {
            return "taobao.trade.get";
        }
    }
}
