// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using Pac.Api.Dataobject.Response.TMS_WAYBILL_DISCARD;

namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_DISCARD
{
    /// <summary>
    /// TMS_WAYBILL_DISCARD: cancels a waybill number.
    /// </summary>
    public class TmsWaybillDiscardRequest : IPacRequest<TmsWaybillDiscardResponse>
    {
        public string cpCode { get; set; }

        public string waybillCode { get; set; }

        public string GetApi()
        {
            return "TMS_WAYBILL_DISCARD";
        }
    }
}
