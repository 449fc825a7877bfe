// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Pac.Api.Dataobject.Response.TMS_WAYBILL_SUBSCRIPTION_QUERY
{
    /// <summary>
    /// The seller's subscription at one courier: its branch accounts.
    /// </summary>
    public class WaybillApplySubscriptionInfo
    {
        public string cpCode { get; set; }

        public long cpType { get; set; }

        public List<WaybillBranchAccount> branchAccountCols { get; set; }
    }
}
