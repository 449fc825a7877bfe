/*
 * Receives printer configuration elements. Each KuaiShouTemplateItemDto gives an item's code, name
 * and type, read from the camelCase keys named in JsonProperty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 获取打印机配置元素 响应
    /// </summary>
    public class KuaiShouExpressPrinterElementQueryResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public List<KuaiShouTemplateItemDto> Data { get; set; }
    }

    /// <summary>
    /// 模板项数据
    /// </summary>
    public class KuaiShouTemplateItemDto
    {
        [JsonProperty("itemCode")]
        public string ItemCode { get; set; }

        [JsonProperty("itemName")]
        public string ItemName { get; set; }

        [JsonProperty("itemType")]
        public string ItemType { get; set; }
    }
}
