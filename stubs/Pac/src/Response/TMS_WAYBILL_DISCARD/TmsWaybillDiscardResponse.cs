// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Response.TMS_WAYBILL_DISCARD
{
    /// <summary>
    /// Reply of TMS_WAYBILL_DISCARD.
    /// </summary>
    public class TmsWaybillDiscardResponse : PacResponse
    {
        public bool discardResult { get; set; }
    }
}
