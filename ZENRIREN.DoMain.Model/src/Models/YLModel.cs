/*
 * Models responses of a paged trade API and their payloads. Result<T> and YLResult wrap a status,
 * message and code around data. YlData carries the paging flag, total count and trades, and each
 * TradesItem groups payments, order items, a receiver, a refund and shipments, with shipments
 * listing their item lines. FullResult and DelData wrap a single trade or shipment. Most money, id
 * and time values are strings and need parsing before arithmetic.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// Holds a client id and secret pair as plain strings.
    /// </summary>
    public class YlSecrect
    {
        public string ClientId { get; set; }

        public string ClientSecret { get; set; }
    }

    /// <summary>
    /// This is a generic envelope. Result&lt;YlData&gt; has the same members as YLResult, so either
    /// type can hold a paged response.
    /// </summary>
    public class Result<T>
    {
        public string status { get; set; }

        public T data { get; set; }

        public string msg { get; set; }

        public string code { get; set; }
    }

    /// <summary>
    /// 分页
    /// </summary>
    public class YLResult
    {
        public string status { get; set; }

        public YlData data { get; set; }

        public string msg { get; set; }

        public string code { get; set; }
    }

    /// <summary>
    /// pay_fee and the other values are strings, so "12.30" must be parsed before the payments of a
    /// trade can be summed.
    /// </summary>
    public class Payment
    {
        public string buyer_account { get; set; }

        public string modified { get; set; }

        public string outer_no { get; set; }

        public string pay_fee { get; set; }

        public string pay_time { get; set; }

        public string payment_code { get; set; }

        public string payment_id { get; set; }

        public string seller_account { get; set; }

        public string status { get; set; }

        public string supplier_id { get; set; }

        public string t_begin { get; set; }

        public string tid { get; set; }
    }

    public class Sku_propertiesItem
    {
        public string label { get; set; }

        public string name { get; set; }
    }

    /// <summary>
    /// num, sent_num and weight are int while prices are strings. An unset count reads as 0, so num
    /// 3 with sent_num 0 cannot be told apart from a sent_num that was never filled.
    /// </summary>
    public class Order_itemsItem
    {
        public string adjust_price { get; set; }

        public string iid { get; set; }

        public int num { get; set; }

        public string oid { get; set; }

        public string pic_path { get; set; }

        public string price { get; set; }

        public string refund_status { get; set; }

        public string sale_price { get; set; }

        public int sent_num { get; set; }

        public string sku_code { get; set; }

        public string sku_id { get; set; }
        /// <summary>
        /// Each entry is a label and name pair, and the list starts null.
        /// </summary>
        public List<Sku_propertiesItem> sku_properties { get; set; }

        public string tid { get; set; }

        public string title { get; set; }

        public int weight { get; set; }
    }

    /// <summary>
    /// Holds a refund record in which every field, including refund_fee and the times, is a string.
    /// </summary>
    public class YLRefund
    {
        public string application_type { get; set; }

        public string created { get; set; }

        public string modified { get; set; }

        public string receive_status { get; set; }

        public string refund_fee { get; set; }

        public string refund_id { get; set; }

        public string refund_imgs { get; set; }

        public string refund_note { get; set; }

        public string refund_reason { get; set; }

        public string refund_type { get; set; }

        public string refused_note { get; set; }

        public string status { get; set; }

        public string supplier_id { get; set; }

        public string t_begin { get; set; }

        public string t_sent { get; set; }

        public string tid { get; set; }
    }

    /// <summary>
    /// 发货单的明细
    /// </summary>
    public class shipping_item      
    {
        /// <summary>
        /// 订单的数量
        /// </summary>
        public int num { get; set; }

        public string oid { get; set; }

        /// <summary>
        /// 物流ID
        /// </summary>
        public string shipping_id { get; set; }

        /// <summary>
        /// sku id 
        /// </summary>
        public string sku_id { get; set; }
    }

    /// <summary>
    /// Holds one trade: a single refund object but lists of payments, order items and shipments,
    /// each null until assigned.
    /// </summary>
    public class TradesItem
    {
        public YLRefund refund { get; set; }

        public List<Payment> payments { get; set; }

        public string buyer_memo { get; set; }

        public string close_time { get; set; }

        public string consign_time { get; set; }

        public string created { get; set; }

        public string end_time { get; set; }

        /// <summary>
        /// has_refund is a string, separate from the refund object above, and nothing here keeps
        /// the two consistent.
        /// </summary>
        public string has_refund { get; set; }

        /// <summary>
        /// items_num is a separate int, not derived from order_items.Count.
        /// </summary>
        public int items_num { get; set; }

        public string modified { get; set; }

        public List<Order_itemsItem> order_items { get; set; }

        public string pic_path { get; set; }

        public Receiver receiver { get; set; }

        public string shipping_fee { get; set; }

        public List<ShippingsItem> shippings { get; set; }

        public string status { get; set; }

        public string supplier_memo { get; set; }

        public string tid { get; set; }

        public string title { get; set; }

        /// <summary>
        /// total_goods_fee, total_items_fee, total_trade_fee, trade_adjust_price and shipping_fee
        /// are independent strings. No total is computed from the others here.
        /// </summary>
        public string total_goods_fee { get; set; }

        public string total_items_fee { get; set; }

        public string total_trade_fee { get; set; }

        public string trade_adjust_price { get; set; }

        public string trade_type { get; set; }
    }

    /// <summary>
    /// 易联的数据
    /// </summary>
    public class YlData
    {
        /// <summary>
        /// An unset has_next reads false, so a loop that pages while it is true stops after a
        /// response lacking the field.
        /// </summary>
        public bool has_next { get; set; }

        /// <summary>
        /// total_results is an int separate from trades, so it need not equal trades.Count for one
        /// response.
        /// </summary>
        public int total_results { get; set; }

        public List<TradesItem> trades { get; set; }
    }

    public class Receiver
    {
        public string receiver_address { get; set; }

        public string receiver_city { get; set; }

        public string receiver_district { get; set; }

        public string receiver_mobile { get; set; }

        public string receiver_name { get; set; }

        public string receiver_phone { get; set; }

        public string receiver_state { get; set; }

        public string receiver_zip { get; set; }

        public string tid { get; set; }
    }

    /// <summary>
    /// Holds a shipment with a carrier code and name, a logistics number and its item lines.
    /// is_no_express is a string flag, not a bool.
    /// </summary>
    public class ShippingsItem
    {
        public string company_code { get; set; }

        public string company_name { get; set; }

        public string created { get; set; }
        public string is_no_express { get; set; }

        public List<Item_listItem> item_list { get; set; }

        public string logistics_no { get; set; }

        public string modified { get; set; }

        public string shipping_id { get; set; }

        public string tid { get; set; }
    }

    public class Item_listItem
    {
        /// <summary>
        /// 发货单ID，必要
        /// </summary>
        public string trade_fulfill_id { get; set; }

        /// <summary>
        /// 订单明细ID
        /// </summary>
        public string trade_item_id { get; set; }

        /// <summary>
        /// sku_id is text here, while MatrixOrderItem in MatrixEcshopModel.cs uses int.
        /// </summary>
        public string sku_id { get; set; }

        /// <summary>
        /// 发货单中明细包含订单itemId对应数量
        /// </summary>
        public int quantity { get; set; }
        /// <summary>
        /// 是否不发货标识
        /// </summary>
        public int Is_supplied { get; set; }
    }

    /// <summary>
    /// Like YLResult, but with one TradesItem as data and no msg or code.
    /// </summary>
    public class FullResult
    {
        public string status { get; set; }

        public TradesItem data { get; set; }
    }

    /// <summary>
    /// 发货单的数据
    /// </summary>
    public class DelData
    {
        /// <summary>
        /// Wraps a single shipment under the name shipping.
        /// </summary>
        public ShippingsItem shipping { get; set; }
    }
}
