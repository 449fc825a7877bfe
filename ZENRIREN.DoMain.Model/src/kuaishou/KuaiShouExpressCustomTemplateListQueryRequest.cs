/*
 * Builds the custom-template list query for one standard template. GetParameters puts the template
 * code through AddIfNotNull, sets the type flag directly, and then passes the dictionary to
 * SortParameters.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 网点查询自定义模板列表 请求
    /// </summary>
    public class KuaiShouExpressCustomTemplateListQueryRequest : KuaiShouRequestBase
    {
        public override string Method => "open.express.custom.tempate.list.query";

        /// <summary>
        /// 标准模板code
        /// </summary>
        public string StandardTemplateCode { get; set; }

        /// <summary>
        /// 0 : 打印尺寸 1 : 打印内容
        /// </summary>
        public int Type { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            var parameters = new Dictionary<string, object>();
            AddIfNotNull(parameters, "standardTemplateCode", StandardTemplateCode);
            // Type is a non-nullable int, so it is always sent, and an unset value goes out as 0,
            // the print-size choice.
            parameters["type"] = Type;
            return SortParameters(parameters);
        }
    }
}
