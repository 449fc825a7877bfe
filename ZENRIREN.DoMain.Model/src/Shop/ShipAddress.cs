using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// Plain data holder with no validation; every string may be null and every count starts at
    /// zero.
    /// </summary>
    public class ShipAddress
    {
        public string Address { get; set; }
        public string Logistics { get; set; }
        public string PointCode { get; set; }
        public string SettleAccount { get; set; }
        /// <summary>
        /// 前天已经发货的订单数量
        /// </summary>
        public long UserDlyCount { get; set; }
        /// <summary>
        /// 前天抓取的订单总数量
        /// </summary>
        public long TotalCount { get; set; }
        /// <summary>
        /// 前天抓取的订单异常订单数量
        /// </summary>
        public long CancelCount { get; set; }
        /// <summary>
        /// 获取省
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 获取市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 获取县
        /// </summary>
        public string District { get; set; }
        /// <summary>
        /// 获取镇 详细地址
        /// </summary>
        public string Detail { get; set; }
    }
}
