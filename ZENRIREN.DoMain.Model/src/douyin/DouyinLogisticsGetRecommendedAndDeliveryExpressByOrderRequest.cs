/*
 * Builds the logistics.getRecommendedAndDeliveryExpressByOrder call from a sender address and a
 * list of order entries. GetParamJson sends them as order_info_list and sender_address, in that
 * sorted order, with each object serialized from its own public properties.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "logistics.getRecommendedAndDeliveryExpressByOrder";
        public string AccessToken { get;  set; }
        //定义API名称：API_Name
        public string ApiName => "logistics/getRecommendedAndDeliveryExpressByOrder";

        public SendAddress SenderAddress { get; set; }
        public List<OrderNoInfo> OrderInfoList { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            // Neither value is checked, so a null list or address is sent as JSON null.
            tsd["order_info_list"] = OrderInfoList;
            tsd["sender_address"] = SenderAddress;
            string result = JsonConvert.SerializeObject(tsd);
            return result;
        }
    }
}
