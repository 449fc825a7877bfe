/*
 * Receives the custom-template list. JsonProperty maps the camelCase keys onto each
 * KuaiShouCustomTemplateDto, which carries a custom template's code, name and URL plus a
 * standardTemplateCode value.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 网点查询自定义模板列表 响应
    /// </summary>
    public class KuaiShouExpressCustomTemplateListQueryResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public List<KuaiShouCustomTemplateDto> Data { get; set; }
    }

    /// <summary>
    /// 自定义模板数据
    /// </summary>
    public class KuaiShouCustomTemplateDto
    {
        [JsonProperty("customTemplateCode")]
        public string CustomTemplateCode { get; set; }

        [JsonProperty("customTemplateName")]
        public string CustomTemplateName { get; set; }

        [JsonProperty("customTemplateUrl")]
        public string CustomTemplateUrl { get; set; }

        [JsonProperty("standardTemplateCode")]
        public string StandardTemplateCode { get; set; }
    }
}
