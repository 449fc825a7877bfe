// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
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
        /// The reachability of each address; the project passes it on.
        /// </summary>
        public class ReachableServiceWaybillForTopResponseDtoDomain
        {
        }

        /// <summary>
        /// The first error.
        /// </summary>
        public class ErrorInfoDomain
        {
            public string ErrorMessage { get; set; }
        }
    }
}
