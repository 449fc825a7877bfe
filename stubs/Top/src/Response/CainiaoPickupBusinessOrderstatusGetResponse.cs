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
        /// The pickup order's status; the project passes it on.
        /// </summary>
        public class OrderStatusSimpleDTOV2Domain
        {
        }
    }
}
