/*
 * Builds the logistics.listShopNetsite call. Its body has a single key, logistics_code, taken from
 * CpCode. With CpCode unset, the JSON is {"logistics_code":null}, not an empty object.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// 【获取抖音支持的物流公司】接口调用类
    /// </summary>
    public class DouYinLogisticsListShopNetsiteRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "logistics.listShopNetsite";
        //定义API名称：API_Name
        public string ApiName => "logistics/listShopNetsite";
        public string AccessToken { get; set; }

        /// <summary>
        /// CpCode is the carrier code that is sent as logistics_code.
        /// </summary>
        public string CpCode { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            tsd["logistics_code"] = this.CpCode;
            string result = JsonConvert.SerializeObject(tsd);
            return result;
        }
    }
}
