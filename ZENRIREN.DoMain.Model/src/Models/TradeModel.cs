using System.Collections.Generic;
using Top.Api.Domain;
using Top.Api.Response;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// This is one Youzan sub-order. Money fields are strings as returned by the API, so any
    /// arithmetic needs explicit parsing.
    /// </summary>
    public class YouZanTradeOrder
    {
        /// <summary>
        /// 子订单外部商品编码																
        /// </summary>		
        public string outer_item_id { get; set; }
        /// <summary>
        /// 子订单商品数量																
        /// </summary>		
        public int num { get; set; }
        /// <summary>
        /// 订单交易号																
        /// </summary>		
        public string oid { get; set; }
        /// <summary>
        /// 子订单商品名称																
        /// </summary>		
        public string title { get; set; }
        /// <summary>
        /// 子订单商品价格																
        /// </summary>		
        public string price { get; set; }
        /// <summary>
        /// 子订单编号																
        /// </summary>		
        public string sub_order_no { get; set; }
        /// <summary>
        /// 子订单总价（商品数量×商品单价），子订单总价 = 实付金额 + 积分抵扣 + 优惠 - 子订单退款金额																
        /// </summary>		
        public string total_fee { get; set; }
        /// <summary>
        /// 子订单实付金额。(子订单总价 - 子订单退款金额 - 子订单中参与涨粉红包抵扣的部分)																
        /// </summary>		
        public string payment { get; set; }
        /// <summary>
        /// 子订单Sku商品编码																
        /// </summary>		
        public string outer_sku_id { get; set; }
        /// <summary>
        /// Sku的唯一标识																
        /// </summary>		
        public string sku_unique_code { get; set; }
        /// <summary>
        /// 商品ID																
        /// </summary>		
        public long item_id { get; set; }
        /// <summary>
        /// SkuID																
        /// </summary>		
        public long sku_id { get; set; }
        /// <summary>
        /// 子订单Sku属性名称																
        /// </summary>		
        public string sku_properties_name { get; set; }
        /// <summary>
        /// 子订单图片URL																
        /// </summary>		
        public string pic_path { get; set; }
    }

    public class YouZanRemarkInfo
    {
        /// <summary>
        /// 买家留言																
        /// </summary>		
        public string buyer_message { get; set; }
        /// <summary>
        /// 卖家备注																
        /// </summary>		
        public string trade_memo { get; set; }
    }

    public class YouZanPayInfo
    {
        /// <summary>
        /// 订单应付物流费用																
        /// </summary>		
        public string post_fee { get; set; }
        /// <summary>
        /// 订单总价																
        /// </summary>		
        public string total_fee { get; set; }
        /// <summary>
        /// 订单实付金额																
        /// </summary>		
        public string payment { get; set; }
    }

    public class YouZanBuyerInfo
    {
        /// <summary>
        /// 买家手机号																
        /// </summary>		
        public string buyer_phone { get; set; }
        /// <summary>
        /// 买家账号ID																
        /// </summary>		
        public long buyer_id { get; set; }
        /// <summary>
        /// 收货人用户昵称（已脱密）																
        /// </summary>		
        public string fans_nickname { get; set; }
        /// <summary>
        /// 粉丝ID																
        /// </summary>		
        public long fans_id { get; set; }
    }

    public class YouZanFullOrderInfo
    {
        /// <summary>
        /// 备注信息																
        /// </summary>		
        public YouZanRemarkInfo remark_info { get; set; }
        /// <summary>
        /// 收货地址对象																
        /// </summary>		
        public YouZanAddressInfo address_info { get; set; }
        /// <summary>
        /// 金额信息																
        /// </summary>		
        public YouZanPayInfo pay_info { get; set; }
        /// <summary>
        /// 买家信息																
        /// </summary>		
        public YouZanBuyerInfo buyer_info { get; set; }
        /// <summary>
        /// 子订单对象列表																
        /// </summary>		
        public List<YouZanTradeOrder> orders { get; set; }
        /// <summary>
        /// 订单信息																
        /// </summary>		
        public YouZanOrderInfo order_info { get; set; }
    }

    public class YouZanFullOrderInfoList
    {
        /// <summary>
        /// 完整订单信息																
        /// </summary>		
        public YouZanFullOrderInfo full_order_info { get; set; }
    }
    public class YouZanTradeListData
    {
        /// <summary>
        /// 交易详情列表																
        /// </summary>		
        public List<YouZanFullOrderInfoList> full_order_info_list { get; set; }
        /// <summary>
        /// 总和																
        /// </summary>		
        public int total_results { get; set; }
    }
    /// <summary>
    /// Both code and success are carried, and the business logic runs only when code is 0. A
    /// missing code also reads as 0, so success must be checked as well.
    /// </summary>
    public class YouZanTradeListResult
    {
        /// <summary>
        /// 返回码，0为应直接执行业务逻辑，其它为失败																
        /// </summary>		
        public int code { get; set; }
        /// <summary>
        /// 返回数据															
        /// </summary>
        public YouZanTradeListData data { get; set; }
        /// <summary>
        /// 是否成功 																
        /// </summary>		
        public bool success { get; set; }
        /// <summary>
        /// 失败原因															
        /// </summary>
        public string message { get; set; }
    }
    public class YouZanTradeDetailData
    {
        /// <summary>
        ///  交易详情															
        /// </summary>
        public YouZanFullOrderInfo full_order_info { get; set; }
    }
    public class YouZanTradeDetailResult
    {
        /// <summary>
        /// 返回码，0为应直接执行业务逻辑，其它为失败。																
        /// </summary>		
        public int code { get; set; }
        /// <summary>
        /// 返回数据															
        /// </summary>
        public YouZanTradeDetailData data { get; set; }
        /// <summary>
        /// 是否成功 																
        /// </summary>		
        public bool success { get; set; }
        /// <summary>
        /// 失败原因															
        /// </summary>
        public string message { get; set; }
    }

    /// <summary>
    /// This is the delivery reply, where success false goes together with a failure text in
    /// message.
    /// </summary>
    public class YouZanDeliveryResponse
    {
        /// <summary>
        /// 是否成功 																
        /// </summary>		
        public bool success { get; set; }
        /// <summary>
        /// 失败原因															
        /// </summary>
        public string message { get; set; }
    }
}
