// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.trade.memo.update: Updates a trade's seller memo and flag.
    /// </summary>
    public class TradeMemoUpdateRequest : BaseTopRequest<TradeMemoUpdateResponse>
    {
        public long? Tid { get; set; }

        public string Memo { get; set; }

        public int? Flag { get; set; }

        public override string GetApiName()
        {
            return "taobao.trade.memo.update";
        }
    }
}
