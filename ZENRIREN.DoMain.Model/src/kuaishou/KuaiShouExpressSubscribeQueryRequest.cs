/*
 * Builds the POST query for a site's product subscriptions. The carrier code, which doubles as the
 * site code here, is the only parameter and goes through AddIfNotNull.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 网点查询产品订阅信息 请求
    /// </summary>
    public class KuaiShouExpressSubscribeQueryRequest : KuaiShouRequestBase
    {
        public override string Method => "open.express.subscribe.query";

        public override string HttpMethod => "POST";

        /// <summary>
        /// 物流公司Code，此时即网点Code
        /// </summary>
        public string ExpressCompanyCode { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            var parameters = new Dictionary<string, object>();
            AddIfNotNull(parameters, "expressCompanyCode", ExpressCompanyCode);
            // Returned without passing through SortParameters, the same as the standard-template
            // query.
            return parameters;
        }
    }
}
