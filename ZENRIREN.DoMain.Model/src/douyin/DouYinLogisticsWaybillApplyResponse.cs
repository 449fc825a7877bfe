/*
 * Deserialization target for the waybillApply reply. data.waybill_infos returns print_data and a
 * sign value for each order and track number. For failures, err_infos reuses Err_info from the
 * newCreateOrder response.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinLogisticsWaybillApplyResponse
    {
        public DouyinApplyData data { get; set; }
        public int err_no { get; set; }
        public string log_id { get; set; }
        public string message { get; set; }
        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
    }

    public class DouyinApplyData
    {
        public List<Err_info> err_infos { get; set; }
        public List<Waybill_Infos> waybill_infos { get; set; }

    }

    public class Waybill_Infos
    {
        public string order_id { get; set; }
        public string print_data { get; set; }
        public string sign { get; set; }
        public string track_no { get; set; }
    }

}
