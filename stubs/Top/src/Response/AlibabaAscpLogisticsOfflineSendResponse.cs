// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of alibaba.ascp.logistics.offline.send.
    /// </summary>
    public class AlibabaAscpLogisticsOfflineSendResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The result of the shipment.
        /// </summary>
        public class ResultDomain
        {
            public bool Success { get; set; }
        }
    }
}
