namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 交易标签 (table TradeLabel)
    /// </summary>
    public class TradeLabel
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 标签名称
        /// </summary>
        public string LabelName { get; set; }

        /// <summary>
        /// 标签内容
        /// </summary>
        public string LabelContent { get; set; }

        /// <summary>
        /// 标签颜色
        /// </summary>
        public string LabelColor { get; set; }

        /// <summary>
        /// 卖家备注
        /// </summary>
        public string SellerRemark { get; set; }

        /// <summary>
        /// 买家留言
        /// </summary>
        public string BuyerRemark { get; set; }

        /// <summary>
        /// 商品属性
        /// </summary>
        public string GoodsAttr { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string GoodsSellCode { get; set; }

        /// <summary>
        /// 买家旗帜
        /// </summary>
        public bool IsBuyerSign { get; set; }

        /// <summary>
        /// 全部条件匹配
        /// </summary>
        public bool IsMatchAll { get; set; }
    }
}
