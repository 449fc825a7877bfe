/*
 * Holds order and shipping shapes for JSON with no logic. SellerOrdersResult wraps a list of
 * SellerOrders plus totalRecord. SellerOrderResult wraps one SellerOrder with retCodes and a
 * success string. OpSendGood groups shipment entries. No JsonProperty attributes are used, so each
 * property name is the JSON key it binds, and renaming one leaves it at its default after
 * deserialization. Any nested object or list stays null when its key is absent, so readers must
 * check before walking into it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Models
{
    public class SellerOrders
    {
        public Nativelogistics nativeLogistics { get; set; }
        public List<Productitem> productItems { get; set; }
        public List<Tradeterm> tradeTerms { get; set; }
        public Orderrateinfo orderRateInfo { get; set; }
        public Baseinfo baseInfo { get; set; }
        public OrderBizInfo orderBizInfo { get; set; }
    }

    /// <summary>
    /// Gets its envelope fields from C2MBaseMessage; nothing here ties totalRecord to result.Count,
    /// so the two can differ.
    /// </summary>
    public class SellerOrdersResult:C2MBaseMessage
    {
        public List<SellerOrders> result { get; set; }
        public int totalRecord { get; set; }
    }

    /// <summary>
    /// Groups OpSendGoodEntry items under one sourceId, and each entry carries its own sub-order
    /// id.
    /// </summary>
    public class OpSendGood
    {
        public string sourceId { get; set; }

        public List<OpSendGoodEntry> sendGoodEntries { get; set; }
    }

    /// <summary>
    /// Carries only the sub-order id, without the amount and weight that OpSendGoodEntry adds.
    /// </summary>
    public class A1688C2MOpSendGoodEntry
    {
        /// <summary>
        /// 子订单ID
        /// </summary>
        public string sourceEntryId { get; set; }
    }

    /// <summary>
    /// amount and weight default to 0 when the JSON omits them, so a zero cannot be told apart from
    /// a missing value.
    /// </summary>
    public class OpSendGoodEntry
    {
        /// <summary>
        /// 子订单ID
        /// </summary>
        public string sourceEntryId { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public long amount { get; set; }
        /// <summary>
        /// 包裹重量，单位千克
        /// </summary>
        public double weight { get; set; }
    }


    /// <summary>
    /// result stays null when the JSON has no result object.
    /// </summary>
    public class A1688DecryptResponse
    {
        public A1688DecryptResult result { get; set; }
    }

    public class GuaranteesTermsItem
    {
        public string assuranceInfo { get; set; }
        public string assuranceType { get; set; }
        public string qualityAssuranceType { get; set; }
        public string shortCode { get; set; }
    }

    public class SkuInfosItem
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class ExtAttributesItem
    {
        public string value { get; set; }
        public string key { get; set; }
    }

    public class TradeTermsItem
    {
        public string payStatus { get; set; }
        public string payTime { get; set; }
        public string payWay { get; set; }
    }

    public class OrderRateInfo
    {
        public int buyerRateStatus { get; set; }
        public int sellerRateStatus { get; set; }
    }

    /// <summary>
    /// Fee and status fields are ints while gmtStart and gmtPay stay raw strings, so any time
    /// parsing is left to the reader.
    /// </summary>
    public class NewStepOrderListItem
    {
        public string gmtStart { get; set; }
        public string gmtPay { get; set; }
        public int stepNo { get; set; }
        public string lastStep { get; set; }
        public string stepName { get; set; }
        public int activeStatus { get; set; }
        public int payStatus { get; set; }
        public int logisticsStatus { get; set; }
        public int payFee { get; set; }
        public int paidFee { get; set; }
        public int adjustFee { get; set; }
        public int discountFee { get; set; }
        public int postFee { get; set; }
        public int paidPostFee { get; set; }
    }

    public class Province
    {
        public string name { get; set; }
    }

    public class City
    {
        public string name { get; set; }
    }

    public class Area
    {
        public string name { get; set; }
    }

    public class Town
    {
        public string name { get; set; }
    }

    /// <summary>
    /// Each region level is its own object holding a name, so reading a city name needs a null
    /// check on city first.
    /// </summary>
    public class OutOriginAddress
    {
        public Province province { get; set; }
        public City city { get; set; }
        public Area area { get; set; }
        public Town town { get; set; }
        public string address { get; set; }
    }

    public class EncryptOutOrderInfo
    {
        public string outPlatformOrderNo { get; set; }

        public string outPlatformCode { get; set; }

        public string outPlatformAppkey { get; set; }

        public string outShopId { get; set; }

        public OutOriginAddress outOriginAddress { get; set; }

        public string oaid { get; set; }

        public string encryptReceiverName { get; set; }

        public string encryptReceiverMobile { get; set; }

        public string encryptReceiverAddress { get; set; }

        /// <summary>
        /// The property name is the JSON key as it stands, so changing its spelling stops the value
        /// from binding.
        /// </summary>
        public string outPatformExtraInfo { get; set; }
    }

    /// <summary>
    /// Unlike SellerOrders, it also carries extAttributes and encryptOutOrderInfo, and it uses
    /// TradeTermsItem and OrderRateInfo for trade terms and rating.
    /// </summary>
    public class SellerOrder
    {
        public NativeLogistics nativeLogistics { get; set; }
        public List<ProductItem> productItems { get; set; }
        public List<TradeTermsItem> tradeTerms { get; set; }
        public List<ExtAttributesItem> extAttributes { get; set; }
        public OrderRateInfo orderRateInfo { get; set; }
        public BaseInfo baseInfo { get; set; }
        public OrderBizInfo orderBizInfo { get; set; }
        public EncryptOutOrderInfo encryptOutOrderInfo { get; set; }
        /// <summary>
        /// Both flags are strings, not bools, so callers compare text values.
        /// </summary>
        public string fromEncryptOrder { get; set; }
        public string officialLogisticOrder { get; set; }
    }

    /// <summary>
    /// success is a string too, so a check must compare its text rather than test a bool.
    /// </summary>
    public class SellerOrderResult
    {
        public SellerOrder result { get; set; }
        public List<string> retCodes { get; set; }
        public string success { get; set; }
    }
}
