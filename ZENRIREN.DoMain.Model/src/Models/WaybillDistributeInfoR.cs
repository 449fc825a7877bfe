/*
 * Pairs a cp_code with a list of address pairs, each tying a trade order code and a waybill code
 * to a shipping address and a consignee address.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    public class WaybillDistributeInfoR
    {
        public string cp_code { get; set; }

        public List<Address_Pairs> address_pairs { get; set; }
    }
    public class Address_Pairs
    {
        public Shipping_Address shipping_address { get; set; }

        public string trade_order_code { get; set; }

        public Consignee_Address consignee_address { get; set; }

        public string waybill_code { get; set; }
    }
}
