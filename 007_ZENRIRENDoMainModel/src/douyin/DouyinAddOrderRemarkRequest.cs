using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// Request to add a remark and a star flag to one order.
    /// </summary>
    public class DouyinAddOrderRemarkRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "order.addOrderRemark";
        public string AccessToken { get; set; }
        //定义API名称：API_Name
        public string ApiName => "order/addOrderRemark";

        public string TradeNo { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// GetParamJson ignores this value and always sends "true".
        /// </summary>
        public string IsAddstar { get; set; }

        public string Star { get; set; }

        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            // Keys are kept sorted so the serialized body has a fixed field order.
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            tsd["order_id"] = TradeNo;
            tsd["remark"] = Remark;
            // This is the string "true", not a JSON boolean, and it is sent whatever IsAddstar
            // holds.
            tsd["is_add_star"] = "true";
            tsd["star"] = Star;

            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }

    }
}
