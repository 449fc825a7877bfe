/*
 * Holds the base fields of an order record: ids, status, amounts, times kept as text, and the
 * contact details of both parties. BuyerContact and SellerContact share one shape but are separate
 * types, so each side of BaseInfo has its own type.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class BuyerContact
    {
        public string phone { get; set; }
        public string imInPlatform { get; set; }
        public string name { get; set; }
    }

    public class SellerContact
    {
        public string phone { get; set; }
        public string imInPlatform { get; set; }
        public string name { get; set; }
    }

    public class BaseInfo
    {
        public string businessType { get; set; }

        public string buyerID { get; set; }

        /// <summary>
        /// Times are strings, so ordering or comparing them needs parsing first.
        /// </summary>
        public string createTime { get; set; }

        public long id { get; set; }

        public string modifyTime { get; set; }

        public double refund { get; set; }

        public string remark { get; set; }

        public string sellerID { get; set; }

        public double shippingFee { get; set; }

        public string status { get; set; }

        public double totalAmount { get; set; }

        public double sumProductPayment { get; set; }

        /// <summary>
        /// Unlike the double amounts around it, discount holds whole numbers only, so a value of
        /// 1.5 cannot be stored.
        /// </summary>
        public int discount { get; set; }


        /// <summary>
        /// Reference properties start as null, so check buyerContact before reading its phone or
        /// name.
        /// </summary>
        public BuyerContact buyerContact { get; set; }

        public SellerContact sellerContact { get; set; }

        public string tradeType { get; set; }

        public double refundPayment { get; set; }

        public string buyerRemarkIcon { get; set; }

        public string sellerRemarkIcon { get; set; }

        public string payTime { get; set; }

        public string buyerMemo { get; set; }

        public string refundStatus { get; set; }

        public string completeTime { get; set; }

        public string allDeliveredTime { get; set; }

        public string sellerMemo { get; set; }
    }
}
