// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_UPDATE
{
    /// <summary>
    /// One item in the package of TMS_WAYBILL_UPDATE.
    /// </summary>
    public class Item
    {
        public string name { get; set; }

        public int? count { get; set; }
    }
}
