/*
 * Deserialization target for the newCreateOrder reply. data splits results into ebill_infos and
 * err_infos. Each ebill_infos entry covers one created waybill with its order_id, pack_id,
 * track_no and sorting and package-center codes, while err_infos lists failures. Err_info is also
 * used by the waybill apply response.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinLogisticsNewCreateOrderResponse
    {
        public NewCreateOrderData data { get; set; }
        public int err_no { get; set; }
        public string log_id { get; set; }
        public string message { get; set; }
        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
    }

    public class NewCreateOrderData
    {
        public List<Ebill_Infos> ebill_infos { get; set; }
        public List<Err_info> err_infos { get; set; }
    }

    public class Err_info
    {
        public string err_code { get; set; }
        public string err_msg { get; set; }
    }

    public class Ebill_Infos
    {
        /// <summary>
        /// extra_resp is kept as a raw string.
        /// </summary>
        public string extra_resp { get; set; }
        public string order_channel { get; set; }
        public string order_id { get; set; }
        public string pack_id { get; set; }
        public string package_center_code { get; set; }
        public string package_center_name { get; set; }
        public string short_address_code { get; set; }
        public string short_address_name { get; set; }
        public string sort_code { get; set; }
        /// <summary>
        /// sub_waybill_codes is typed object, so it accepts any JSON shape or null.
        /// </summary>
        public object sub_waybill_codes { get; set; }
        public string track_no { get; set; }
    }
}
