/*
 * Request for pdd.order.list.get. The caller fills the status filters, a confirmation-time window
 * and paging, and GetParam sends all six values on every call.
 */
using Top.Api;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddOrderListGetRequest:IPddRequest
    {
        /// <summary>
        /// 组合查询时的最早成交时间，时间戳，如果此值不为空，end_confirm_at也不能为空。
        /// </summary>
        public long StartConfirmAt { get; set; }

        /// <summary>
        /// 组合查询时的最晚成交时间，时间戳
        /// </summary>
        public long EndConfirmAt { get; set; }

        /// <summary>
        /// 页码，注意从1开始
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 订单状态（0 新单，1 处理中）
        /// </summary>
        public int OrderStatus { get; set; }

        /// <summary>
        /// 订单售后状态（1无售后或售后关闭，2售后处理中，3退款中，4退款成功）
        /// </summary>
        public int RefundStatus { get; set; }

        /// <summary>
        /// 页大小（不传或0默认100，最大传100）
        /// </summary>
        public int PageSize { get; set; }

        #region Implementation of IPDDRequest

        public string ApiName
        {
            get { return "pdd.order.list.get"; }
        }

        public string AccessToken { get; set; }

        public TopDictionary GetParam()
        {
            // Unset fields go out as 0 rather than being left out, so a request without a time
            // window still sends start_confirm_at=0 and end_confirm_at=0. For example, Page=1,
            // PageSize=100, OrderStatus=1 and RefundStatus=1 are sent alongside those two times.
            return new TopDictionary() { { "order_status", OrderStatus }, { "refund_status", RefundStatus }, { "start_confirm_at", StartConfirmAt }, { "end_confirm_at", EndConfirmAt }, { "page", Page }, { "page_size", PageSize } };
        }
        #endregion
    }
}
