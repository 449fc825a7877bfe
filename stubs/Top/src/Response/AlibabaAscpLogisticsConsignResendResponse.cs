// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of alibaba.ascp.logistics.consign.resend.
    /// </summary>
    public class AlibabaAscpLogisticsConsignResendResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The result of the resend.
        /// </summary>
        public class ResultDomain
        {
            public bool Success { get; set; }
        }
    }
}
