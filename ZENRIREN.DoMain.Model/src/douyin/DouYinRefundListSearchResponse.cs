/*
 * Deserialization target for the refundListSearch reply. The class derives from DouYinResponse
 * with itself as the type argument and adds aftersale_list and total. Each AftersaleList entry
 * describes one after-sale case with ids, type, status codes and descriptions, the items involved
 * and a list of records. The nested classes below map item specs, tags and records.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    using ZENRIREN.Utility;
    /// <summary>
    /// 【订单搜索】-返回对象实体
    /// </summary>
    public class DouYinRefundListSearchResponse : DouYinResponse<DouYinRefundListSearchResponse>
    {
  
        /// <summary>
        /// Both fields fall back to defaults when missing: aftersale_list to null and total to 0,
        /// so check for null before looping.
        /// </summary>
        public AftersaleList[] aftersale_list { get; set; }

        public int total { get; set; }
    }

    public class AftersaleList
    {
        public long order_id { get; set; }
        public long aftersale_id { get; set; }
        public string apply_time { get; set; }
        public int aftersale_type { get; set; }
        public string status_deadline { get; set; }
        public int deadline_type { get; set; }
        public string aftersale_process_desc { get; set; }
        public string aftersale_status_desc { get; set; }
        public string return_status_desc { get; set; }
        public string reason_desc { get; set; }
        public int part_type { get; set; }
        public long pid { get; set; }
        public string aftersale_refund_type_desc { get; set; }
        public int refund_type { get; set; }
        public int refund_status { get; set; }
        public int aftersale_status { get; set; }
        public string post_receiver { get; set; }
        public int arbitrate_status { get; set; }
        public int urge_sms_cnt { get; set; }
        /// <summary>
        /// aftersale_record_items holds Aftersale_Record_Items entries, each with a role, op_type
        /// and op_time.
        /// </summary>
        public Aftersale_Items[] aftersale_items { get; set; }
        public Aftersale_Record_Items[] aftersale_record_items { get; set; }
    }
    public class Aftersale_Items
    {
        public string product_name { get; set; }
        public long product_id { get; set; }
        public string product_img { get; set; }
        public int num { get; set; }
        /// <summary>
        /// pay_amount, post_amount, refund_amount and refund_post_amount are plain ints, so a JSON
        /// null in any of them fails deserialization, unlike got_pkg below.
        /// </summary>
        public int pay_amount { get; set; }
        public int post_amount { get; set; }
        public int refund_amount { get; set; }
        public int refund_post_amount { get; set; }
        public string[] aftersale_service { get; set; }
        public Sku_Spec[] sku_spec { get; set; }
        public long order_id { get; set; }
        public string create_time { get; set; }
        public int part_type { get; set; }
        public Product_Tag[] product_tag { get; set; }
        public Insurances_Tag[] insurances_tag { get; set; }
    }

    public class Sku_Spec
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Product_Tag and Insurances_Tag have identical fields but are separate types, so each array
    /// binds to its own class.
    /// </summary>
    public class Product_Tag
    {
        public string tag_detail { get; set; }
        public string tag_detail_en { get; set; }
        public string tag_link_url { get; set; }
    }

    public class Insurances_Tag
    {
        public string tag_detail { get; set; }
        public string tag_detail_en { get; set; }
        public string tag_link_url { get; set; }
    }

    public class Aftersale_Record_Items
    {
        public long aftersale_id { get; set; }
        public long order_id { get; set; }
        public string role { get; set; }
        public string op_type { get; set; }
        public string op_name { get; set; }
        public int conclusion { get; set; }
        public string op_time { get; set; }
        public string comment { get; set; }
        /// <summary>
        /// evidence is object[], so each element keeps whatever JSON shape it arrives in.
        /// </summary>
        public object[] evidence { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// got_pkg is int?, so a JSON null or a missing value yields null rather than 0.
        /// </summary>
        public int? got_pkg { get; set; }
        public string logistics_code { get; set; }
        public string company_code { get; set; }
        public string company_name { get; set; }
        /// <summary>
        /// refund_type is object here but int in AftersaleList, so a record accepts any JSON value
        /// for it.
        /// </summary>
        public object refund_type { get; set; }
    }

}
