/*
 * Shapes a refund lookup reply for Json.NET: the root key refund_get_response wraps a single
 * refund record with buyer and seller nicks, order and refund ids, statuses, reason and amounts.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 退款响应实体
    /// </summary>
    public class RefundResult
    {
        public Refund_Get_Response refund_get_response { get; set; }
    }

    public class Refund_Get_Response
    {
        public Refund refund { get; set; }
    }

    public class Refund
    {
        public string buyer_nick { get; set; }
        public string created { get; set; }
        public string good_status { get; set; }
        public bool has_good_return { get; set; }
        public string modified { get; set; }
        /// <summary>
        /// oid, refund_id and tid are longs, while the money fields and the created/modified times
        /// stay strings that callers must parse.
        /// </summary>
        public long oid { get; set; }
        /// <summary>
        /// operation_contraint is spelled as it stands and binds only to a key with that spelling.
        /// </summary>
        public string operation_contraint { get; set; }
        public string order_status { get; set; }
        public string payment { get; set; }
        public string reason { get; set; }
        public string refund_fee { get; set; }
        public long refund_id { get; set; }
        public string seller_nick { get; set; }
        public string sid { get; set; }
        public string status { get; set; }
        public long tid { get; set; }
        public string title { get; set; }
        public string total_fee { get; set; }
    }

}
