// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.pickup.paymentorder.get: Pages through the seller's pickup bills.
    /// </summary>
    public class CainiaoPickupPaymentorderGetRequest : BaseTopRequest<CainiaoPickupPaymentorderGetResponse>
    {
        public ExportPaymentRequestDomain ParamExportPaymentRequest_ { get; set; }

        public override string GetApiName()
        {
            return "cainiao.pickup.paymentorder.get";
        }

        /// <summary>
        /// The bill query.
        /// </summary>
        public class ExportPaymentRequestDomain
        {
            public long? StartTime { get; set; }

            public long? EndTime { get; set; }

            public List<string> GuoguoOrderIds { get; set; }

            public int? PageIndex { get; set; }

            public int? PageSize { get; set; }
        }
    }
}
