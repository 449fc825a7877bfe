// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.business.coupons.get.
    /// </summary>
    public class CainiaoPickupBusinessCouponsGetResponse : TopResponse
    {
        public TdOpenServiceResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class TdOpenServiceResultDomain
        {
            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }
    }
}
