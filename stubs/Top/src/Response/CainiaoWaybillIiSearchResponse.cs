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
        /// One waybill subscription; the project passes it on.
        /// </summary>
        public class WaybillApplySubscriptionInfoDomain
        {
        }
    }
}
