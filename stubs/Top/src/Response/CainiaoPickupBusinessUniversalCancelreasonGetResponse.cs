// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.business.universal.cancelreason.get.
    /// </summary>
    public class CainiaoPickupBusinessUniversalCancelreasonGetResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class ResultDomain
        {
            public List<OrderCancelReasonDomain> DataList { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// One cancel reason.
        /// </summary>
        public class OrderCancelReasonDomain
        {
            public string ReasonCode { get; set; }

            public string ReasonDesc { get; set; }
        }
    }
}
