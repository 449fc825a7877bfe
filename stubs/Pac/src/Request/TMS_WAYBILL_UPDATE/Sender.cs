// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_UPDATE
{
    /// <summary>
    /// The sender of TMS_WAYBILL_UPDATE.
    /// </summary>
    public class Sender
    {
        public string name { get; set; }

        public string mobile { get; set; }

        public string phone { get; set; }
    }
}
