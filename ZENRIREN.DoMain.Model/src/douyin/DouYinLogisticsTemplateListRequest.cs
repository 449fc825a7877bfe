/*
 * Builds the logistics.templateList call, which takes no business parameters; only Method, ApiName
 * and AccessToken identify the call.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【获取可用电子面单模板】接口调用类
    /// </summary> 
    public class DouYinLogisticsTemplateListRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "logistics.templateList";
        //定义API名称：API_Name
        public string ApiName => "logistics/templateList";
        public string AccessToken { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            // An empty dictionary serializes to {}, so the body is always that empty object.
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }
    }
}
