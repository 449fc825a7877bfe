// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using Pac.Api.Dataobject.Response.TMS_WAYBILL_UPDATE;

namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_UPDATE
{
    /// <summary>
    /// TMS_WAYBILL_UPDATE: updates a waybill and returns its new print data.
    /// </summary>
    public class TmsWaybillUpdateRequest : IPacRequest<TmsWaybillUpdateResponse>
    {
        public string cpCode { get; set; }

        public string waybillCode { get; set; }

        public string objectId { get; set; }

        public Sender sender { get; set; }

        public PackageInfoDto packageInfo { get; set; }

        public string templateUrl { get; set; }

        public string GetApi()
        {
            return "TMS_WAYBILL_UPDATE";
        }
    }
}
