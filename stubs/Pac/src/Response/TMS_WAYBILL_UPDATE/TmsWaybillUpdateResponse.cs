// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Response.TMS_WAYBILL_UPDATE
{
    /// <summary>
    /// Reply of TMS_WAYBILL_UPDATE.
    /// </summary>
    public class TmsWaybillUpdateResponse : PacResponse
    {
        public string waybillCode { get; set; }

        public string printData { get; set; }
    }
}
