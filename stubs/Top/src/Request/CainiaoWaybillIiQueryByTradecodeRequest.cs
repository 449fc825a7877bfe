// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.waybill.ii.query.by.tradecode: Looks up the waybills already taken for trades.
    /// </summary>
    public class CainiaoWaybillIiQueryByTradecodeRequest : BaseTopRequest<CainiaoWaybillIiQueryByTradecodeResponse>
    {
        public List<WaybillDetailQueryByBizSubCodeRequestDomain> ParamList_ { get; set; }

        public override string GetApiName()
        {
            return "cainiao.waybill.ii.query.by.tradecode";
        }

        /// <summary>
        /// One trade to look up.
        /// </summary>
        public class WaybillDetailQueryByBizSubCodeRequestDomain
        {
            public string ObjectId { get; set; }

            public string BizSubCode { get; set; }
        }
    }
}
