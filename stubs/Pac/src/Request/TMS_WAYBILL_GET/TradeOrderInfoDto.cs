// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Request.TMS_WAYBILL_GET
{
    /// <summary>
    /// One waybill to apply for in TMS_WAYBILL_GET.
    /// </summary>
    public class TradeOrderInfoDto
    {
        public string objectId { get; set; }

        public UserInfoDto recipient { get; set; }

        public OrderInfoDto orderInfo { get; set; }

        public PackageInfoDto packageInfo { get; set; }

        public string logisticsServices { get; set; }

        public string templateUrl { get; set; }
    }
}
