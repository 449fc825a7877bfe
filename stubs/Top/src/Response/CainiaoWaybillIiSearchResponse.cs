// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.waybill.ii.search.
    /// </summary>
    public class CainiaoWaybillIiSearchResponse : TopResponse
    {
        public List<WaybillApplySubscriptionInfoDomain> WaybillApplySubscriptionCols { get; set; }

        /// <summary>
        /// The seller's subscription at one courier: its branch accounts.
        /// </summary>
        public class WaybillApplySubscriptionInfoDomain
        {
            public string CpCode { get; set; }

            public long CpType { get; set; }

            public List<WaybillBranchAccountDomain> BranchAccountCols { get; set; }
        }

        /// <summary>
        /// A waybill account at one branch: its stock and counts, and its shipping addresses.
        /// </summary>
        public class WaybillBranchAccountDomain
        {
            public string BranchCode { get; set; }

            public string BranchName { get; set; }

            public long Quantity { get; set; }

            public long AllocatedQuantity { get; set; }

            public long CancelQuantity { get; set; }

            public long PrintQuantity { get; set; }

            public List<AddressDtoDomain> ShippAddressCols { get; set; }
        }

        /// <summary>
        /// A shipping address of a branch account.
        /// </summary>
        public class AddressDtoDomain
        {
            public string Province { get; set; }

            public string City { get; set; }

            public string District { get; set; }

            public string Detail { get; set; }
        }
    }
}
