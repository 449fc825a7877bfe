// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.waybill.ii.search: Lists the seller's waybill subscriptions for a courier.
    /// </summary>
    public class CainiaoWaybillIiSearchRequest : BaseTopRequest<CainiaoWaybillIiSearchResponse>
    {
        public string CpCode { get; set; }

        public override string GetApiName()
        {
            return "cainiao.waybill.ii.search";
        }
    }
}
