/*
 * Builds the POST query for one carrier's standard waybill templates. The optional carrier code
 * goes through AddIfNotNull.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 网点查询标准模板列表 请求
    /// </summary>
    public class KuaiShouExpressStandardTemplateListGetRequest : KuaiShouRequestBase
    {
        public override string Method => "open.express.standard.template.list.get";

        public override string HttpMethod => "POST";

        /// <summary>
        /// 物流公司Code
        /// </summary>
        public string ExpressCompanyCode { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            var parameters = new Dictionary<string, object>();
            AddIfNotNull(parameters, "expressCompanyCode", ExpressCompanyCode);
            // Returned as built, without the SortParameters step that the custom-template query
            // applies.
            return parameters;
        }
    }
}
