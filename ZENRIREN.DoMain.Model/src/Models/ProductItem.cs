/*
 * Describes one product line of an order, with price, quantity, refund and SKU attributes as name
 * and value pairs. Collections here are List<T> and amounts are double, unlike the float,
 * array-based Productitem in C2MOrderInfo.cs.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    public class SkuInfo
    {
        public string name { get; set; }

        public string value { get; set; }
    }

    public class ProductItem
    {
        public string cargoNumber { get; set; }

        public double itemAmount { get; set; }

        public string name { get; set; }

        public double price { get; set; }

        public long productID { get; set; }

        public List<string> productImgUrl { get; set; }

        public string productSnapshotUrl { get; set; }

        public int quantity { get; set; }
        public double refund { get; set; }

        public long skuID { get; set; }

        public string status { get; set; }

        public long subItemID { get; set; }

        public string type { get; set; }

        public string unit { get; set; }

        /// <summary>
        /// The element type is object, so entries must be cast or inspected before use.
        /// </summary>
        public List<object> guaranteesTerms { get; set; }

        public string productCargoNumber { get; set; }

        public List<SkuInfo> skuInfos { get; set; }

        public double entryDiscount { get; set; }

        public string specId { get; set; }
    }
}
