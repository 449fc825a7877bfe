/*
 * Small camelCase shapes for refund and order list entries; Newtonsoft matches names
 * case-insensitively, so keys like shopId bind directly.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinRefundTradesResult
    {
        public string pid { get; set; }
        public int tag { get; set; }
        public int shopId { get; set; }
        public long aftersaleId { get; set; }
        public int aftersaleStatus { get; set; }
        public bool isRead { get; set; }
    }

    #region 省市区、引申信息

    public class Datum
    {
        public string pid { get; set; }
        public int shopId { get; set; }
        public bool isRead { get; set; }
        /// <summary>
        /// cancelTime is an int, unlike the long time fields in ShopOrderDetail.
        /// </summary>
        public int cancelTime { get; set; }
        public int orderStatus { get; set; }
        
    }
    #endregion
}
