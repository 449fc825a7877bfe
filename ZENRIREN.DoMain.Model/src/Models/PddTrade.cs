using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 拼多多订单 (order_list / order_info item); receiver fields may be encrypted.
    /// </summary>
    public class PddTrade
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_sn { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public string receiver_name { get; set; }

        /// <summary>
        /// 收件人电话
        /// </summary>
        public string receiver_phone { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 街道
        /// </summary>
        public string street { get; set; }

        /// <summary>
        /// 收件地址 (详细)
        /// </summary>
        public string receiver_address { get; set; }

        public string province { get; set; }

        public string city { get; set; }

        public string town { get; set; }

        public int province_id { get; set; }

        public int city_id { get; set; }

        public int town_id { get; set; }

        /// <summary>
        /// 订单状态 (1 待发货, 2 已发货待签收, 3 已签收)
        /// </summary>
        public int order_status { get; set; }

        public int refund_status { get; set; }

        public int confirm_status { get; set; }

        public int group_status { get; set; }

        public int trade_type { get; set; }

        public string created_time { get; set; }

        public string confirm_time { get; set; }

        public string updated_at { get; set; }

        public string shipping_time { get; set; }

        public int logistics_id { get; set; }

        public string tracking_number { get; set; }

        /// <summary>
        /// 商家备注及旗帜
        /// </summary>
        public string remark { get; set; }

        public int remark_tag { get; set; }

        public string remark_tag_name { get; set; }

        public string waybill_type { get; set; }

        public List<Item_List> item_list { get; set; }
    }

    /// <summary>
    /// 订单商品 (item_list)
    /// </summary>
    public class Item_List
    {
        public string goods_name { get; set; }

        public int goods_count { get; set; }
    }
}
