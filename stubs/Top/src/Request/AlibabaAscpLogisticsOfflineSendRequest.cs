// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// alibaba.ascp.logistics.offline.send: Ships a trade (self-contacted courier).
    /// </summary>
    public class AlibabaAscpLogisticsOfflineSendRequest : BaseTopRequest<AlibabaAscpLogisticsOfflineSendResponse>
    {
        public string Tid { get; set; }

        public string SubTid { get; set; }

        public int? ConsignType { get; set; }

        public List<TopConsignPkgRequestDomain> ConsignPkgs_ { get; set; }

        public List<ConsignStatusRequestDomain> ConsignStatus_ { get; set; }

        public override string GetApiName()
        {
            return "alibaba.ascp.logistics.offline.send";
        }

        /// <summary>
        /// A package: courier code, waybill number and the goods in it.
        /// </summary>
        public class TopConsignPkgRequestDomain
        {
            public string CompanyCode { get; set; }

            public string OutSid { get; set; }

            public List<TopConsignGoodsRequestDomain> Goods { get; set; }
        }

        /// <summary>
        /// One sub-order's goods in a package.
        /// </summary>
        public class TopConsignGoodsRequestDomain
        {
            public string SubTid { get; set; }

            public int? ItemType { get; set; }

            public long? Num { get; set; }

            public string CompItemId { get; set; }

            public string CompSkuId { get; set; }
        }

        /// <summary>
        /// Whether a sub-order is shipped in part.
        /// </summary>
        public class ConsignStatusRequestDomain
        {
            public string SubTid { get; set; }

            public bool? IsPartConsign { get; set; }
        }
    }
}
