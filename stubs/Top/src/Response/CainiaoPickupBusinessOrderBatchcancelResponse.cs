// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.business.order.batchcancel.
    /// </summary>
    public class CainiaoPickupBusinessOrderBatchcancelResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class ResultDomain
        {
            public List<TdInterResultDomain> DataList { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// The result for one pickup order.
        /// </summary>
        public class TdInterResultDomain
        {
            public long TdOrderId { get; set; }

            public bool Success { get; set; }

            public string ErrorMsg { get; set; }
        }
    }
}
