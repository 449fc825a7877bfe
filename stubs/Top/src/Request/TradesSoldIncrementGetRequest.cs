// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.trades.sold.increment.get: Pages through the seller's trades by modification time.
    /// </summary>
    public class TradesSoldIncrementGetRequest : BaseTopRequest<TradesSoldIncrementGetResponse>
    {
        public string Fields { get; set; }

        public string Status { get; set; }

        public DateTime? StartModified { get; set; }

        public DateTime? EndModified { get; set; }

        public int? PageNo { get; set; }

        public int? PageSize { get; set; }

        public bool? UseHasNext { get; set; }

        public override string GetApiName()
        {
            return "taobao.trades.sold.increment.get";
        }
    }
}
