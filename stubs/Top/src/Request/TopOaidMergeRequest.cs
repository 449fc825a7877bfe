// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.top.oaid.merge: Finds which trades can be merged by their oaid.
    /// </summary>
    public class TopOaidMergeRequest : BaseTopRequest<TopOaidMergeResponse>
    {
        public List<OrderMergeDomain> MergeList_ { get; set; }

        public override string GetApiName()
        {
            return "taobao.top.oaid.merge";
        }

        /// <summary>
        /// One trade to check: its tid and the oaid of its receiver.
        /// </summary>
        public class OrderMergeDomain
        {
            public string Oaid { get; set; }

            public string Tid { get; set; }
        }
    }
}
