/*
 * Builds the order.logisticsAddMultiPack call, which ships one order in several packages. Each
 * DouYinPack in DouYinPacks becomes an element of pack_list. GetParamJson writes is_reject_refund,
 * order_id, pack_list and request_id in that sorted order, with the flag as a JSON true or false.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【发货】接口调用类
    /// </summary> 
    public class DouYinLogisticsAddMultiPackRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public List<DouYinPack> DouYinPacks { get; set; }
        public bool IsRejectRefund { get; set; }
        public string TradeNo { get; set; }
        public string RequestId { get; set; }
        public string Method => "order.logisticsAddMultiPack";
        //定义API名称：API_Name
        public string ApiName => "order/logisticsAddMultiPack";
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            // With no pack list the method returns an empty string rather than a JSON object, so
            // in that case the caller gets no body at all.
            if (DouYinPacks == null)
                return "";

            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            tsd["is_reject_refund"] = IsRejectRefund;
            tsd["order_id"] = TradeNo;
            tsd["pack_list"] = DouYinPacks;
            tsd["request_id"] = RequestId;
            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }
        public string AccessToken { get; set; }
    }


}
