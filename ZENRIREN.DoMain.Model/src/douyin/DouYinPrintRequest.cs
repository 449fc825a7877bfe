/*
 * Builds the logistics.getShopKey call, which sends no parameters; only Method, ApiName and
 * AccessToken vary.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【获取shopKEY】接口调用类
    /// </summary> 
    public class DouYinPrintRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "logistics.getShopKey";
        //定义API名称：API_Name
        public string ApiName => "logistics/getShopKey";
        public string AccessToken { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            // With nothing added, the dictionary serializes to {} every time, whatever its value
            // type.
            SortedDictionary<string, string> tsd = new SortedDictionary<string, string>();

            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }
    }
}
