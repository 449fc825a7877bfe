/*
 * Deserialization target for the listShopNetsite reply. data holds the carrier's logistics_code
 * and company_type plus a list of Netsite entries. Each entry has allocation, cancel and recycle
 * counts and a list of sender addresses.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinLogisticsListShopNetsiteResponse
    {
        public DyListShopNetsiteData data { get; set; }
        public int err_no { get; set; }
        public string log_id { get; set; }
        public string message { get; set; }
        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
    }

    public class DyListShopNetsiteData
    {
        public int company_type { get; set; }
        public string logistics_code { get; set; }
        public List<Netsite> netsites { get; set; }
    }

    public class Netsite
    {
        public int allocated_quantity { get; set; }
        /// <summary>
        /// amount is a string, so the reply's text is kept exactly as received and is not parsed as
        /// a number.
        /// </summary>
        public string amount { get; set; }
        public int cancelled_quantity { get; set; }
        public string company { get; set; }
        public int company_type { get; set; }
        public string netsite_code { get; set; }
        public string netsite_name { get; set; }
        public int recycled_quantity { get; set; }
        public List<Sender_Address> sender_address { get; set; }
    }

    public class Sender_Address
    {
        public string city_name { get; set; }
        public string detail_address { get; set; }
        public string district_name { get; set; }
        public string province_name { get; set; }
        /// <summary>
        /// street_name is typed object, so it accepts a string, null or any nested JSON value
        /// without failing.
        /// </summary>
        public object street_name { get; set; }
    }

}
