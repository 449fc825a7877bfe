/*
 * Models a trade with its orders: MatrixTrades holds MatrixOrders, whose order list holds
 * MatrixOrder entries with their item lists. Most fields, including fees and times, are strings,
 * while is_errortrade and buyer_rate are the only bools. The field set mirrors MatrixEcshopTrades,
 * but orders lead to MatrixOrder, where ids are strings.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    public class MatrixTrades
    {
        public string seller_email { get; set; }
        public string buyer_name { get; set; }
        /// <summary>
        /// is_cod, has_invoice and the other yes/no fields are strings, not bools, so the set of
        /// accepted values is not fixed by this type.
        /// </summary>
        public string is_cod { get; set; }
        public string consign_time { get; set; }
        public string receiver_email { get; set; }
        public string point_fee { get; set; }
        public string currency_rate { get; set; }
        public string seller_name { get; set; }
        public string trade_from { get; set; }
        public string currency { get; set; }
        public string step_trade_status { get; set; }
        public string total_weight { get; set; }
        /// <summary>
        /// pay_time, created, modified and the other times are kept as strings. Sorting them as
        /// text matches time order only when every value has the same fixed-width format.
        /// </summary>
        public string pay_time { get; set; }
        public string total_currency_fee { get; set; }
        public string shipping_type { get; set; }
        public string receiver_address { get; set; }
        public string has_invoice { get; set; }
        public string is_delivery { get; set; }
        /// <summary>
        /// This is null until set, so read orders.order only after checking both levels.
        /// </summary>
        public MatrixOrders orders { get; set; }
        public string trade_memo { get; set; }
        public string seller_alipay_no { get; set; }
        public string pay_cost { get; set; }
        public string invoice_desc { get; set; }
        public string is_force_wlb { get; set; }
        public string receiver_district { get; set; }
        public string receiver_city { get; set; }
        public string title { get; set; }
        public string buyer_message { get; set; }
        public string orders_discount_fee { get; set; }
        public string buyer_memo { get; set; }
        public string invoice_title { get; set; }
        public string from_type { get; set; }
        public string created { get; set; }
        public string seller_phone { get; set; }
        public string is_protect { get; set; }
        public string is_brand_sale { get; set; }
        public string receiver_time { get; set; }
        public string seller_memo { get; set; }
        public string receiver_state { get; set; }
        public string protect_fee { get; set; }
        public string seller_uname { get; set; }
        public string pay_status { get; set; }
        public string payment_type { get; set; }
        public string status { get; set; }
        /// <summary>
        /// total_trade_fee, total_goods_fee, shipping_fee and the discount fees are separate
        /// strings. No property here computes one from the others, so a total must be parsed and
        /// checked by the caller.
        /// </summary>
        public string total_trade_fee { get; set; }
        public string buyer_flag { get; set; }
        public string trade_type { get; set; }
        public string buyer_uname { get; set; }
        public string commission_fee { get; set; }
        public string seller_flag { get; set; }
        public bool is_errortrade { get; set; }
        public string buyer_email { get; set; }
        public string trade_discount_fee { get; set; }
        public string invoice_fee { get; set; }
        public string tid { get; set; }
        public string buyer_alipay_no { get; set; }
        /// <summary>
        /// buyer_rate is bool but seller_rate is a string, so the two are tested differently. An
        /// unset buyer_rate reads as false.
        /// </summary>
        public bool buyer_rate { get; set; }
        public string receiver_mobile { get; set; }
        public string confirm_time { get; set; }
        public string goods_discount_fee { get; set; }
        public string seller_mobile { get; set; }
        public string mark_desc { get; set; }
        public string seller_rate { get; set; }
        public string shipping_tid { get; set; }
        public string timeout_action_time { get; set; }
        public string total_goods_fee { get; set; }
        public string cod_status { get; set; }
        public string discount_fee { get; set; }
        public string receiver_phone { get; set; }
        public string step_paid_fee { get; set; }
        public string is_lgtype { get; set; }
        public string modified { get; set; }
        public string ship_status { get; set; }
        public string buyer_obtain_point_fee { get; set; }
        public string end_time { get; set; }
        public string payed_fee { get; set; }
        public string payment_tid { get; set; }
        public string receiver_name { get; set; }
        public string shipping_fee { get; set; }
        public string alipay_no { get; set; }
        public string receiver_zip { get; set; }
    }

    public class MatrixOrders
    {
        /// <summary>
        /// The list is null until assigned, so an unpopulated MatrixOrders has a null list, not an
        /// empty one.
        /// </summary>
        public List<MatrixOrder> order { get; set; }
    }
}
