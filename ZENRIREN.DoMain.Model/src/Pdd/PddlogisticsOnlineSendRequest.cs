/*
 * Request for pdd.logistics.online.send. The caller sets the logistics company ID, order number
 * and waybill number, and GetParam maps them to logistics_id, order_sn and tracking_number.
 */
using Top.Api;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    /// <summary>
    /// 物流订单同步接口
    /// https://open.pinduoduo.com/#/apidocument/apireference?api=pdd.logistics.online.send
    /// </summary>
    public class PddlogisticsOnlineSendRequest : IPddRequest
    {
        /// <summary>
        /// 物流公司ID
        /// </summary>
        public long LogisticsId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string TradeNo { get; set; }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string WayBillNo { get; set; }

        #region Implementation of IPDDRequest
        public string ApiName
        {
            get { return "pdd.logistics.online.send"; }
        }

        public string AccessToken { get; set;}

        public TopDictionary GetParam()
        {
            // All three values are sent on every call, so an unset LogisticsId goes out as 0 and
            // unset strings go out as null.
            return new TopDictionary() { {"logistics_id", LogisticsId}, {"order_sn", TradeNo}, {"tracking_number", WayBillNo}};
        }
        #endregion
    }
}
