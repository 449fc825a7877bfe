// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.business.orderstatus.get.
    /// </summary>
    public class CainiaoPickupBusinessOrderstatusGetResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class ResultDomain
        {
            public OrderStatusSimpleDTOV2Domain Data { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// The pickup order's status.
        /// </summary>
        public class OrderStatusSimpleDTOV2Domain
        {
            public long TdOrderId { get; set; }

            public string OrderStatus { get; set; }

            public string OrderStatusDesc { get; set; }

            public string CpCode { get; set; }

            public string MailNo { get; set; }

            public string GmtCreate { get; set; }

            public string GmtModified { get; set; }

            public string CancelReason { get; set; }
        }
    }
}
