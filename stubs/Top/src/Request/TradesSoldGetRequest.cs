// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.trades.sold.get: Pages through the seller's trades by creation time.
    /// </summary>
    public class TradesSoldGetRequest : BaseTopRequest<TradesSoldGetResponse>
    {
        public string Fields { get; set; }

        public string Status { get; set; }

        public string Type { get; set; }

        public string BuyerNick { get; set; }

        public DateTime? StartCreated { get; set; }

        public DateTime? EndCreated { get; set; }

        public int? PageNo { get; set; }

        public int? PageSize { get; set; }

        public bool? UseHasNext { get; set; }

        public override string GetApiName()
        {
            return "taobao.trades.sold.get";
        }
    }
}
