// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.trade.fullinfo.get: Gets a trade with all its fields.
    /// </summary>
    public class TradeFullinfoGetRequest : BaseTopRequest<TradeFullinfoGetResponse>
    {
        public string Fields { get; set; }

        public long? Tid { get; set; }

        public string IncludeOaid { get; set; }

        public override string GetApiName()
        {
            return "taobao.trade.fullinfo.get";
        }
    }
}
