// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Domain;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.trades.sold.get: one page of trades, with total_results, or has_next when the call asked
    /// for use_has_next.
    /// </summary>
    public class TradesSoldGetResponse : TopResponse
    {
        public long TotalResults { get; set; }

        public bool HasNext { get; set; }

        public List<Trade> Trades { get; set; }
    }
}
