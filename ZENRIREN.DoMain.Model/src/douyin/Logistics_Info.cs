/*
 * Shipment record for a Douyin order, holding the tracking number, the carrier code and name, an
 * int ship time and a delivery id.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class Logistics_Info
    {
        public string tracking_no { get; set; }
        public string company { get; set; }
        public int ship_time { get; set; }
        public string delivery_id { get; set; }
        public string company_name { get; set; }
        public List<Product_Info> product_info { get; set; }
    }
    /// <summary>
    /// One product in a shipment, with price and count as ints and its spec name/value pairs.
    /// </summary>
    public class Product_Info
    {
        public string product_name { get; set; }
        public int price { get; set; }
        public string outer_sku_id { get; set; }
        public long sku_id { get; set; }
        public Sku_Specs[] sku_specs { get; set; }
        public int product_count { get; set; }
        public long product_id { get; set; }
        public string sku_order_id { get; set; }
    }

    /// <summary>
    /// Name/value pair for one spec of a shipped SKU.
    /// </summary>
    public class Sku_Specs
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
