/*
 * Holds order shapes read from JSON. PddTradeResult wraps order_list_get_response with total_count
 * and a list of PddTrade. PddTradeRsp wraps order_info_get_response with a request_id and one
 * PddTrade. No JsonProperty attributes are used, so property names equal the snake_case keys. The
 * depot, memo and service-fee types are plain containers.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Models
{
    //拼多多单独订单对象
    public class Order_Depot_Info
    {
        public string depot_code { get; set; }
        public string depot_id { get; set; }
        public string depot_name { get; set; }
        public int depot_type { get; set; }
        public string ware_id { get; set; }
        public string ware_name { get; set; }
        public string ware_sn { get; set; }
        public int ware_type { get; set; }

    }

    public class PddExpressMemo
    {
        public int scene { get; set; }
        public string tag { get; set; }
    }

    public class Service_Fee_Detail
    {
        /// <summary>
        /// service_fee is a float, so amounts carry single-precision rounding.
        /// </summary>
        public float service_fee { get; set; }
        public string service_name { get; set; }
    }


    /// <summary>
    /// ConfirmTime and ServicefeeDetail hold the same single int field, consolidate_type.
    /// </summary>
    public class ConfirmTime
    {
        public int consolidate_type { get; set; }
    }

    public class ServicefeeDetail
    {
        public int consolidate_type { get; set; }
    }

    //查询拼多单信息
    public class PddTradeResult
    {
        public PddTrades order_list_get_response { get; set; }

    }

    public class PddTrades
    {
        public int total_count { get; set; }

        public List<PddTrade> order_list { get; set; }
    }

    //查询拼多多订单详情
    public class PddTradeRsp
    {
        public Order_Info_Get_Response order_info_get_response { get; set; }
    }
    public class Order_Info_Get_Response
    {
        public string request_id { get; set; }

        public PddTrade order_info { get; set; }
    }

}
