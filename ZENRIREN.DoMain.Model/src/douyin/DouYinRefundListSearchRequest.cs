/*
 * Builds the trade.refundListSearch call, which searches after-sale orders by time window and
 * status. GetParamJson puts the three string properties into a string dictionary, giving the keys
 * end_time, start_time and status in that order.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// 【订单搜索】接口调用类（订单开通权限后才能使用）
    /// </summary>
    public class DouYinRefundListSearchRequest : IDouYinRequest
    {
        /// <summary>
        /// 下单开始时间 
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 下单结束时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 退货状态：PENDING_MERCHANT_USER待商家处理，WAIT_BUYER_RETURN_GOODS买家已响应等待买家退货，WAIT_SELLER_CONSIGNTED已同意 等待商家收货，REFUND_SUCCESS退款成功，REFUND_CLOSE退款关闭
        /// </summary>
        public string Status { get; set; }
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "trade.refundListSearch";
        public string AccessToken { get; set; }
        //定义API名称：API_Name
        public string ApiName => "trade/refundListSearch";
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, string> tsd = new SortedDictionary<string, string>();
            tsd["start_time"] = this.StartTime;
            tsd["end_time"] = this.EndTime;
            // Nothing is checked or defaulted: an unset StartTime, EndTime or Status goes out as
            // JSON null, and the time strings are sent exactly as the caller formatted them.
            tsd["status"] = this.Status;

            return JsonConvert.SerializeObject(tsd);
        }
    }
}
