// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_GET
{
    /// <summary>
    /// One item in a package of TMS_WAYBILL_GET.
    /// </summary>
    public class Item
    {
        public string name { get; set; }

        public int? count { get; set; }
    }
}
