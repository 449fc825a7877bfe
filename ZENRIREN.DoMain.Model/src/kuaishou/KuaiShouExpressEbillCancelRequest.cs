/*
 * Builds the request that cancels one issued waybill, named by carrier code and waybill number. It
 * has no HttpMethod override, so it uses the base class's verb.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 电子面单 - 取消面单 请求
    /// </summary>
    public class KuaiShouExpressEbillCancelRequest : KuaiShouRequestBase
    {
        public override string Method => "open.express.ebill.cancel";

        /// <summary>
        /// 物流公司Code
        /// </summary>
        public string ExpressCompanyCode { get; set; }

        /// <summary>
        /// 电子面单面单号
        /// </summary>
        public string WaybillCode { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            // Both keys are always included, even when null.
            return new Dictionary<string, object>
            {
                ["expressCompanyCode"] = ExpressCompanyCode,
                ["waybillCode"] = WaybillCode
            };
        }
    }
}
