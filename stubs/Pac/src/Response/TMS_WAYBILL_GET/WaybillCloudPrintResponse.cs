// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Response.TMS_WAYBILL_GET
{
    /// <summary>
    /// One waybill taken, with its print data.
    /// </summary>
    public class WaybillCloudPrintResponse
    {
        public string objectId { get; set; }

        public string waybillCode { get; set; }

        public string printData { get; set; }
    }
}
