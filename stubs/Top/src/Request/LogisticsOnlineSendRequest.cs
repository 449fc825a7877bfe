// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.logistics.online.send: Ships a trade with a courier and waybill number.
    /// </summary>
    public class LogisticsOnlineSendRequest : BaseTopRequest<LogisticsOnlineSendResponse>
    {
        public long? Tid { get; set; }

        public string SubTid { get; set; }

        public int? IsSplit { get; set; }

        public string OutSid { get; set; }

        public string CompanyCode { get; set; }

        public override string GetApiName()
        {
            return "taobao.logistics.online.send";
        }
    }
}
