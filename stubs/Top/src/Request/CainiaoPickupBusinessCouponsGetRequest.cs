// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.pickup.business.coupons.get: Lists the seller's pickup coupons.
    /// </summary>
    public class CainiaoPickupBusinessCouponsGetRequest : BaseTopRequest<CainiaoPickupBusinessCouponsGetResponse>
    {
        public int? UserType { get; set; }

        public long? UserId { get; set; }

        public int? PageSize { get; set; }

        public int? PageIndex { get; set; }

        public string CouponStatuses { get; set; }

        public override string GetApiName()
        {
            return "cainiao.pickup.business.coupons.get";
        }
    }
}
