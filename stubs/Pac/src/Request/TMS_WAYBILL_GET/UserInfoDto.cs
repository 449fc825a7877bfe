// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_GET
{
    /// <summary>
    /// A sender or recipient of TMS_WAYBILL_GET.
    /// </summary>
    public class UserInfoDto
    {
        public string name { get; set; }

        public string mobile { get; set; }

        public string phone { get; set; }

        public AddressDto address { get; set; }
    }
}
