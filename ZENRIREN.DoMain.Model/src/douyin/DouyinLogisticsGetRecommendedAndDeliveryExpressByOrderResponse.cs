/*
 * Receives the per-order carrier recommendation reply. The outer object holds the status fields
 * and a data wrapper whose own data list has one entry per order_id. Each entry lists candidate
 * carriers in express_info_list, with deliverability, recommendation and rate metrics, and gives
 * privilege labels with reasons in order_privilege_info_list.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponse
    {
        public DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponseData data { get; set; }

        public int code { get; set; }

        public string msg { get; set; }

        public string sub_code { get; set; }

        public string sub_msg { get; set; }
    }

    /// <summary>
    /// Adds a second data level, so the per-order entries sit at data.data in the reply.
    /// </summary>
    public class DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponseData
    {
        public List<DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponseDatum> data { get; set; }
    }

    public class DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponseDatum
    {
        public Express_Info_List[] express_info_list { get; set; }

        public string order_id { get; set; }

        public Order_Privilege_Info_List[] order_privilege_info_list { get; set; }
    }
    /// <summary>
    /// Flags such as is_deliverable and is_recommended, and all the percentage and rate metrics,
    /// are held as strings. Callers compare them as text or parse them; they are not read as bools
    /// or numbers.
    /// </summary>
    public class Express_Info_List
    {
        /// <summary>
        /// The mixed-case names ccr_Info and tail_Info still bind to lowercase JSON keys, because
        /// Json.NET falls back to case-insensitive matching when no exact name matches.
        /// </summary>
        public Ccr_Info ccr_Info { get; set; }

        public Collect_Sign_Info collect_sign_info { get; set; }

        public string express { get; set; }

        public string is_deliverable { get; set; }

        public string is_recommended { get; set; }

        public string is_shop_eBill { get; set; }

        public string rank_route { get; set; }

        public Tail_Info tail_Info { get; set; }

        public string undeliverable_reason { get; set; }
    }

    public class Ccr_Info
    {
        public string ccr_rate { get; set; }

        public string level_percent { get; set; }

        public string optimized_percent { get; set; }
    }

    public class Collect_Sign_Info
    {
        public string avg_cost_hours { get; set; }

        public string level_percent { get; set; }

        public string optimized_percent { get; set; }
    }

    public class Tail_Info
    {
        public string level_percent { get; set; }

        public string optimized_percent { get; set; }

        public string tail_rate { get; set; }
    }

    public class Order_Privilege_Info_List
    {
        public string code { get; set; }

        public string label { get; set; }

        public string reason { get; set; }
    }

    /// <summary>
    /// A flat address split into province, city, district and street names, plus a free-text detail
    /// line.
    /// </summary>
    public class SendAddress
    {
        public string city_name { get; set; }

        public string detail_address { get; set; }

        public string district_name { get; set; }

        public string province_name { get; set; }

        public string street_name { get; set; }
    }

    public class OrderNoInfo
    {
        public string order_id { get; set; }
    }
}
