// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// alibaba.ascp.logistics.consign.resend: Resends the shipment of a trade with a new courier and waybill number.
    /// </summary>
    public class AlibabaAscpLogisticsConsignResendRequest : BaseTopRequest<AlibabaAscpLogisticsConsignResendResponse>
    {
        public string Tid { get; set; }

        public string SubTids { get; set; }

        public List<TopConsignPkgRequestDomain> ConsignPkgs_ { get; set; }

        public override string GetApiName()
        {
            return "alibaba.ascp.logistics.consign.resend";
        }

        /// <summary>
        /// A package: courier code and waybill number.
        /// </summary>
        public class TopConsignPkgRequestDomain
        {
            public string CompanyCode { get; set; }

            public string OutSid { get; set; }
        }
    }
}
