/*
 * Shapes for the refund-process-detail reply, filled by JSON deserialization.
 * RefundProcessDetailResult is the envelope, and its data holds the order snapshot, the after-sale
 * process, a list of processes, log entries, refund totals and arbitration details. Several types
 * repeat the same fields under separate names, so each JSON position has its own class.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// Declares its own status fields instead of deriving from DouYinResponse&lt;T&gt;, so data
    /// binds by property name to DouYinRefundProcessData.
    /// </summary>
    public class RefundProcessDetailResult
    {
        public DouYinRefundProcessData data { get; set; }
        public int err_no { get; set; }
        public string message { get; set; }
        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
    }

    /// <summary>
    /// process_info holds a single process object, while process_info_list is an array of the same
    /// shape minus is_risk_order. The refund totals are kept as the integers returned.
    /// </summary>
    public class DouYinRefundProcessData
    {
        public Order_Info order_info { get; set; }
        public Process_Info process_info { get; set; }
        public Log[] logs { get; set; }
        public int refund_total_num { get; set; }
        public int refund_total_amount { get; set; }
        public int refund_post_amount { get; set; }
        public int refund_pay_promotion_amount { get; set; }
        public Process_Info_List[] process_info_list { get; set; }
        public Aftersale_Info aftersale_info { get; set; }
        public Arbitrate_Info1 arbitrate_info { get; set; }
        /// <summary>
        /// Typed object[], so each remark deserializes into a generic JSON token rather than a
        /// typed class.
        /// </summary>
        public object[] seller_order_remarks { get; set; }
    }

    /// <summary>
    /// Order snapshot inside the refund reply. Here order_id and product_id are long and
    /// create_time is a string, unlike the long timestamps in ShopOrderDetail.
    /// </summary>
    public class Order_Info
    {
        public long order_id { get; set; }
        public long pid { get; set; }
        public int order_status { get; set; }
        public int final_status { get; set; }
        public Product_Tag[] product_tag { get; set; }
        public string status_desc { get; set; }
        public string create_time { get; set; }
        /// <summary>
        /// Typed object, so the reply may carry a string, number or null here without breaking
        /// deserialization.
        /// </summary>
        public object receipt_time { get; set; }
        public int combo_num { get; set; }
        public int combo_amount { get; set; }
        public int total_amount { get; set; }
        public int pay_amount { get; set; }
        public int shop_id { get; set; }
        public long product_id { get; set; }
        public string product_name { get; set; }
        public string product_img { get; set; }
        public string status_deadline { get; set; }
        /// <summary>
        /// Uses Arbitrate_Info, while the top-level arbitrate_info uses Arbitrate_Info1. The two
        /// classes hold identical fields and must be edited together to keep both JSON positions in
        /// step.
        /// </summary>
        public Arbitrate_Info arbitrate_info { get; set; }
        public Insurances_Tag[] insurances_tag { get; set; }
    }

    /// <summary>
    /// Arbitration record nested in order_info; its state and conclusion are raw integer codes with
    /// no mapping in this code.
    /// </summary>
    public class Arbitrate_Info
    {
        public string arbitrate_id { get; set; }
        public int arbitrate_state { get; set; }
        public string evidence_deadline { get; set; }
        public bool is_required_evidence { get; set; }
        public Arbitrate_Evidence_Tmpl arbitrate_evidence_tmpl { get; set; }
        public Evidence evidence { get; set; }
        public int arbitrate_conclusion { get; set; }
        public string arbitrate_opinion { get; set; }
        public string create_time { get; set; }
        public string update_time { get; set; }
    }

    /// <summary>
    /// tmpl_img here and evidence_img in Evidence are object-typed, accepting any JSON value.
    /// </summary>
    public class Arbitrate_Evidence_Tmpl
    {
        public object tmpl_img { get; set; }
        public string evidence_desc { get; set; }
    }

    public class Evidence
    {
        public object evidence_img { get; set; }
        public string evidence_comment { get; set; }
    }

    /// <summary>
    /// A single after-sale process; aftersale_id is long, and the status and type fields are raw
    /// integer codes.
    /// </summary>
    public class Process_Info
    {
        public string apply_time { get; set; }
        public string reason { get; set; }
        public string type_desc { get; set; }
        public string apply_remark { get; set; }
        public object[] evidence { get; set; }
        public string logistics_time { get; set; }
        public string logistics_code { get; set; }
        public string logistics_name { get; set; }
        public long aftersale_id { get; set; }
        public int aftersale_status { get; set; }
        public int refund_type { get; set; }
        public int refund_status { get; set; }
        public string post_receiver { get; set; }
        public string post_tel { get; set; }
        public string post_addr { get; set; }
        public string exchange_logistics_code { get; set; }
        public string exchange_logistics_name { get; set; }
        public string expire_time { get; set; }
        public bool is_risk_order { get; set; }
    }

    public class Aftersale_Info
    {
        public int aftersale_type { get; set; }
        public string aftersale_type_text { get; set; }
    }

    /// <summary>
    /// Same fields as Arbitrate_Info, bound to the top-level arbitrate_info of
    /// DouYinRefundProcessData.
    /// </summary>
    public class Arbitrate_Info1
    {
        public string arbitrate_id { get; set; }
        public int arbitrate_state { get; set; }
        public string evidence_deadline { get; set; }
        public bool is_required_evidence { get; set; }
        public Arbitrate_Evidence_Tmpl1 arbitrate_evidence_tmpl { get; set; }
        public Evidence1 evidence { get; set; }
        public int arbitrate_conclusion { get; set; }
        public string arbitrate_opinion { get; set; }
        public string create_time { get; set; }
        public string update_time { get; set; }
    }

    public class Arbitrate_Evidence_Tmpl1
    {
        public object tmpl_img { get; set; }
        public string evidence_desc { get; set; }
    }

    public class Evidence1
    {
        public object evidence_img { get; set; }
        public string evidence_comment { get; set; }
    }

    /// <summary>
    /// One log entry; evidence is object[], so entries of any JSON form are kept as generic tokens.
    /// </summary>
    public class Log
    {
        public string create_time { get; set; }
        public string action { get; set; }
        public string desc { get; set; }
        public string _operator { get; set; }
        public object[] evidence { get; set; }
    }

    /// <summary>
    /// Element of process_info_list; matches Process_Info field for field except that is_risk_order
    /// is absent.
    /// </summary>
    public class Process_Info_List
    {
        public string apply_time { get; set; }
        public string reason { get; set; }
        public string type_desc { get; set; }
        public string apply_remark { get; set; }
        public object[] evidence { get; set; }
        public string logistics_time { get; set; }
        public string logistics_code { get; set; }
        public string logistics_name { get; set; }
        public long aftersale_id { get; set; }
        public int aftersale_status { get; set; }
        public int refund_type { get; set; }
        public int refund_status { get; set; }
        public string post_receiver { get; set; }
        public string post_tel { get; set; }
        public string post_addr { get; set; }
        public string exchange_logistics_code { get; set; }
        public string exchange_logistics_name { get; set; }
        public string expire_time { get; set; }
    }

}
