/*
 * Header fields of one C2M trade: supplier, buyer contact, status and refund status, several times
 * kept as unparsed strings, and the money fields.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class C2MBaseInfo
    {
        public string ascpSupplierId { get; set; }
        public string ascpSupplierName { get; set; }
        public C2MBuyerContact buyerContact { get; set; }
        public string createTime { get; set; }
        public string currency { get; set; }
        public string id { get; set; }
        public string modifyTime { get; set; }
        public string completeTime { get; set; }
        public string allDeliveredTime { get; set; }
        public string payTime { get; set; }
        public string refundStatus { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// shippingFee and totalAmount are both int; this class does not state their unit.
        /// </summary>
        public int shippingFee { get; set; }
        public string status { get; set; }
        public int totalAmount { get; set; }
    }
}
