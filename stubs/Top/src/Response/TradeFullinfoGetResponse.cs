// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Domain;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.trade.fullinfo.get.
    /// </summary>
    public class TradeFullinfoGetResponse : TopResponse
    {
        public Trade Trade { get; set; }
    }
}
