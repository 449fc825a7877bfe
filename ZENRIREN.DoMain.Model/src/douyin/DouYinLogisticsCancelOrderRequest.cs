/*
 * Builds the logistics.cancelOrder call, which cancels an electronic waybill. GetParamJson maps
 * CpCode to logistics_code, WayBillNo to track_no and UserId to user_id, each as a JSON string or
 * null.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// 【取消电子面单】接口调用类
    /// </summary>
    public class DouYinLogisticsCancelOrderRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "logistics.cancelOrder";
        //定义API名称：API_Name
        public string ApiName => "logistics/cancelOrder";
        public string AccessToken { get; set; }

        public string CpCode { get; set; }

        public string WayBillNo { get; set; }

        public string UserId { get; set; }

        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            tsd["logistics_code"] = this.CpCode;
            tsd["track_no"] = this.WayBillNo;
            // UserId is a string here, so it is sent quoted, unlike the numeric user_id of the
            // newCreateOrder request.
            tsd["user_id"] = this.UserId;
            string result = JsonConvert.SerializeObject(tsd);
            return result;
        }
    }
}
