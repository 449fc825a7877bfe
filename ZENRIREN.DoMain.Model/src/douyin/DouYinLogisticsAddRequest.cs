/*
 * Builds the order.logisticsAdd call, which ships one order under one waybill. GetParamJson uses a
 * string-to-string dictionary, so every value is a JSON string or null. The keys come out as
 * company, company_code, logistics_code, logistics_id, order_id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【发货】接口调用类
    /// </summary> 
    public class DouYinLogisticsAddRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        /// <summary>
        /// 交易编号
        /// </summary>
        public string TradeNo { get; set; }

        public string LogisticsId { get; set; }

        public string Company { get; set; }
        public string WayBillNo { get; set; }

        public string CompanyCode { get; set; }
        public string Method => "order.logisticsAdd";
        //定义API名称：API_Name
        public string ApiName => "order/logisticsAdd";
        public string AccessToken { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, string> tsd = new SortedDictionary<string, string>();
            tsd["order_id"] = TradeNo;
            tsd["logistics_id"] = LogisticsId;
            tsd["company"] = Company;
            // The waybill number is sent under the key logistics_code, not under a key named after
            // the waybill.
            tsd["logistics_code"] = WayBillNo;
            tsd["company_code"] = CompanyCode;
            //组合成JSON内容
            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }
    }
}
