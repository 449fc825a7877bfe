// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Pac.Api.Dataobject.Response.TMS_WAYBILL_GET
{
    /// <summary>
    /// Reply of TMS_WAYBILL_GET.
    /// </summary>
    public class TmsWaybillGetResponse : PacResponse
    {
        public List<WaybillCloudPrintResponse> waybillCloudPrintResponseList { get; set; }
    }
}
