// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Response.TMS_WAYBILL_SUBSCRIPTION_QUERY
{
    /// <summary>
    /// A shipping address of a branch account.
    /// </summary>
    public class WaybillAddress
    {
        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        public string detail { get; set; }
    }
}
