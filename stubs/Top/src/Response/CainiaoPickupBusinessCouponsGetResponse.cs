// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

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
            public CouponPageDomain Data { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// A page of the user's coupons.
        /// </summary>
        public class CouponPageDomain
        {
            public long TotalCount { get; set; }

            public List<CouponDomain> CouponList { get; set; }
        }

        /// <summary>
        /// One coupon; Amount in fen.
        /// </summary>
        public class CouponDomain
        {
            public long UserId { get; set; }

            public string CouponId { get; set; }

            public string CouponName { get; set; }

            public string Status { get; set; }

            public long Amount { get; set; }

            public string ExpireTime { get; set; }
        }
    }
}
