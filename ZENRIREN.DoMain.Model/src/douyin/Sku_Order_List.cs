/*
 * Flat model of one SKU line of a Douyin order, with property names in the snake_case form of the
 * JSON keys. Several status and type codes come paired with a *_desc string. Nested details use
 * the After_Sale_Info, Campaign_Info, Inventory_List, Post_Addr1, Promotion_Detail1,
 * Sku_Order_Tag_Ui and Spec types.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    public class Sku_Order_List
    {
        /// <summary>
        /// after_sale_info, post_addr and promotion_detail are single nested objects.
        /// campaign_info, inventory_list, sku_order_tag_ui and spec are arrays. Any of them stays
        /// null if it is never set.
        /// </summary>
        public After_Sale_Info after_sale_info { get; set; }
        public int app_id { get; set; }
        public long author_id { get; set; }
        public string author_name { get; set; }
        public int b_type { get; set; }
        public string b_type_desc { get; set; }
        public int biz { get; set; }
        public string biz_desc { get; set; }
        public int c_biz { get; set; }
        public string c_biz_desc { get; set; }
        public Campaign_Info[] campaign_info { get; set; }
        public string cancel_reason { get; set; }
        public string channel_payment_no { get; set; }
        public int cid { get; set; }
        public string code { get; set; }
        /// <summary>
        /// Every *_time field in this class is a long and is kept as a raw number, not converted to
        /// DateTime.
        /// </summary>
        public long confirm_receipt_time { get; set; }
        public string content_id { get; set; }
        public long create_time { get; set; }
        /// <summary>
        /// The encrypted receiver and phone fields sit beside the plain post_receiver and post_tel.
        /// Nothing here decrypts the encrypted values or links the two forms.
        /// </summary>
        public string encrypt_post_receiver { get; set; }
        public string encrypt_post_tel { get; set; }
        public long exp_ship_time { get; set; }
        public long finish_time { get; set; }
        public int first_cid { get; set; }
        public int fourth_cid { get; set; }
        public int goods_type { get; set; }
        public bool has_tax { get; set; }
        public Inventory_List[] inventory_list { get; set; }
        /// <summary>
        /// In Inventory_List, inventory_type is an int, but on this line it is a string.
        /// </summary>
        public string inventory_type { get; set; }
        public string inventory_type_desc { get; set; }
        public int is_comment { get; set; }
        public int item_num { get; set; }
        public long logistics_receipt_time { get; set; }
        /// <summary>
        /// main_status, order_status and the other coded fields are raw ints, and their meaning is
        /// carried only by the matching *_desc text.
        /// </summary>
        public int main_status { get; set; }
        public string main_status_desc { get; set; }
        public int modify_amount { get; set; }
        public int modify_post_amount { get; set; }
        /// <summary>
        /// All *_amount fields are ints, and nothing here ties them together. For example,
        /// pay_amount is not checked against order_amount or promotion_amount.
        /// </summary>
        public int order_amount { get; set; }
        public long order_expire_time { get; set; }
        /// <summary>
        /// order_id and parent_order_id are strings, while product_id and sku_id are longs.
        /// </summary>
        public string order_id { get; set; }
        public int order_level { get; set; }
        public int order_status { get; set; }
        public string order_status_desc { get; set; }
        public int order_type { get; set; }
        public string order_type_desc { get; set; }
        public int origin_amount { get; set; }
        public string origin_id { get; set; }
        public string out_product_id { get; set; }
        public string out_sku_id { get; set; }
        /// <summary>
        /// out_warehouse_ids and warehouse_ids are untyped object arrays, so callers must inspect
        /// each element's runtime type.
        /// </summary>
        public object[] out_warehouse_ids { get; set; }
        public int page_id { get; set; }
        public string parent_order_id { get; set; }
        public int pay_amount { get; set; }
        public long pay_time { get; set; }
        public int pay_type { get; set; }
        public int platform_cost_amount { get; set; }
        public Post_Addr1 post_addr { get; set; }
        public int post_amount { get; set; }
        public int post_insurance_amount { get; set; }
        public string post_receiver { get; set; }
        public string post_tel { get; set; }
        public int pre_sale_type { get; set; }
        public long product_id { get; set; }
        public string product_name { get; set; }
        public string product_pic { get; set; }
        public int promotion_amount { get; set; }
        public Promotion_Detail1 promotion_detail { get; set; }
        public int promotion_pay_amount { get; set; }
        public int promotion_platform_amount { get; set; }
        public int promotion_shop_amount { get; set; }
        public int promotion_talent_amount { get; set; }
        public int reduce_stock_type { get; set; }
        public string reduce_stock_type_desc { get; set; }
        public long room_id { get; set; }
        public int second_cid { get; set; }
        public int send_pay { get; set; }
        public string send_pay_desc { get; set; }
        public long ship_time { get; set; }
        public int shop_cost_amount { get; set; }
        public long sku_id { get; set; }
        /// <summary>
        /// Display tags for this line, each carrying its own int sort value.
        /// </summary>
        public Sku_Order_Tag_Ui[] sku_order_tag_ui { get; set; }
        public string source_platform { get; set; }
        /// <summary>
        /// Spec has the same name/value shape as Sku_Specs in Logistics_Info but is a separate
        /// type.
        /// </summary>
        public Spec[] spec { get; set; }
        public int sub_b_type { get; set; }
        public string sub_b_type_desc { get; set; }
        public int sum_amount { get; set; }
        public string supplier_id { get; set; }
        public string theme_type { get; set; }
        public string theme_type_desc { get; set; }
        public int third_cid { get; set; }
        public int trade_type { get; set; }
        public string trade_type_desc { get; set; }
        public long update_time { get; set; }
        public string video_id { get; set; }
        public object[] warehouse_ids { get; set; }
    }
}
