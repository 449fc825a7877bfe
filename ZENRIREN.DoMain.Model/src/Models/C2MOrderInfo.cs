/*
 * Models a detailed order record: Baseinfo with buyer and seller contacts, product lines with SKU
 * pairs, payment phases, rating status, a logistics address and a ship type. Several types here
 * differ from others in the same namespace only by letter case, such as Baseinfo and BaseInfo or
 * Productitem and ProductItem. C# treats these as distinct types, so code that uses the wrong case
 * still compiles but gets the other shape. Amounts here are float and collections are arrays.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// Unlike NativeLogistics, this type carries no mobile, telephone or caid.
    /// </summary>
    public class Nativelogistics
    {
        public string address { get; set; }

        public string area { get; set; }

        public string areaCode { get; set; }

        public string city { get; set; }

        public string contactPerson { get; set; }

        public string province { get; set; }

        public string zip { get; set; }

        public string townCode { get; set; }

        public string town { get; set; }
    }

    /// <summary>
    /// Rating states are int codes and read 0 when unset.
    /// </summary>
    public class Orderrateinfo
    {
        public int buyerRateStatus { get; set; }
        public int sellerRateStatus { get; set; }
    }

    public class OrderBizInfo
    {
        public string hyperLinkShipType { get; set; }
    }

    public class Baseinfo
    {
        public string businessType { get; set; }
        public string buyerID { get; set; }
        public string createTime { get; set; }
        public long id { get; set; }
        public string modifyTime { get; set; }
        public string payTime { get; set; }
        public string sellerID { get; set; }
        /// <summary>
        /// float keeps about seven significant digits. Between 524288 and 1048576, adjacent float
        /// values are 0.0625 apart, so an amount like 600000.01 cannot be held exactly.
        /// </summary>
        public float shippingFee { get; set; }
        public string status { get; set; }
        public float totalAmount { get; set; }
        public int discount { get; set; }
        /// <summary>
        /// Buyercontact and Sellercontact add companyName to the fields of BuyerContact and
        /// SellerContact.
        /// </summary>
        public Buyercontact buyerContact { get; set; }
        public string tradeType { get; set; }
        /// <summary>
        /// refundPayment is an int, so only whole amounts fit, while the other amounts here are
        /// float.
        /// </summary>
        public int refundPayment { get; set; }
        public string idOfStr { get; set; }
        public string alipayTradeId { get; set; }
        public string buyerLoginId { get; set; }
        public string sellerLoginId { get; set; }
        /// <summary>
        /// User ids are long and read 0 when unset. The login and Alipay ids beside them are
        /// strings.
        /// </summary>
        public long buyerUserId { get; set; }
        public long sellerUserId { get; set; }
        public string buyerAlipayId { get; set; }
        public string sellerAlipayId { get; set; }
        public float sumProductPayment { get; set; }
        public bool stepPayAll { get; set; }
        public bool overSeaOrder { get; set; }
        public string subBuyerLoginId { get; set; }
        public bool sellerOrder { get; set; }
        public string flowTemplateCode { get; set; }
        public Sellercontact sellerContact { get; set; }
        public string ccid { get; set; }
        public string refundStatus { get; set; }
    }

    public class Buyercontact
    {
        public string phone { get; set; }
        public string imInPlatform { get; set; }
        public string name { get; set; }
        public string companyName { get; set; }
    }

    public class Sellercontact
    {
        public string phone { get; set; }
        public string imInPlatform { get; set; }
        public string name { get; set; }
        public string companyName { get; set; }
    }

    public class Productitem
    {
        public string cargoNumber { get; set; }
        public float itemAmount { get; set; }
        public string name { get; set; }
        public float price { get; set; }
        public long productID { get; set; }
        /// <summary>
        /// productImgUrl, guaranteesTerms and skuInfos are arrays, so their size is fixed once
        /// assigned. Adding an entry means building a new array.
        /// </summary>
        public string[] productImgUrl { get; set; }
        public string productSnapshotUrl { get; set; }
        public int quantity { get; set; }
        public long skuID { get; set; }
        public string status { get; set; }
        public long subItemID { get; set; }
        public string type { get; set; }
        public string unit { get; set; }
        /// <summary>
        /// Elements are typed object, so their shape is not fixed here and each must be cast before
        /// use.
        /// </summary>
        public object[] guaranteesTerms { get; set; }
        public Skuinfo[] skuInfos { get; set; }
        public int entryDiscount { get; set; }
        public string specId { get; set; }
        public int quantityFactor { get; set; }
        public string statusStr { get; set; }
        public int logisticsStatus { get; set; }
        public string gmtCreate { get; set; }
        public string gmtModified { get; set; }
        public string subItemIDString { get; set; }
        public string refundStatus { set; get; }
        public string refundId { set; get; }
    }

    public class Skuinfo
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Has the same fields as TradeTerm plus cardPay and expressPay, with phasAmount as float
    /// instead of double.
    /// </summary>
    public class Tradeterm
    {
        public string payStatus { get; set; }
        public string payTime { get; set; }
        public string payWay { get; set; }
        public float phasAmount { get; set; }
        public long phase { get; set; }
        public bool cardPay { get; set; }
        public bool expressPay { get; set; }
    }
}
