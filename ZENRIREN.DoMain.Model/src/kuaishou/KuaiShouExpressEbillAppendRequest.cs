/*
 * Builds the POST request that adds packages to an existing waybill. It names the parent waybill,
 * the carrier and how many packages to add.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 电子面单 - 一单多件申请 请求
    /// </summary>
    public class KuaiShouExpressEbillAppendRequest : KuaiShouRequestBase
    {
        public override string Method => "open.express.ebill.append";

        public override string HttpMethod => "POST";

        /// <summary>
        /// 电子面单主运单号
        /// </summary>
        public string ParentWaybillCode { get; set; }

        /// <summary>
        /// 物流公司代码
        /// </summary>
        public string ExpressCompanyCode { get; set; }

        /// <summary>
        /// 新增包裹数量
        /// </summary>
        public int AddPackageQuantity { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            // All three keys are always present, with nulls kept. The dictionary is returned as
            // built, not passed through SortParameters as the template and item queries are.
            return new Dictionary<string, object>
            {
                ["parentWaybillCode"] = ParentWaybillCode,
                ["expressCompanyCode"] = ExpressCompanyCode,
                ["addPackageQuantity"] = AddPackageQuantity
            };
        }
    }
}
