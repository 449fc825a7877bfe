/*
 * Builds the order.logisticsAddSinglePack call, where the orders in TradeNos share one package.
 * GetParamJson sends order_id_list as a JSON array, the carrier fields under their own lower-case
 * names, request_id, and shipped_order_info as an array of shipped_order_info_single objects, all
 * in sorted key order.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// Same shape as shipped_order_info in the multi-pack types, but kept as its own type for this
    /// request.
    /// </summary>
    public class shipped_order_info_single
    {
        public int shipped_num { get; set; }
        /// <summary>
        /// 字节订单ID
        /// </summary>
        public string shipped_order_id { get; set; }
    }
    /// <summary>
    /// 【发货】接口调用类
    /// </summary> 
    public class DouYinLogisticsAddSingleRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public List<shipped_order_info_single> shipped_order_info { get; set; }
        public bool IsRejectRefund { get; set; }
        public List<string> TradeNos { get; set; }
        public string RequestId { get; set; }
        public string AddressId { get; set; }

        public string company { get; set; }

        public string company_code { get; set; }

        public string logistics_code { get; set; }

        public string logistics_id { get; set; }
        public string Method => "order.logisticsAddSinglePack";
        //定义API名称：API_Name
        public string ApiName => "order/logisticsAddSinglePack";
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            // A null shipped_order_info list makes the method return an empty string instead of
            // JSON, even when TradeNos is set.
            if (shipped_order_info == null)
                return "";

            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            // TradeNos goes out as an array, and a null list becomes "order_id_list":null.
            tsd["order_id_list"] = TradeNos;
            tsd["logistics_code"] = logistics_code;
            tsd["logistics_id"] = logistics_id;
            tsd["company"] = company;
            tsd["company_code"] = company_code;
            tsd["request_id"] = RequestId;
            tsd["shipped_order_info"] = this.shipped_order_info;
            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }
        public string AccessToken { get; set; }
    }
}
