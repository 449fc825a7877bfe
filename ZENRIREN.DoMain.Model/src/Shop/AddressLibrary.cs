namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 地址库 (table addresslibrary): a sender address kept per shop.
    /// </summary>
    public class AddressLibrary
    {
        public long Id { get; set; }

        /// <summary>
        /// 店铺
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 发件人
        /// </summary>
        public string Name { get; set; }

        public string Phone { get; set; }

        public string Mobile { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string District { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string AddressDetail { get; set; }

        /// <summary>
        /// 京东省,市,区id (e.g. "1,72,2799")
        /// </summary>
        public string FullJdAreaId { get; set; }

        /// <summary>
        /// 默认地址
        /// </summary>
        public bool IsDefault { get; set; }
    }
}
