// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Pac.Api.Dataobject.Response.TMS_WAYBILL_GET;

namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_GET
{
    /// <summary>
    /// TMS_WAYBILL_GET: applies for waybill numbers with their print data.
    /// </summary>
    public class TmsWaybillGetRequest : IPacRequest<TmsWaybillGetResponse>
    {
        public string cpCode { get; set; }

        public UserInfoDto sender { get; set; }

        public List<TradeOrderInfoDto> tradeOrderInfoDtos { get; set; }

        public bool? dmsSorting { get; set; }

        public string GetApi()
        {
            return "TMS_WAYBILL_GET";
        }
    }
}
