/*
 * Shapes the waybill-type report reply: the root key holds a request id and a result_list that
 * gives a success flag for each order_sn, so every order has its own outcome.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{

    public class PddOpenWaybillTypeResponse
    {
        /// <summary>
        /// 商家报备运单响应结果。
        /// </summary>
        public Open_Waybill_Type_Report_Response open_waybill_type_report_response { get; set; }
    }

    public class Open_Waybill_Type_Report_Response
    {
        public List<ResultList> result_list { get; set; }

        public string request_id { get; set; }
    }

    public class ResultList
    {
        public bool success { get; set; }

        public string order_sn { get; set; }
    }

}
