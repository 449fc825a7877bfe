/*
 * Models a single-order detail lookup by oid and the nested response it returns. The request sends
 * only the oid; the response wraps a KuaiShouOrderDetail that splits base info, address, items,
 * logistics and delivery into separate objects. KuaiShouOrderBaseInfo is also used by the cursor
 * list items, so a field added there shows up in both responses. Money fields are whole numbers in
 * fen, and times are plain long values that are not converted here.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 查询订单详情请求
    /// </summary>
    public class KuaiShouOrderDetailRequest : KuaiShouRequestBase
    {
        /// <summary>
        /// Sent with the base default GET to the path open/order/detail.
        /// </summary>
        public override string Method => "open.order.detail";

        /// <summary>
        /// 订单唯一fid
        /// </summary>
        public long Oid { get; set; }

        /// <summary>
        /// Oid is always sent, so a request whose Oid was never set sends 0.
        /// </summary>
        public override IDictionary<string, object> GetParameters()
        {
            // A single key needs no SortParameters call.
            return new Dictionary<string, object>
            {
                { "oid", Oid }
            };
        }
    }

    /// <summary>
    /// Newtonsoft leaves Data null when the body has no data object, so check IsSuccess and null
    /// before reading it.
    /// </summary>
    public class KuaiShouOrderDetailResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public KuaiShouOrderDetail Data { get; set; }
    }

    /// <summary>
    /// A single OrderItemInfo and a list OrderItemInfoList are mapped independently, and whichever
    /// is missing from the JSON stays null, so code that reads items must handle either being
    /// absent. Logistics arrive as a list, while delivery is a single object with the same two
    /// fields.
    /// </summary>
    public class KuaiShouOrderDetail
    {
        /// <summary>
        /// 订单基础信息
        /// </summary>
        [JsonProperty("orderBaseInfo")]
        public KuaiShouOrderBaseInfo OrderBaseInfo { get; set; }

        /// <summary>
        /// 订单地址信息
        /// </summary>
        [JsonProperty("orderAddress")]
        public KuaiShouOrderAddress OrderAddress { get; set; }

        /// <summary>
        /// 订单商品信息
        /// </summary>
        [JsonProperty("orderItemInfo")]
        public KuaiShouOrderItemInfo OrderItemInfo { get; set; }

        /// <summary>
        /// 购商品基础信息列表
        /// </summary>
        [JsonProperty("orderItemInfoList")]
        public List<KuaiShouOrderItemInfo> OrderItemInfoList { get; set; }

        /// <summary>
        /// 订单物流信息
        /// </summary>
        [JsonProperty("orderLogisticsInfo")]
        public List<KuaiShouOrderLogisticsInfo> OrderLogisticsInfo { get; set; }

        /// <summary>
        /// 订单发货信息
        /// </summary>
        [JsonProperty("orderDeliveryInfo")]
        public KuaiShouOrderDeliveryInfo OrderDeliveryInfo { get; set; }
    }

    /// <summary>
    /// Amounts are in fen, so a TotalFee of 12990 means 129.90. Numeric fields missing from the
    /// JSON stay 0, and GetOrderId on the list item treats 0 as no id and moves on to the next
    /// candidate.
    /// </summary>
    public class KuaiShouOrderBaseInfo
    {
        /// <summary>
        /// 订单fid
        /// </summary>
        [JsonProperty("oid")]
        public long Oid { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        [JsonProperty("orderId")]
        public long OrderId { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [JsonProperty("createTime")]
        public long CreateTime { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [JsonProperty("updateTime")]
        public long UpdateTime { get; set; }

        /// <summary>
        /// 买家留言
        /// </summary>
        [JsonProperty("buyerRemark")]
        public string BuyerRemark { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 卖家文字备注
        /// </summary>
        [JsonProperty("sellerRemark")]
        public string SellerRemark { get; set; }

        /// <summary>
        /// 卖家OpenId
        /// </summary>
        [JsonProperty("sellerOpenId")]
        public string SellerOpenId { get; set; }

        /// <summary>
        /// 卖家昵称
        /// </summary>
        [JsonProperty("sellerNick")]
        public string SellerNick { get; set; }

        /// <summary>
        /// 订单总额（单位：分）
        /// </summary>
        [JsonProperty("totalFee")]
        public long TotalFee { get; set; }

        /// <summary>
        /// 支付金额（单位：分）
        /// </summary>
        [JsonProperty("payFee")]
        public long PayFee { get; set; }

        /// <summary>
        /// 邮费（单位：分）
        /// </summary>
        [JsonProperty("expressFee")]
        public long ExpressFee { get; set; }

        /// <summary>
        /// 优惠金额(单位：分)
        /// </summary>
        [JsonProperty("discountFee")]
        public long DiscountFee { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        [JsonProperty("payTime")]
        public long PayTime { get; set; }
    }

    /// <summary>
    /// Holds three forms of recipient data: the plain-named fields marked as encrypted, the
    /// Desensitise fields meant for display, and the Encrypted fields. The display mobile and
    /// address may be empty, so anything showing them needs a fallback.
    /// </summary>
    public class KuaiShouOrderAddress
    {
        /// <summary>
        /// 加密收件人姓名
        /// </summary>
        [JsonProperty("receiverName")]
        public string ReceiverName { get; set; }

        /// <summary>
        /// 加密收件人手机号
        /// </summary>
        [JsonProperty("receiverMobile")]
        public string ReceiverMobile { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        [JsonProperty("province")]
        public string Province { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        [JsonProperty("city")]
        public string City { get; set; }

        /// <summary>
        /// 区县
        /// </summary>
        [JsonProperty("district")]
        public string District { get; set; }

        /// <summary>
        /// 加密详细地址
        /// </summary>
        [JsonProperty("detailAddress")]
        public string DetailAddress { get; set; }

        /// <summary>
        /// 用于直接展示的脱敏收件人姓名
        /// </summary>
        [JsonProperty("desensitiseConsignee")]
        public string DesensitiseConsignee { get; set; }

        /// <summary>
        /// 用于直接展示的脱敏收件人手机号，可能会返回空值
        /// </summary>
        [JsonProperty("desensitiseMobile")]
        public string DesensitiseMobile { get; set; }

        /// <summary>
        /// 用于直接展示的脱敏收件人详细地址，可能会返回空值
        /// </summary>
        [JsonProperty("desensitiseAddress")]
        public string DesensitiseAddress { get; set; }

        /// <summary>
        /// 加密后的收货人姓名
        /// </summary>
        [JsonProperty("encryptedConsignee")]
        public string EncryptedConsignee { get; set; }

        /// <summary>
        /// 加密后的收货人手机号码
        /// </summary>
        [JsonProperty("encryptedMobile")]
        public string EncryptedMobile { get; set; }

        /// <summary>
        /// 加密后的收货人详细地址
        /// </summary>
        [JsonProperty("encryptedAddress")]
        public string EncryptedAddress { get; set; }
    }

    /// <summary>
    /// Price is the unit price after discount and OriginalPrice the price before it, both in fen;
    /// for example Price 1990 with Num 2 means 19.90 per unit. ItemTotalFee and ItemPayment are
    /// read as sent, and nothing here recomputes them from Price and Num.
    /// </summary>
    public class KuaiShouOrderItemInfo
    {
        /// <summary>
        /// 子单号
        /// </summary>
        [JsonProperty("orderItemId")]
        public long OrderItemId { get; set; }

        /// <summary>
        /// 货品ID
        /// </summary>
        [JsonProperty("itemId")]
        public long ItemId { get; set; }

        /// <summary>
        /// SKU的ID
        /// </summary>
        [JsonProperty("skuId")]
        public long SkuId { get; set; }

        /// <summary>
        /// Item的title字段
        /// </summary>
        [JsonProperty("itemTitle")]
        public string ItemTitle { get; set; }

        /// <summary>
        /// sku.title字段
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// SKU描述
        /// </summary>
        [JsonProperty("skuDesc")]
        public string SkuDesc { get; set; }

        /// <summary>
        /// Item昵称
        /// </summary>
        [JsonProperty("skuNick")]
        public string SkuNick { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        [JsonProperty("goodsCode")]
        public string GoodsCode { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        [JsonProperty("num")]
        public int Num { get; set; }

        /// <summary>
        /// 商品实际成交价格，折扣后价格（单位：分）
        /// </summary>
        [JsonProperty("price")]
        public long Price { get; set; }

        /// <summary>
        /// 商品原价(单位：分)
        /// </summary>
        [JsonProperty("originalPrice")]
        public long OriginalPrice { get; set; }

        /// <summary>
        /// 原价订单总金额（单位：分）
        /// </summary>
        [JsonProperty("itemTotalFee")]
        public long ItemTotalFee { get; set; }

        /// <summary>
        /// 商品实际成交金额（单位：分）
        /// </summary>
        [JsonProperty("itemPayment")]
        public long ItemPayment { get; set; }

        /// <summary>
        /// 订单优惠子项（单位：分）
        /// </summary>
        [JsonProperty("discountFee")]
        public long DiscountFee { get; set; }

        /// <summary>
        /// 子单优惠金额（单位：分）
        /// </summary>
        [JsonProperty("itemDiscountFee")]
        public long ItemDiscountFee { get; set; }

        /// <summary>
        /// normal格式的商品图片链接地址大图
        /// </summary>
        [JsonProperty("itemPicUrl")]
        public string ItemPicUrl { get; set; }

        /// <summary>
        /// 子单鲜花类商品图片完整地址
        /// </summary>
        [JsonProperty("picUrl")]
        public string PicUrl { get; set; }
    }

    /// <summary>
    /// Has the same two fields as KuaiShouOrderDeliveryInfo but arrives as a list, so one order can
    /// carry several express entries. ExpressCode is a string here, while the deliver request sends
    /// the code as an int.
    /// </summary>
    public class KuaiShouOrderLogisticsInfo
    {
        /// <summary>
        /// 快递公司信息
        /// </summary>
        [JsonProperty("expressCode")]
        public string ExpressCode { get; set; }

        /// <summary>
        /// 物流单号
        /// </summary>
        [JsonProperty("expressNo")]
        public string ExpressNo { get; set; }
    }

    /// <summary>
    /// A single delivery record shaped like one logistics entry; it is null when the JSON has no
    /// orderDeliveryInfo.
    /// </summary>
    public class KuaiShouOrderDeliveryInfo
    {
        /// <summary>
        /// 快递公司信息
        /// </summary>
        [JsonProperty("expressCode")]
        public string ExpressCode { get; set; }

        /// <summary>
        /// 物流单号
        /// </summary>
        [JsonProperty("expressNo")]
        public string ExpressNo { get; set; }
    }
}
