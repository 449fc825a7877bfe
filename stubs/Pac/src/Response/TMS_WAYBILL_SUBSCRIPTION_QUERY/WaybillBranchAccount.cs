// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Pac.Api.Dataobject.Response.TMS_WAYBILL_SUBSCRIPTION_QUERY
{
    /// <summary>
    /// A waybill account at one branch: its stock and counts, and its shipping addresses.
    /// </summary>
    public class WaybillBranchAccount
    {
        public string branchCode { get; set; }

        public string branchName { get; set; }

        public long quantity { get; set; }

        public long allocatedQuantity { get; set; }

        public long cancelQuantity { get; set; }

        public long printQuantity { get; set; }

        public List<Request.TMS_WAYBILL_GET.AddressDto> shippAddressCols { get; set; }
    }
}
