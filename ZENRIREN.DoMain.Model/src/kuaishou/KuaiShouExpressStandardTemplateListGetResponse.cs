/*
 * Receives standard templates. Each KuaiShouTemplateDto gives a template's code, name, URL and
 * carrier code, plus a standardTemplateCode whose name matches the custom-template query's
 * StandardTemplateCode parameter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 网点查询标准模板列表 响应
    /// </summary>
    public class KuaiShouExpressStandardTemplateListGetResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public List<KuaiShouTemplateDto> Data { get; set; }
    }

    /// <summary>
    /// 模板数据
    /// </summary>
    public class KuaiShouTemplateDto
    {
        [JsonProperty("templateCode")]
        public string TemplateCode { get; set; }

        [JsonProperty("templateName")]
        public string TemplateName { get; set; }

        [JsonProperty("templateUrl")]
        public string TemplateUrl { get; set; }

        [JsonProperty("expressCompanyCode")]
        public string ExpressCompanyCode { get; set; }

        [JsonProperty("standardTemplateCode")]
        public string StandardTemplateCode { get; set; }
    }
}
