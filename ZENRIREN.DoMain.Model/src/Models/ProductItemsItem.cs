/*
 * One product line of a C2M trade: name, cargo numbers, product and SKU IDs as long, image URLs,
 * quantity, amount, status and a list of SkuInfo entries.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    public class ProductItemsItem
    {
        public int itemAmount { get; set; }

        public string name { get; set; }

        public string productCargoNumber{ get; set; }

        public long productID { get; set; }

        public List<string> productImgUrl { get; set; }

        public int quantity { get; set; }

        public List<SkuInfo> skuInfos { get; set; }

        public string status { get; set; }

        /// <summary>
        /// subItemID is a string, unlike productID and skuID.
        /// </summary>
        public string subItemID { get; set; }

        public long skuID { get; set; }

        public string cargoNumber{ get; set; }
    }
}
