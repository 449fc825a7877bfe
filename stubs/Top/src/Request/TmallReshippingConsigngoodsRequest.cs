// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// tmall.reshipping.consigngoods: Ships the goods of a reshipping dispute.
    /// </summary>
    public class TmallReshippingConsigngoodsRequest : BaseTopRequest<TmallReshippingConsigngoodsResponse>
    {
        public string Fields { get; set; }

        public long? DisputeId { get; set; }

        public string LogisticsNo { get; set; }

        public int? LogisticsType { get; set; }

        public string LogisticsCompanyName { get; set; }

        public string LogisticsCompanyCode { get; set; }

        public override string GetApiName()
        {
            return "tmall.reshipping.consigngoods";
        }
    }
}
