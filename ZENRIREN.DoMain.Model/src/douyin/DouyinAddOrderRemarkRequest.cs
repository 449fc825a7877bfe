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
        /// GetParamJson sends this value in lower case, or "true" when it is not set.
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
            // This is a lower-case string, not a JSON boolean, and it is "true" when IsAddstar
            // is not set.
            tsd["is_add_star"] = (IsAddstar ?? "true").ToLower();
            tsd["star"] = Star;

            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }

    }
}
