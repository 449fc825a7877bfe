// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_GET
{
    /// <summary>
    /// An address of TMS_WAYBILL_GET.
    /// </summary>
    public class AddressDto
    {
        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        public string town { get; set; }

        public string detail { get; set; }
    }
}
