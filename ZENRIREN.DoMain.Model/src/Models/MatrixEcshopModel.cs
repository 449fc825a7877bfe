/*
 * Models a trade as a nested tree. MatrixEcshopTrades holds MatrixEcshopOrders, whose order list
 * holds MatrixEcshopOrder entries, and each entry has a MatrixEcshopOrderItems wrapper around a
 * list of MatrixOrderItem. Each level wraps its list in a one-property class, so a null can occur
 * at the wrapper or at the list inside it, and both need checking before iteration. Most money,
 * time and flag values are strings, so callers parse them before arithmetic or comparison.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// Has the same property names and types as MatrixTrades except orders, which points to the
    /// Ecshop order types. A change to one trade shape is not carried over to the other.
    /// </summary>
    public class MatrixEcshopTrades
    {
        public string seller_email { get; set; }
        public string buyer_name { get; set; }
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
        public string pay_time { get; set; }
        public string total_currency_fee { get; set; }
        public string shipping_type { get; set; }
        public string receiver_address { get; set; }
        public string has_invoice { get; set; }
        public string is_delivery { get; set; }
        public MatrixEcshopOrders orders { get; set; }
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
        /// Fees are text, so a value such as "99.50" needs decimal.Parse, with a fixed culture,
        /// before it can be summed with shipping_fee or compared.
        /// </summary>
        public string total_trade_fee { get; set; }
        public string buyer_flag { get; set; }
        public string trade_type { get; set; }
        public string buyer_uname { get; set; }
        public string commission_fee { get; set; }
        public string seller_flag { get; set; }
        /// <summary>
        /// is_errortrade and buyer_rate are the only bool members here. An unset value stays false,
        /// so false cannot tell "not an error trade" from "never filled".
        /// </summary>
        public bool is_errortrade { get; set; }
        public string buyer_email { get; set; }
        public string trade_discount_fee { get; set; }
        public string invoice_fee { get; set; }
        public string tid { get; set; }
        public string buyer_alipay_no { get; set; }
        public bool buyer_rate { get; set; }
        public string receiver_mobile { get; set; }
        public string confirm_time { get; set; }
        public string goods_discount_fee { get; set; }
        public string seller_mobile { get; set; }
        public string mark_desc { get; set; }
        /// <summary>
        /// seller_rate is text while buyer_rate is bool, so the two rating flags are read
        /// differently.
        /// </summary>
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

    public class MatrixEcshopOrders
    {
        /// <summary>
        /// The list sits under the name order and is null until assigned, so iterate only after
        /// checking both orders and orders.order.
        /// </summary>
        public List<MatrixEcshopOrder> order { get; set; }
    }

    public class MatrixEcshopOrderItems
    {
        /// <summary>
        /// Here the item list is named item, whereas MatrixOrderItems names its list order_item.
        /// Both hold MatrixOrderItem, so code moving items between the two shapes must map the
        /// property name.
        /// </summary>
        public List<MatrixOrderItem> item { get; set; }
    }

    public class MatrixOrderItem
    {
        public string status { get; set; }
        /// <summary>
        /// sku_id and num are int, and price and sale_price are float, unlike the string fees
        /// around them. An unset value reads as 0.
        /// </summary>
        public int sku_id { get; set; }
        public string cid { get; set; }
        public string name { get; set; }
        public string sku_properties_string { get; set; }
        public string item_type { get; set; }
        public string discount_fee { get; set; }
        public string bn { get; set; }
        /// <summary>
        /// This is typed object, so it can hold any shape. sku_properties_string is a separate text
        /// field, and nothing here keeps the two in step.
        /// </summary>
        public object sku_properties { get; set; }
        public string total_item_fee { get; set; }
        public string weight { get; set; }
        public float price { get; set; }
        public string iid { get; set; }
        public int num { get; set; }
        public float sale_price { get; set; }
        public string pic_path { get; set; }
        public string score { get; set; }
        public string payment { get; set; }
        public string sendnum { get; set; }
    }

    public class MatrixEcshopOrder
    {
        public string status { get; set; }
        public string logistics_company { get; set; }
        public string total_order_fee { get; set; }
        public string weight { get; set; }
        public string title { get; set; }
        public string discount_fee { get; set; }
        public string type { get; set; }
        public string bn { get; set; }
        /// <summary>
        /// oid is a nullable long, so an absent id is null rather than 0. iid below is a plain long
        /// that defaults to 0.
        /// </summary>
        public long? oid { get; set; }
        public string logistics_code { get; set; }
        public MatrixEcshopOrderItems order_items { get; set; }
        public string price { get; set; }
        public bool is_oversold { get; set; }
        public string cid { get; set; }
        public string type_alias { get; set; }
        public string sale_price { get; set; }
        public int items_num { get; set; }
        public long iid { get; set; }
        /// <summary>
        /// orders_bn appears only on this order type, not on MatrixOrder.
        /// </summary>
        public string orders_bn { get; set; }
    }
}
