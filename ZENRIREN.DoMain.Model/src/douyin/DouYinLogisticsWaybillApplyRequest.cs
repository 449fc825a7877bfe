/*
 * Builds the logistics.waybillApply call. Each DouYinWaybillApply pairs a carrier logistics_code
 * with a track_no, and GetParamJson sends the whole list as the single waybill_applies array.
 */
using Newtonsoft.Json;
using ZENRIREN.Utility;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    
    public class DouYinWaybillApply
    {
        public string logistics_code { get; set; }
        public string track_no { get; set; }
    }
    /// <summary>
    /// 【运单号申请】接口调用类
    /// </summary> 
    public class DouYinLogisticsWaybillApplyRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public List<DouYinWaybillApply> WaybillApplies { get; set; }
        public string Method => "logistics.waybillApply";
        public string AccessToken { get; set; }
        //定义API名称：API_Name
        public string ApiName => "logistics/waybillApply";
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            // Unlike in the batch decrypt request, a null WaybillApplies is not skipped and is
            // sent as "waybill_applies":null.
            tsd["waybill_applies"] = WaybillApplies;
            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }
    }
}
