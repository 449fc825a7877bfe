/*
 * Maps the JSON of a sold-orders query onto nested classes for Json.NET. The root holds a status,
 * with a code and a message, and a result whose data carries one page of orders plus a hasNext
 * flag and a total count. Each order holds buyer, seller, receiver, shipping and amount fields,
 * its line items and a block of tag strings. Every property is bound to its key by JsonProperty,
 * so the C# names can change freely but the attribute strings must match the payload.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// Serializable matters only to serializers that check for it; Json.NET reads and writes this
    /// class without it.
    /// </summary>
    [Serializable]
    public class XiaoDianTradeResult
    {
        /// <summary>
        /// Orders sit two wrappers down, at XiaoDianTradeData.Data.Trades, and each step is null
        /// when its key is missing.
        /// </summary>
        [JsonProperty("result")]
        public XiaoDianTradeData XiaoDianTradeData { get; set; }

        /// <summary>
        /// Status is bound separately from result, so a payload that carries a status but no result
        /// leaves XiaoDianTradeData null.
        /// </summary>
        [JsonProperty("status")]
        public Status Status { get; set; }
    }
    /// <summary>
    /// 小店商品信息
    /// </summary>
    public class ItemOrderInfo
    {
        /// <summary>
        /// 图片ID
        /// </summary>
        [JsonProperty("img")]
        public string Img { get; set; }

        /// <summary>
        /// 图片URL
        /// </summary>
        [JsonProperty("imgUrl")]
        public string ImgUrl { get; set; }

        /// <summary>
        /// 商家组码编码
        /// </summary>
        [JsonProperty("itemCode")]
        public string ItemCode { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        [JsonProperty("itemId")]
        public string ItemId { get; set; }

        /// <summary>
        /// 子订单ID
        /// </summary>
        [JsonProperty("itemOrderId")]
        public long ItemOrderId { get; set; }

        /// <summary>
        /// 当前价格
        /// </summary>
        [JsonProperty("nowPrice")]
        public int NowPrice { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty("number")]
        public int Number { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [JsonProperty("price")]
        public int Price { get; set; }

        /// <summary>
        /// RefundStatus is kept as plain text; no set of allowed values is checked here.
        /// </summary>
        [JsonProperty("refundStatus")]
        public string RefundStatus { get; set; }

        /// <summary>
        /// As List&lt;object&gt;, this is filled with untyped JSON tokens (JObject, JValue and so
        /// on) that callers must inspect themselves. A missing or null key leaves the list null.
        /// </summary>
        [JsonProperty("skuAttributes")]
        public List<object> SkuAttributes { get; set; }

        /// <summary>
        /// skuCode and skuId are strings, so a numeric JSON value is still read into them as text.
        /// </summary>
        [JsonProperty("skuCode")]
        public string SkuCode { get; set; }

        [JsonProperty("skuId")]
        public string SkuId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }
    }

    /// <summary>
    /// 小店交易信息
    /// </summary>
    public class ProcessResponse
    {
        /// <summary>
        /// The tag fields are stored as raw strings; nothing here splits or interprets them.
        /// </summary>
        [JsonProperty("inputTag")]
        public string InputTag { get; set; }

        [JsonProperty("itemTag")]
        public string ItemTag { get; set; }

        [JsonProperty("itemTypeTag")]
        public string ItemTypeTag { get; set; }

        [JsonProperty("marketTag")]
        public string MarketTag { get; set; }

        [JsonProperty("sellerTag")]
        public string SellerTag { get; set; }

        [JsonProperty("userTag")]
        public string UserTag { get; set; }
    }

    /// <summary>
    /// 小店交易信息
    /// </summary>
    public class XiaoDianTrade
    {
        /// <summary>
        /// 买家账号ID
        /// </summary>
        [JsonProperty("buyerAccountId")]
        public string BuyerAccountId { get; set; }

        /// <summary>
        /// 买家昵称
        /// </summary>
        [JsonProperty("buyerName")]
        public string BuyerName { get; set; }

        /// <summary>
        /// 买家ID
        /// </summary>
        [JsonProperty("buyerUserId")]
        public int BuyerUserId { get; set; }

        /// <summary>
        /// 创建时间字符串
        /// </summary>
        [JsonProperty("CreatedStr")]
        public string CreatedStr { get; set; }

        /// <summary>
        /// 是否评论
        /// </summary>
        [JsonProperty("isRate")]
        public bool IsRate { get; set; }

        /// <summary>
        /// 商品交易列表
        /// </summary>
        [JsonProperty("itemOrderInfos")]
        public List<ItemOrderInfo> ItemOrderInfos { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty("number")]
        public int Number { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        [JsonProperty("orderStatus")]
        public string OrderStatus { get; set; }

        /// <summary>
        /// 订单标签
        /// </summary>
        [JsonProperty("orderTags")]
        public List<string> OrderTags { get; set; }

        /// <summary>
        /// 交易订单ID
        /// </summary>
        [JsonProperty("payOrderId")]
        public long PayOrderId { get; set; }

        /// <summary>
        /// 付款时间字符串
        /// </summary>
        [JsonProperty("payTimeStr")]
        public string PayTimeStr { get; set; }

        /// <summary>
        /// 平台优惠金额
        /// </summary>
        [JsonProperty("platformPromotionAmount")]
        public int PlatformPromotionAmount { get; set; }

        /// <summary>
        /// 交易信息
        /// </summary>
        [JsonProperty("processResponseDTO")]
        public ProcessResponse ProcessResponse { get; set; }

        /// <summary>
        /// 商家优惠金额
        /// </summary>
        [JsonProperty("promotionAmount")]
        public int PromotionAmount { get; set; }

        /// <summary>
        /// 收货时间字符串
        /// </summary>
        [JsonProperty("receiveTimeStr")]
        public string ReceiveTimeStr { get; set; }

        /// <summary>
        /// 收货人详细地址
        /// </summary>
        [JsonProperty("receiverAddress")]
        public string ReceiverAddress { get; set; }

        /// <summary>
        /// 收货人所在地区
        /// </summary>
        [JsonProperty("receiverArea")]
        public string ReceiverArea { get; set; }

        /// <summary>
        /// 收货人所在城市
        /// </summary>
        [JsonProperty("receiverCity")]
        public string ReceiverCity { get; set; }
        
        /// <summary>
        /// Mobile and phone arrive under separate keys, and either one can be null on its own when
        /// its key is missing.
        /// </summary>
        [JsonProperty("receiverMobile")]
        public string ReceiverMobile { get; set; }

        /// <summary>
        /// 收货人姓名
        /// </summary>
        [JsonProperty("receiverName")]
        public string ReceiverName { get; set; }

        [JsonProperty("receiverPhone")]
        public string ReceiverPhone { get; set; }

        /// <summary>
        /// 收货人所在的省份
        /// </summary>
        [JsonProperty("receiverProvince")]
        public string ReceiverProvince { get; set; }

        /// <summary>
        /// The zip is a string, so a value with leading zeros keeps them.
        /// </summary>
        [JsonProperty("receiverZip")]
        public string ReceiverZip { get; set; }

        /// <summary>
        /// The seller's account ID is a string while the seller's user ID below is an int, matching
        /// the buyer fields above.
        /// </summary>
        [JsonProperty("sellerAccountId")]
        public string SellerAccountId { get; set; }

        [JsonProperty("sellerName")]
        public string SellerName { get; set; }

        /// <summary>
        /// Like BuyerUserId, this is an int: Json.NET throws if the JSON value is null or too large
        /// for 32 bits, and a missing key leaves 0.
        /// </summary>
        [JsonProperty("sellerUserId")]
        public int SellerUserId { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        [JsonProperty("shipExpense")]
        public string ShipExpense { get; set; }

        /// <summary>
        /// 物流公司ID
        /// </summary>
        [JsonProperty("shipExpressId")]
        public string ShipExpressId { get; set; }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        [JsonProperty("shipExpressName")]
        public string ShipExpressName { get; set; }

        /// <summary>
        /// 发货时间字符串
        /// </summary>
        [JsonProperty("shipTimeStr")]
        public string ShipTimeStr { get; set; }

        /// <summary>
        /// 物流方式类型
        /// </summary>
        [JsonProperty("shipType")]
        public int ShipType { get; set; }

        /// <summary>
        /// 快照订单ID
        /// </summary>
        [JsonProperty("shopOrderId")]
        public long ShopOrderId { get; set; }

        /// <summary>
        /// 快照订单价格
        /// </summary>
        [JsonProperty("shopOrderPrice")]
        public int ShopOrderPrice { get; set; }

        /// <summary>
        /// 快照订单类型
        /// </summary>
        [JsonProperty("shopOrderType")]
        public string ShopOrderType { get; set; }

        /// <summary>
        /// 快照优惠金额
        /// </summary>
        [JsonProperty("shopPromotionAmount")]
        public int ShopPromotionAmount { get; set; }

        /// <summary>
        /// 阶段状态
        /// </summary>
        [JsonProperty("stageStatus")]
        public string StageStatus { get; set; }

        /// <summary>
        /// 卖家备注
        /// </summary>
        [JsonProperty("sellerComment")]
        public string SellerComment { get; set; }

        /// <summary>
        /// 买家备注
        /// </summary>
        [JsonProperty("buyerComment")]
        public string BuyerComment { get; set; }
    }

    /// <summary>
    /// 小店商品信息
    /// </summary>
    public class XiaoDianTradeSoldData
    {
        /// <summary>
        /// HasNext and TotalNum are the page-level fields; the orders of the page are under the key
        /// bound on the next property.
        /// </summary>
        [JsonProperty("hasNext")]
        public bool HasNext { get; set; }

        /// <summary>
        /// The JSON key openApiOrderDetailResDtos is exposed as Trades. When the key is missing or
        /// null the list is null, not empty, so loops over it need a null check.
        /// </summary>
        [JsonProperty("openApiOrderDetailResDtos")]
        public List<XiaoDianTrade> Trades { get; set; }

        /// <summary>
        /// TotalNum is an int, so a null value makes Json.NET throw, and a missing key reads as 0.
        /// </summary>
        [JsonProperty("totalNum")]
        public int TotalNum { get; set; }
    }
    /// <summary>
    /// 小店商品信息
    /// </summary>
    public class XiaoDianTradeData
    {
        /// <summary>
        /// Data is the only member, adding one more wrapper between result and the page of orders.
        /// </summary>
        [JsonProperty("data")]
        public XiaoDianTradeSoldData Data { get; set; }
    }
    /// <summary>
    /// Code is read as text, so a numeric code in the JSON still lands in this string, and
    /// comparisons against it are string comparisons.
    /// </summary>
    public class Status
    {
        /// <summary>
        /// 状态码
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        [JsonProperty("msg")]
        public string Msg { get; set; }
    }
}
