// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.reachable.batchjudge.
    /// </summary>
    public class CainiaoReachableBatchjudgeResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The result of the check.
        /// </summary>
        public class ResultDomain
        {
            public bool Success { get; set; }

            public ReachableServiceWaybillForTopResponseDtoDomain Module { get; set; }

            public ErrorInfoDomain OneErrorInfo { get; set; }
        }

        /// <summary>
        /// The reachability of each address.
        /// </summary>
        public class ReachableServiceWaybillForTopResponseDtoDomain
        {
            public List<ReachableResultDomain> ReachableResultList { get; set; }
        }

        /// <summary>
        /// Whether the courier reaches one address (Reachable 1) or not (0).
        /// </summary>
        public class ReachableResultDomain
        {
            public string ObjectId { get; set; }

            public string CpCode { get; set; }

            public long Reachable { get; set; }
        }

        /// <summary>
        /// The first error.
        /// </summary>
        public class ErrorInfoDomain
        {
            public string ErrorCode { get; set; }

            public string ErrorMessage { get; set; }
        }
    }
}
