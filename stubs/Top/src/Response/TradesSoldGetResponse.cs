// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.trades.sold.get.
    /// </summary>
    public class TradesSoldGetResponse : TopResponse
    {
    }
}
